/*
 * Shows the price of the next speed boost time upgrade. The text component is cached in Start,
 * then each physics step reads the boost time level from the upgrade controller and prints the
 * price at that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedBoostTimeMoneyText : MonoBehaviour
{
    public int FontSize;
    [HideInInspector]
    public Text UpgradeCost;

    void Start()
    {
        UpgradeCost = gameObject.GetComponent<Text>();
    }

    void FixedUpdate()
    {
        UpdateCost();
    }

    void SetFont()
    {
        // Width times height divided by the same product is 1 in integer math, so the size equals
        // FontSize; 800 by 600 gives 480000 / 480000 = 1.
        UpgradeCost.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }

    void UpdateCost()
    {
        // Each of levels 0 to 5 reads the same index in the price list, so the list needs six
        // entries. Any other level leaves the text untouched.
        if (UpgradesController.UP.SBTimeLevel == 0)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[0] + "$";
        }

        if (UpgradesController.UP.SBTimeLevel == 1)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[1] + "$";
        }

        if (UpgradesController.UP.SBTimeLevel == 2)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[2] + "$";
        }
        if (UpgradesController.UP.SBTimeLevel == 3)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[3] + "$";
        }

        if (UpgradesController.UP.SBTimeLevel == 4)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[4] + "$";
        }
        if (UpgradesController.UP.SBTimeLevel == 5)
        {
            UpgradeCost.text = " " + UpgradesController.UP.SpeedBoostTimeUpMoney[5] + "$";
        }

    }


}
