/*
 * Each frame shows the progress sprite indexed by the health level, so ProgressBar needs one
 * sprite per level, counting from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesUIHealthUp : MonoBehaviour
{
    public Sprite[] ProgressBar;
    public Image ProgressUI;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        ProgressUI.sprite = ProgressBar[UpgradesController.UP.HealthLevel];

    }

}
