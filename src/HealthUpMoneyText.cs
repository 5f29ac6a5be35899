/*
 * Shows the price of the next health upgrade. Start caches the text component, and each physics
 * step reads the upgrade controller's health level and prints the matching entry of its
 * breath-upgrade price list.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthUpMoneyText : MonoBehaviour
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
        // The products cancel before the multiply, so on a 1920 by 1080 screen this is 2073600 /
        // 2073600 * FontSize, which is just FontSize.
        UpgradeCost.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }

    void UpdateCost()
    {
        // Only levels 0 to 5 are matched, and at any other level the text keeps its previous
        // value. Level 2 with a price of 500 shows " 500$".
        if(UpgradesController.UP.HealthLevel == 0)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[0] + "$";
        }
        if (UpgradesController.UP.HealthLevel == 1)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[1] + "$";
        }
        if (UpgradesController.UP.HealthLevel == 2)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[2] + "$";
        }
        if (UpgradesController.UP.HealthLevel == 3)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[3] + "$";
        }
        if (UpgradesController.UP.HealthLevel == 4)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[4]+ "$";
        }
        if (UpgradesController.UP.HealthLevel == 5)
        {
            UpgradeCost.text = " " + UpgradesController.UP.BreathUpMoney[5] + "$";
        }

    }
}
