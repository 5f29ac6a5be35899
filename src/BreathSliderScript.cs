/*
 * Keeps a UI slider in step with the player's breath, setting its value each frame to the player's
 * breath timer over the game manager's full breath time.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreathSliderScript : MonoBehaviour
{

    public Player playerscript;
    Slider BreathSlider;

    void Awake()
    {
        BreathSlider = gameObject.GetComponent<Slider>();
    }


    void Update()
    {
        //Varible Used to Lower the Slider
        BreathSlider.value = playerscript.BreathTimer/GameManager.GM.BreathTimer;
    }
}
