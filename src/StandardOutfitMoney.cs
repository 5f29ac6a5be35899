/*
 * Each physics step prints the upgrade controller's standard outfit price on this object's text,
 * with a leading space and a trailing dollar sign, e.g. " 250$".
 */
using UnityEngine;
using UnityEngine.UI;

public class StandardOutfitMoney : MonoBehaviour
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
        UpgradeCost.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }

    void UpdateCost()
    {
        UpgradeCost.text = " " + UpgradesController.UP.StandardOutfitMoney + "$";
    }
}
