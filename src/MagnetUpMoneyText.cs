/*
 * Shows the price of the next magnet upgrade. Start caches the text component, and each physics
 * step reads the magnet level from the upgrade controller and prints that index of its magnet-time
 * price list.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnetUpMoneyText : MonoBehaviour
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
        // In integer math the screen area divides by itself to 1, so the size stays FontSize; for
        // example, 1280 by 720 gives 921600 / 921600 = 1.
        UpgradeCost.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }

    void UpdateCost()
    {
        // Levels 0 to 5 each pick their own price index. A level outside that range matches no
        // branch, so the previous text stays. Level 0 with a price of 100 shows " 100$".
        if (UpgradesController.UP.MagnetLevel == 0)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[0] + "$";
        }
        if (UpgradesController.UP.MagnetLevel == 1)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[1] + "$";
        }
        if (UpgradesController.UP.MagnetLevel == 2)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[2] + "$";
        }
        if (UpgradesController.UP.MagnetLevel == 3)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[3] + "$";
        }
        if (UpgradesController.UP.MagnetLevel == 4)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[4] + "$";
        }
        if (UpgradesController.UP.MagnetLevel == 5)
        {
            UpgradeCost.text = " " + UpgradesController.UP.MagnetTimeUpMoney[5] + "$";
        }

    }

}
