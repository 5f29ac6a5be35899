/*
 * Runs a short tutorial of message bubbles on the map. Start hides the panel and all four
 * messages, then shows the first one only when GM's run count is exactly 1. Each Activate method
 * shows the panel with a single message. The second chains to the third after 3 seconds, and the
 * fourth closes everything after 3 seconds. The first and fourth messages are placed beside the
 * Head object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour {

    public GameObject MessagePanel, Message1, Message2, Message3, Message4, Head;

	void Start () {
        MessagePanel.SetActive(false);
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(false);
        Message4.SetActive(false);
        if(GameManager.GM.TimesMapStarted == 1)
        {
            ActivateMessage1();
        }
    }

    public void ActivateMessage1()
    {
        MessagePanel.SetActive(true);
        Message1.SetActive(true);
        // Placed 2.7 units to the right of the head and 0.5 above it in world space, at z 0.
        Message1.transform.position = new Vector3(Head.transform.position.x + 2.7f, Head.transform.position.y + 0.5f, 0);
        Message2.SetActive(false);
        Message3.SetActive(false);
        Message4.SetActive(false);
    }

    public void ActivateMessage2()
    {
        MessagePanel.SetActive(true);
        Message1.SetActive(false);
        Message2.SetActive(true);
        Message3.SetActive(false);
        Message4.SetActive(false);
        StartCoroutine(WaitandActivateMessage3());
    }

    public void ActivateMessage3()
    {
        MessagePanel.SetActive(true);
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(true);
        Message4.SetActive(false);
    }

    public void ActivateMessage4()
    {
        MessagePanel.SetActive(true);
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(false);
        Message4.SetActive(true);
        Message4.transform.position = new Vector3(Head.transform.position.x + 2.7f, Head.transform.position.y + 0.5f, 0);
        // WaitForSeconds counts scaled time, so while timeScale is 0 the message stays open.
        StartCoroutine(WaitandClose());
    }
    public void TurnOffMessage()
    {
        MessagePanel.SetActive(false);
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(false);
    }

    IEnumerator WaitandActivateMessage3()
    {
        yield return new WaitForSeconds(3);
        ActivateMessage3();
    }

    IEnumerator WaitandClose()
    {
        yield return new WaitForSeconds(3);
        MessagePanel.SetActive(false);
        Message1.SetActive(false);
        Message2.SetActive(false);
        Message3.SetActive(false);
        Message4.SetActive(false);
    }
}
