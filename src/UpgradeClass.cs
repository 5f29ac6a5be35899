/*
 * Switches the shop between an upgrades tab and an outfits tab. Each tab shows its own character
 * preview and panel, hides the other pair, and disables its own tab button so only the other can
 * be pressed. Awake opens on upgrades. Buttons 1 to 5 are enabled on every switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeClass : MonoBehaviour
{
    public GameObject CharacterUpgrades;
    public GameObject CharacterOutfits;

    public Button UpgradesButton;
    public Button OutfitsButton;

    public Button Button1;
    public Button Button2;
    public Button Button3;
    public Button Button4;
    public Button Button5;

    public GameObject UpgradesPanel;
    public GameObject OutfitsPanel;

    void Awake()
    {
        CharacterUpgrades.SetActive(true);
        UpgradesPanel.SetActive(true);

        UpgradesButton.interactable = false;

        CharacterOutfits.SetActive(false);
        OutfitsPanel.SetActive(false);

        OutfitsButton.interactable = true;

        Button1.interactable = true;
        Button2.interactable = true;
        Button3.interactable = true;
        Button4.interactable = true;
        Button5.interactable = true;
    }

    public void Upgrades()
    {

        // The check skips the reset when the upgrades panel is already showing, so a repeated
        // click leaves every button as it is. activeInHierarchy is also false while a parent is
        // inactive, and in that case the reset runs.
        if (!UpgradesPanel.activeInHierarchy)
        {
            CharacterUpgrades.SetActive(true);
            UpgradesPanel.SetActive(true);

            UpgradesButton.interactable = false;

            CharacterOutfits.SetActive(false);
            OutfitsPanel.SetActive(false);

            OutfitsButton.interactable = true;

            Button1.interactable = true;
            Button2.interactable = true;
            Button3.interactable = true;
            Button4.interactable = true;
            Button5.interactable = true;

        }

    }

    public void OutFits()
    {

        // Mirrors Upgrades with the roles swapped; if the outfits panel is already active, the
        // call does nothing.
        if (!OutfitsPanel.activeInHierarchy)
        {
            CharacterUpgrades.SetActive(false);
            UpgradesPanel.SetActive(false);

            UpgradesButton.interactable = true;

            CharacterOutfits.SetActive(true);
            OutfitsPanel.SetActive(true);

            OutfitsButton.interactable = false;

            Button1.interactable = true;
            Button2.interactable = true;
            Button3.interactable = true;
            Button4.interactable = true;
            Button5.interactable = true;
        }

    }

}
