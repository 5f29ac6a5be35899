/*
 * Steps through three tutorial messages while freezing game time. Awake shows the first message
 * and sets the time scale to zero. The second message leaves time as it is, and the third freezes
 * it again. Turning off hides all three, deactivates this object and restores normal speed.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{

    bool TimeSlow;

    public GameObject Message1;
    public GameObject Message2;
    public GameObject Message3;

   
    void Awake()
    {
        Message1.SetActive(true);
        Message2.SetActive(false);
        Message3.SetActive(false);

        SlowTime();
    }

    void SlowTime()
    {
        Time.timeScale = 0;
    }

    public void ActivateMessage2()
    {
        Message1.SetActive(false);
        Message2.SetActive(true);
        Message3.SetActive(false);
    }

    public void ActivateMessage3()
    {
        SlowTime();
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(true);
    }

    public void TurnOffMessage()
    {
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(false);
        gameObject.SetActive(false);

        Time.timeScale = 1;
    }
}
