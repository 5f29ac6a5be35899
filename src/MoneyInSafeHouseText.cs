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
        // With integer division this gives 0 unless the screen is square, and FontSize when it is.
        TotalMoney.fontSize = Screen.width / Screen.height * (Screen.height / Screen.width) * FontSize;
    }
}
