/*
 * Each frame fetches this object's text and shows the money collected on the current run with a
 * plus sign, e.g. "+ 35".
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalMoneyOnRun : MonoBehaviour
{

    public Player player;

    public int FontSize;

    [HideInInspector]
    public Text TotalRunMoney;

    void Update()
    {
        TotalRunMoney = gameObject.GetComponent<Text>();
        TotalRunMoney.text = "+ " + player.MoneyCollected;
    }

    void SetFont()
    {
        TotalRunMoney.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }
}
