using UnityEngine;
using UnityEngine.UI;

public class MoneyInSafeHouseText : MonoBehaviour
{
    public int FontSize;
    [HideInInspector]
    public Text TotalMoney;

    void Start()
    {
        TotalMoney = gameObject.GetComponent<Text>();
        // The Text must be fetched before SetFont and UpdateMoney can use it.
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
        TotalMoney.text = GameManager.GM.MoneyInSafehouse + " $"; 
    }

    void SetFont()
    {
        // Both products are multiplied out before the integer division, so this is FontSize on
        // every screen.
        TotalMoney.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }
}
