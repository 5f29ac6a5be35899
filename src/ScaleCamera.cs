/*
 * On Awake, sets the main camera's orthographic size so the native width fills the screen.
 */
using UnityEngine;

public class ScaleCamera : MonoBehaviour
{
    public int nativeWidth = 800; // landscape
    public int nativeHeight = 480;
    public float PixelsToUnit = 200f;

    void Awake()
    {
        ScaleByWidth();
    }

    void Update()
    {
    }

    void ScaleByPixelDensity()
    {
        Camera.main.orthographicSize = Screen.height / PixelsToUnit;
    }

    void ScaleByWidth()
    {
        // For example, on a 1600x900 screen, 800/1600*900 gives 450, so the size is 450/200 =
        // 2.25.
        int height = Mathf.CeilToInt((nativeWidth / (float)Screen.width) * Screen.height);
        Camera.main.orthographicSize = height / PixelsToUnit;
    }
}
