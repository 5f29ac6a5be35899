/*
 * Each frame writes the safehouse money to the assigned label. The value comes from the game
 * manager set in the inspector, not the static one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PearlsOnRunText : MonoBehaviour
{
    [HideInInspector]
    public Player player;

    public int FontSize;

    public Text MoneyCount;

    public GameManager GM;

    void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Player>();

        UpdateMoney();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateMoney();
    }

    void UpdateMoney()
    {
        MoneyCount.text = "" + GM.MoneyInSafehouse;
    }

    void SetFont()
    {
        // The screen area cancels out in integer math, so the size comes out as FontSize.
        MoneyCount.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }
}
