/*
 * Shows the money the player has picked up in the current run. Awake finds the object named
 * "Player", and the label is refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyText : MonoBehaviour
{
    [HideInInspector]
    public Player player;

    public int FontSize;

    public Text MoneyCount;

    void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Player>();

        // The font size is set once here, and the integer formula reduces to FontSize.
        SetFont();
        UpdateMoney();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateMoney();
    }

    void UpdateMoney()
    {
        MoneyCount.text = player.MoneyCollected + "";
    }

    void SetFont()
    {
        MoneyCount.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }
}
