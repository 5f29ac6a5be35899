/*
 * Shows the safehouse money each frame in short form: below 10,000 as the full number, below a
 * million in thousands with "K", and from a million up in millions with "M".
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalMoney : MonoBehaviour
{
    [HideInInspector]
    public Player player;

    [HideInInspector]
    public Text totalMoney;

    void Start()
    {
        totalMoney = gameObject.GetComponent<Text>();
        UpdateMoney();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateMoney();
    }

    void UpdateMoney()
    {
        // A negative amount matches no branch, so the text stays as it was.
        if (GameManager.GM.MoneyInSafehouse >= 0 && GameManager.GM.MoneyInSafehouse < 10000)
        {
            totalMoney.text = GameManager.GM.MoneyInSafehouse + "";
        }
       else if (GameManager.GM.MoneyInSafehouse >= 10000 && GameManager.GM.MoneyInSafehouse < 1000000)
        {
            // Integer division truncates, so 25,900 shows as "25K" and 19,999 as "19K".
            int Value = (int)GameManager.GM.MoneyInSafehouse / 1000;
            totalMoney.text = Value + "K";
        }
        else if (GameManager.GM.MoneyInSafehouse >= 1000000)
        {
            int Value = (int)GameManager.GM.MoneyInSafehouse / 1000000;
            totalMoney.text = Value + "M";
        }
    }

}
