/*
 * Shows the price of the selected outfit and enables its buy button only when the safehouse money
 * covers it. Each physics step first writes the safehouse money to the label. Outfits 2, 3 and 4
 * then overwrite it with their fixed price of 1000, 10K or 100K and set the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutfitPrice : MonoBehaviour
{
    [HideInInspector]
    public Player player;

    [HideInInspector]
    public Text totalMoney;

    public Player playerscript;

    public Button BuyButton;
    void Start()
    {
        totalMoney = gameObject.GetComponent<Text>();
        UpdateMoney();
    }

    void FixedUpdate()
    {
        UpdateMoney();
    }

    void UpdateMoney()
    {
        totalMoney.text = GameManager.GM.MoneyInSafehouse + "";


        // For any other outfit number, the label keeps the money amount and the button's
        // interactable state is left as it was. With 9,500 saved and outfit 3 selected, the label
        // reads "10K" and the button is disabled.
        if (playerscript.CurrentOutfit == 2)
        {
            totalMoney.text = "1000";

            if(GameManager.GM.MoneyInSafehouse < 1000)
            {
                BuyButton.interactable = false;
            } else if(GameManager.GM.MoneyInSafehouse >= 1000)
            {
                BuyButton.interactable = true;
            }

        }else if (playerscript.CurrentOutfit == 3)
        {
            totalMoney.text = "10K";

            if (GameManager.GM.MoneyInSafehouse < 10000)
            {
                BuyButton.interactable = false;
            }
            else if (GameManager.GM.MoneyInSafehouse >= 10000)
            {
                BuyButton.interactable = true;
            }

        }else if (playerscript.CurrentOutfit == 4)
        {
            totalMoney.text = "100K";

            if (GameManager.GM.MoneyInSafehouse < 100000)
            {
                BuyButton.interactable = false;
            }
            else if (GameManager.GM.MoneyInSafehouse >= 100000)
            {
                BuyButton.interactable = true;
            }
        }

    }
}
