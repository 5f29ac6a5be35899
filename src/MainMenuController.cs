/*
 * A singleton that runs the menu flow. It shows panels by toggling the assigned UI objects, grants
 * coin rewards, sells outfits, and pauses or resumes play. Coins, reward dates, flags and outfit
 * choices live on GameManager.GM, and most grants change them and then call Save. Start loads the
 * save and calls TimerUpdate, which compares today's date with the last daily reward date to show
 * either the daily reward screen or the main menu. StartGame, ResetLevel and GameOver hand control
 * to the Player and camera scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using System;


public class MainMenuController : MonoBehaviour
{
    public Player playerscript;

    /// <summary>
    /// A static handle that other scripts use to reach the one live instance.
    /// </summary>
    public static MainMenuController MC;

    public GameObject MenuUI, GameUI, GameResultUI, PausePanel, PauseButton, CurrencyShopUI, AdOption, DailyRewardUI, SocialRewardUI, ShareRewardUI, ShopUI, OceanaUI;

    public Animator MenuUIAn, GameUIAn, PausePanelAn;

    public bool GamePaused;

    [HideInInspector]
    public CameraMovement cameraS;

    public GameObject PlayButton, BuyButton;

    /// <summary>
    /// Local time to the whole second, filled by TimerUpdate and compared by date with the saved
    /// reward stamps.
    /// </summary>
    public DateTime Current;

    /// <summary>
    /// Outfit prices in coins, set in the Inspector; outfits 0 and 1 have no price and need no
    /// unlock.
    /// </summary>
    public int Outfit2Price, Outfit3Price, Outfit4Price;

    /// <summary>
    /// A later copy destroys its own GameObject, so the first instance, which is kept across scene
    /// loads, stays the only one.
    /// </summary>
    private void MakeSingleton()
    {
        if (MC != null)
        {
            Destroy(gameObject);
        }
        else
        {
            MC = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Awake()
    {
        MakeSingleton();
    }

    void Start()
    {
        // Loads the save before TimerUpdate so that the saved last-reward date is the one
        // compared. The main camera must carry CameraMovement, because ResetLevel uses it.
        GameManager.GM.Load();
        TimerUpdate();
        cameraS = Camera.main.GetComponent<CameraMovement>();
    }

    /// <summary>
    /// Adds the 100 coins before saving, so the coins and the date stamp are kept together.
    /// </summary>
    public void GiveDailyRewardUI()
    {
        SoundManager.instance.RecordMusic();
        // Stamping Last with Current means a later start on the same day shows the menu instead.
        GameManager.GM.Last = Current;
        GameManager.GM.MoneyInSafehouse += 100;
        GameManager.GM.Save();
        MenuUI.SetActive(false);
        GameUI.SetActive(false);
        GameResultUI.SetActive(false);
        PausePanel.SetActive(false);
        CurrencyShopUI.SetActive(false);
        ShopUI.SetActive(false);
        AdOption.SetActive(false);
        SocialRewardUI.SetActive(false);
        ShareRewardUI.SetActive(false);
        DailyRewardUI.SetActive(true);
    }
    /// <summary>
    /// Adds 100 coins without saving; FacebookPage saves right after and gates the call with its
    /// flag so it runs once.
    /// </summary>
    public void GiveSocialRewardUI()
    {
        SoundManager.instance.RecordMusic();
        MenuUI.SetActive(false);
        GameUI.SetActive(false);
        GameResultUI.SetActive(false);
        PausePanel.SetActive(false);
        CurrencyShopUI.SetActive(false);
        ShopUI.SetActive(false);
        AdOption.SetActive(false);
        DailyRewardUI.SetActive(false);
        ShareRewardUI.SetActive(false);
        SocialRewardUI.SetActive(true);
        GameManager.GM.MoneyInSafehouse += 100;
    }
    public void GiveShareRewardUI()
    {
        // At most one share reward per calendar day. Comparing .Date drops the time, so a share at
        // 23:59 and another at 00:01 the next day both pay.
        if (GameManager.GM.LastShared.Date != Current.Date)
        {
            SoundManager.instance.RecordMusic();
            MenuUI.SetActive(false);
            GameUI.SetActive(false);
            GameResultUI.SetActive(false);
            PausePanel.SetActive(false);
            CurrencyShopUI.SetActive(false);
            ShopUI.SetActive(false);
            AdOption.SetActive(false);
            DailyRewardUI.SetActive(false);
            SocialRewardUI.SetActive(false);
            ShareRewardUI.SetActive(true);
            GameManager.GM.MoneyInSafehouse += 100;
            // The date stamp and the coins are saved together.
            GameManager.GM.LastShared = Current;
            GameManager.GM.Save();
        }
    }
    public void GiveOceanaRewardUI()
    {
        // The Donated flag limits the 500-coin grant to once per save.
        if (!GameManager.GM.Donated)
        {
            SoundManager.instance.RecordMusic();
            MenuUI.SetActive(false);
            GameUI.SetActive(false);
            GameResultUI.SetActive(false);
            PausePanel.SetActive(false);
            CurrencyShopUI.SetActive(false);
            ShopUI.SetActive(false);
            AdOption.SetActive(false);
            DailyRewardUI.SetActive(false);
            SocialRewardUI.SetActive(false);
            OceanaUI.SetActive(true);
            GameManager.GM.MoneyInSafehouse += 500;
            GameManager.GM.Donated = true;
            GameManager.GM.Save();
        }
    }

    public void CloseOceanaRewards()
    {
        OceanaUI.SetActive(false);
        MenuUI.SetActive(true);
    }

    /// <summary>
    /// The daily and donation reward screens return to the main menu; the social and share screens
    /// return to the result screen.
    /// </summary>
    public void CloseDailyRewards()
    {
        DailyRewardUI.SetActive(false);
        MenuUI.SetActive(true);
    }
    public void CloseSocialRewards()
    {
        SocialRewardUI.SetActive(false);
        GameResultUI.SetActive(true);
    }
    public void CloseShareRewards()
    {
        ShareRewardUI.SetActive(false);
        GameResultUI.SetActive(true);
    }
    public void OpenShopUI()
    {
        MenuUI.SetActive(false);
        ShopUI.SetActive(true);
    }

    public void TimerUpdate()
    {
        // Truncates the current local time to whole seconds.
        Current = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second); //stores the current time
        // Any difference in date, whether Last is earlier or later, grants the reward.
        if (Current.Date != GameManager.GM.Last.Date)
        {
            GiveDailyRewardUI();
        }
        else if (Current.Date == GameManager.GM.Last.Date)
        {
            GameUI.SetActive(false);
            GameResultUI.SetActive(false);
            PausePanel.SetActive(false);
            CurrencyShopUI.SetActive(false);
            ShopUI.SetActive(false);
            AdOption.SetActive(false);
            DailyRewardUI.SetActive(false);
            SocialRewardUI.SetActive(false);
            ShareRewardUI.SetActive(false);
            MenuUI.SetActive(true);
            MenuUIAn.SetBool("Dissappear", false);
        }
    }

    public void StartGame()
    {
        GameManager.GM.Load();
        // A free or bought outfit dived with (Buy hidden) is the one the next save keeps for the
        // next start.
        if (BuyButton.activeSelf == false) GameManager.GM.OutfitName = playerscript.CurrentOutfit;
        Analytics.CustomEvent("gameStarted");
        // MapManager reads this count and shows its first tutorial message only when it equals 1.
        GameManager.GM.TimesMapStarted++;
        if (MenuUI.activeInHierarchy == true)
        {
            MenuUIAn.SetBool("Dissappear", true);
            MenuUI.SetActive(false);
        }
        GameUI.SetActive(true);
        // Turns on distance counting, then starts the dive on the Player script.
        playerscript.countDistance = true;
        playerscript.Dive();
    }

    /// <summary>
    /// Shows Play for an owned outfit or Buy for a locked one. For an owned outfit it also makes
    /// that outfit the only selected flag on GM. Outfits 0 and 1 are treated as owned. A locked
    /// outfit leaves the earlier selection flags unchanged, and a value outside 0 to 4 changes
    /// nothing.
    /// </summary>
    public void CheckOutfit()
    {
        if (playerscript.CurrentOutfit == 0)
        {
            PlayButton.SetActive(true);
            BuyButton.SetActive(false);
            
            GameManager.GM.Outfit0 = true;
            GameManager.GM.Outfit1 = false;
            GameManager.GM.Outfit2 = false;
            GameManager.GM.Outfit3 = false;
            GameManager.GM.Outfit4 = false;
        }
        if (playerscript.CurrentOutfit == 1)
        {
            PlayButton.SetActive(true);
            BuyButton.SetActive(false);
            GameManager.GM.Outfit0 = false;
            GameManager.GM.Outfit1 = true;
            GameManager.GM.Outfit2 = false;
            GameManager.GM.Outfit3 = false;
            GameManager.GM.Outfit4 = false;
        }
        if (playerscript.CurrentOutfit == 2)
        {
            if (!GameManager.GM.Outfit2Unlocked)
            {
                BuyButton.SetActive(true);
                PlayButton.SetActive(false);
            }
            else
            {
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                GameManager.GM.Outfit0 = false;
                GameManager.GM.Outfit1 = false;
                GameManager.GM.Outfit2 = true;
                GameManager.GM.Outfit3 = false;
                GameManager.GM.Outfit4 = false;
            }
        }
        if (playerscript.CurrentOutfit == 3)
        {
            if (!GameManager.GM.Outfit3Unlocked)
            {
                BuyButton.SetActive(true);
                PlayButton.SetActive(false);
            }
            else
            {
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                GameManager.GM.Outfit0 = false;
                GameManager.GM.Outfit1 = false;
                GameManager.GM.Outfit2 = false;
                GameManager.GM.Outfit3 = true;
                GameManager.GM.Outfit4 = false;
            }
        }
        if (playerscript.CurrentOutfit == 4)
        {
            if (!GameManager.GM.Outfit4Unlocked)
            {
                BuyButton.SetActive(true);
                PlayButton.SetActive(false);
            }
            else
            {
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                GameManager.GM.Outfit0 = false;
                GameManager.GM.Outfit1 = false;
                GameManager.GM.Outfit2 = false;
                GameManager.GM.Outfit3 = false;
                GameManager.GM.Outfit4 = true;
            }
        }
    }

    /// <summary>
    /// Charges the price once, the first time only, because each branch requires the outfit to
    /// still be locked and the bank to hold its price.
    /// </summary>
    public void BuyOutfit()
    {
        // With too few coins, or a CurrentOutfit outside 2 to 4, nothing changes, not even the
        // buttons.
        if (playerscript.CurrentOutfit == 2 && GameManager.GM.Outfit2Unlocked == false && GameManager.GM.MoneyInSafehouse >= Outfit2Price)
        {
            GameManager.GM.Outfit2 = true;
            GameManager.GM.Outfit2Unlocked = true;
            GameManager.GM.MoneyInSafehouse -= Outfit2Price;
            GameManager.GM.Save();
            // CheckOutfit then swaps Buy for Play and clears the other selection flags.
            CheckOutfit();
        }
        else if (playerscript.CurrentOutfit == 3 && GameManager.GM.Outfit3Unlocked == false && GameManager.GM.MoneyInSafehouse >= Outfit3Price)
        {
            GameManager.GM.Outfit3 = true;
            GameManager.GM.Outfit3Unlocked = true;
            GameManager.GM.MoneyInSafehouse -= Outfit3Price;
            GameManager.GM.Save();
            CheckOutfit();
        }
        else if (playerscript.CurrentOutfit == 4 && GameManager.GM.Outfit4Unlocked == false && GameManager.GM.MoneyInSafehouse >= Outfit4Price)
        {
            GameManager.GM.Outfit4 = true;
            GameManager.GM.Outfit4Unlocked = true;
            GameManager.GM.MoneyInSafehouse -= Outfit4Price;
            GameManager.GM.Save();
            CheckOutfit();
        }
    }

    /// <summary>
    /// Opens the currency shop after hiding whichever of the menu, result screen and outfit shop is
    /// showing.
    /// </summary>
    public void Shop()
    {
        if (MenuUI.activeInHierarchy == true)
        {
            MenuUI.SetActive(false);
        }
        if (GameResultUI.activeInHierarchy == true)
        {
            GameResultUI.SetActive(false);
        }
        if (ShopUI.activeInHierarchy == true)
        {
            ShopUI.SetActive(false);
        }
        CurrencyShopUI.SetActive(true);
    }

    /// <summary>
    /// Returns to the main menu from play, pause or either shop; the result screen is left as it
    /// is.
    /// </summary>
    public void Menu()
    {
        if (GameUI.activeInHierarchy == true)
        {
            GameUI.SetActive(false);
        }
        if (PausePanel.activeInHierarchy == true)
        {
            PausePanel.SetActive(false);
        }
        if (CurrencyShopUI.activeInHierarchy == true)
        {
            CurrencyShopUI.SetActive(false);
        }
        if (ShopUI.activeInHierarchy == true)
        {
            ShopUI.SetActive(false);
        }
        MenuUI.SetActive(true); 
    }

    /// <summary>
    /// Only hides the game HUD and resets the animator flags; no result screen is opened here.
    /// </summary>
    public void GameOver()
    {
        GameUIAn.SetBool("Dissappear", true);
        GameUI.SetActive(false);
        MenuUIAn.SetBool("Dissappear", false);
    }

    public void ResetLevel()
    {
        // Saved before ResetPlayerPos reloads the save, so the coins of the run are kept.
        GameManager.GM.Save();
        playerscript.ResetPlayerPos();
        playerscript.GameRunning = false;
        GameUI.SetActive(false);
        PauseButton.SetActive(true);
        // Only one overlay is closed: the pause panel is checked only when the result screen is
        // not showing.
        if (GameResultUI.activeInHierarchy == true)
        {
            GameResultUI.SetActive(false);
        }
        else if (PausePanel.activeInHierarchy == true)
        {
            PausePanelAn.SetBool("Dissappear", true);
            PausePanel.SetActive(false);
            GamePaused = false;
        }
        // Restores normal time in case the reset came from the paused state, where it was 0.
        Time.timeScale = 1;
        // From here the camera script carries out the reset through these two flags.
        cameraS.ResetCameraB = true;
        cameraS.CameraIsMoving = true;

        if (cameraS.ResetCameraB == false) {
            playerscript.ResetStats();
        }
    }

    /// <summary>
    /// With timeScale at 0, Time.deltaTime is 0, so the deltaTime-scaled steering in MainButton
    /// halts too.
    /// </summary>
    public void PauseTheGame()
    {
        PausePanel.SetActive(true);
        PauseButton.SetActive(false);
        GamePaused = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Undoes PauseTheGame and also shows the HUD again.
    /// </summary>
    public void ResumeTheGame()
    {
        GamePaused = false;
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        GameUI.SetActive(true);
        PauseButton.SetActive(true);
    }

    /// <summary>
    /// Clears the pause state and time scale before Application.Quit; in the editor Quit does
    /// nothing, so play stays usable there.
    /// </summary>
    public void QuitTheGame()
    {
        GamePaused = false;
		PauseButton.SetActive(true);
        Time.timeScale = 1;
    	Application.Quit();
    }

    public void PandemoniumWebsite()
    {
        Application.OpenURL("http://www.studio-site.example/");
    }
    /// <summary>
    /// Opens the external campaign page, then grants the one-time donation reward.
    /// </summary>
    public void Oceana()
    {
        Application.OpenURL("https://act.oceana.org/ea-action/action?ea.client.id=1997&ea.campaign.id=61286&ea.tracking.id=website&_ga=2.21508671.541434667.1517228463-1588070684.1517228463");
        GiveOceanaRewardUI();
    }

    public void FacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
        // Only the first visit pays; the Facebook flag is saved together with the coins added by
        // GiveSocialRewardUI.
        if (GameManager.GM.Facebook == false)
        {
            GiveSocialRewardUI();
            GameManager.GM.Facebook = true;
            GameManager.GM.Save();
        }
    }

    public IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    /// <summary>
    /// Sends one quit event, then at most one event naming the screen that was left, checked in
    /// order. With both the ad option and the currency shop open during play, only the ad option
    /// event is sent.
    /// </summary>
    private void OnApplicationQuit()
    {
        Analytics.CustomEvent("QuitGame");
        if(MenuUI.activeInHierarchy == true)
        {
            Analytics.CustomEvent("QuitGamefromMainMenu");
        }
        else if (GameUI.activeInHierarchy == true && AdOption.activeInHierarchy == true)
        {
            Analytics.CustomEvent("QuitGamefromAdOption");
        }
        else if (GameUI.activeInHierarchy == true && CurrencyShopUI.activeInHierarchy == true)
        {
            Analytics.CustomEvent("QuitGamefromCurrencyShop");
        }
        else if(GameUI.activeInHierarchy == true && PausePanel.activeInHierarchy == false)
        {
            Analytics.CustomEvent("QuitGamefromGame");
        }
        else if (GameUI.activeInHierarchy == true && PausePanel.activeInHierarchy == true)
        {
            Analytics.CustomEvent("QuitGamefromPausePanel");
        }
        else if (GameResultUI.activeInHierarchy == true)
        {
            Analytics.CustomEvent("QuitGamefromGameResultScreen");
        }
    }
}
