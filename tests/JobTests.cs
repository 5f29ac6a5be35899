// One test for each job of shared/JOBS.md, through the Map scene as the program joins it.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Serializable type with one field that no save code reads. Job01 writes it into the save file so
/// that the next Load meets a file whose content is of some other type. The test then expects
/// MoneyInSafehouse to stay at 100.
/// </summary>
[Serializable]
public class Foreign { public int Value; }

/// <summary>
/// Each test rebuilds the scene with Start or Dive and drives it with Do commands, which run in the
/// order given. It reads results back through fields, Shown, Label and the Printed log. Tests
/// depend only on the state they set up themselves.
/// </summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Builds a value of the asked type that depends on n, so that two fields of one type get
    /// different values and swapped fields would fail. For n = 3: a float field gets 3.5f and an
    /// int field gets 3. bool is always true and string always "Tilt". Any other type gets a
    /// DateTime whose day of month is n, so n must stay between 1 and 31 or the DateTime
    /// constructor throws.
    /// </summary>
    static object Sample(Type type, int n) =>
        type == typeof(float) ? n + 0.5f : type == typeof(int) ? n : type == typeof(bool) ? true
        : type == typeof(string) ? "Tilt" : (object)new DateTime(2025, 1, n);

    [Fact]
    public void Job01_SaveWritesEveryFieldLoadReadsThemBackAndTheBinderRefusesOtherTypes()
    {
        Start();
        // Takes every public field of PlayerData and finds the GameManager field of the same name.
        // The list holds null wherever GameManager lacks such a field, and SetValue would then
        // throw.
        var fields = typeof(GameManager).Assembly.GetType("PlayerData").GetFields()
            .Select(f => typeof(GameManager).GetField(f.Name)).ToList();
        // Uses n + 1 so the first field gets 1, which keeps every DateTime day at 1 or more.
        for (int n = 0; n < fields.Count; n++) fields[n].SetValue(GM, Sample(fields[n].FieldType, n + 1));
        GM.Save();
        // Clears each field to its type's default (0, false, a default DateTime, or null). The
        // Load that follows must then restore every value rather than find it left in place.
        foreach (var field in fields) field.SetValue(GM, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);

        GM.Load();

        // Rebuilds the same expected values from the same n, so each field is compared with
        // exactly what Save wrote.
        for (int n = 0; n < fields.Count; n++) Assert.Equal(Sample(fields[n].FieldType, n + 1), fields[n].GetValue(GM));
        // File.Create truncates the existing save, so the file now holds only the Foreign object.
        using (var file = File.Create(Path.Combine(Application.persistentDataPath, "playerInfo.dat")))
            new BinaryFormatter().Serialize(file, new Foreign { Value = 1 });
        // A fresh Start brings MoneyInSafehouse back to 100 before the Load on the foreign file.
        // The assertion then shows that Load left it unchanged.
        Start();
        GM.Load();
        Assert.Equal(100, GM.MoneyInSafehouse);
    }

    [Fact]
    public void Job02_DailyRewardOncePerCalendarDaySurvivesALaterLoad()
    {
        Start();
        // The first Start shows the daily reward panel in place of the menu, with the bank at 100.
        Assert.True(Shown("DailyRewardUI"));
        Assert.False(Shown("MenuUI"));
        Assert.Equal(100, GM.MoneyInSafehouse);

        Do("click MainMenuController.CloseDailyRewards", "click MainMenuController.StartGame");
        Assert.True(Shown("GameUI"));
        Assert.Equal(100, GM.MoneyInSafehouse);

        // A second Start on the same day reads the saved reward date back. So the menu opens, no
        // panel appears and the bank is not paid again.
        Start();
        Assert.True(Shown("MenuUI"));
        Assert.False(Shown("DailyRewardUI"));
        Assert.Equal(100, GM.MoneyInSafehouse);
    }

    [Fact]
    public void Job03_DiveSplashesThenSwimsDeeperFasterCountingDistance()
    {
        Start();
        Do("click MainMenuController.StartGame");
        // The splash sound plays at once. The Dive animation runs on track 1, not track 0.
        Assert.Contains("sound: DiveSplash", Printed());
        Assert.Equal("Dive", Player.skeleton.state.GetCurrent(1).AnimationName);

        // 0.9 s after the dive the run has not started, and 0.1 s later it has. So the run starts
        // between 0.9 and 1.0 s after StartGame.
        Do("run 0.9");
        Assert.False(Player.GameRunning);
        Do("run 0.1");
        Assert.True(Player.GameRunning);
        Assert.Equal("SwimNormal", Player.skeleton.state.GetCurrent(0).AnimationName);
        float speed = Player.CurrentSpeed;

        Do("run 2");
        // Within 2 s the speed rises by at least 1 but never above 8.
        Assert.InRange(Player.CurrentSpeed, speed + 1, 8);
        Assert.True(Player.DistanceCount > 20);
        // DistanceCount is twice the truncated depth of lastPosition. For example, y = -12.7
        // truncates to 12 and gives 24. The check above of more than 20 therefore means more than
        // 10 units deep.
        Assert.Equal(2 * (int)-Player.lastPosition.y, Player.DistanceCount);
        Assert.True(Shown("Bubbles"));
        Assert.Equal("3 LIVES LEFT", Label("LivesLeft"));
        // The label shows the bare number, for example "24" with no unit.
        Assert.Equal(Player.DistanceCount + "", Label("DistanceCount"));
    }

    [Fact]
    public void Job04_EachBandSetsItsLevelSectionMusicAndPassedFlag()
    {
        Dive();
        // Spawned sections are children of this transform, in the order they were added.
        var sections = TemplateSpawner.TS.transform;
        Assert.Equal(1, Player.Level);
        Assert.Equal("Level1_1(Clone)", sections.GetChild(0).gameObject.name);
        // The first band section sits at local y 2145. The band 1.5 section below sits at 1900.
        Assert.Equal(2145, sections.GetChild(0).localPosition.y, 2);
        Do("run 0.3");
        Assert.Contains("music: Level1Intro", Printed());

        // Depth 260 is past the 250 edge (see BandEdgesBelongToTheBandAbove), so level 1.5 starts.
        // Its section name carries the slot stored in PrevLevel1_5.
        Depth(260);
        Do("run 0.3");
        Assert.Equal(1.5, Player.Level);
        Assert.Equal("Level1_5_" + GM.PrevLevel1_5 + "(Clone)", sections.GetChild(1).gameObject.name);
        Assert.Equal(1900, sections.GetChild(1).localPosition.y, 2);
        Assert.True(GM.Level1Passed);
        // Assert.Single requires exactly one "Level1Passed" analytics line, so crossing the band
        // reports it only once.
        Assert.Single(Printed().Split('\n'), l => l.StartsWith("analytics: Level1Passed"));

        // The jump from 260 straight to 2010 lands in band 4 and turns on the head light with its
        // sound and music. It also sets Level3_5Passed, yet the section count stays at 2.
        Depth(2010);
        Do("run 0.3");
        Assert.Equal(4, Player.Level);
        Assert.True(Player.HeadLight.activeSelf);
        Assert.Contains("sound: Headlight", Printed());
        Assert.Contains("music: Level4Intro", Printed());
        Assert.True(GM.Level3_5Passed);
        Assert.Equal(2, sections.childCount);
    }

    [Fact]
    public void Job05_JoystickAndTiltSteerTheDiver()
    {
        Dive();
        Depth(10);
        // Holding a touch at (1000, 960) for 0.5 s tilts the diver between 20 and 60 degrees. It
        // also moves the joystick's follow knob to x = 50.
        Do("touch down 1000 960", "run 0.5");
        Assert.InRange(Player.transform.eulerAngles.z, 20, 60);
        Assert.Equal(50, Host.Script<MainButton>().follow.anchoredPosition3D.x);
        // Right is set by hand so that the touch release alone has to clear it.
        Player.Right = true;
        Do("touch up", "run 0.05");
        Assert.False(Player.Right);

        // With Controls set to "Tilt", a tilt of 0.5 steers right and moves Head to x 0.67, and
        // -0.5 steers left. A tilt of 0.05 steers neither way, so small tilts fall inside a dead
        // zone.
        GM.Controls = "Tilt";
        Do("tilt 0.5", "run 0.05");
        Assert.True(Player.Right);
        Assert.Equal(0.67f, Host.Get("Head").transform.localPosition.x);
        Do("tilt -0.5", "run 0.05");
        Assert.True(Player.Left);
        Do("tilt 0.05", "run 0.05");
        Assert.False(Player.Left || Player.Right);

        // A shark reaching the joystick's trigger marks the camera's Shark state and plays the
        // shark sound.
        Do("trigger Joystick Shark");
        Assert.True(Camera.main.GetComponent<CameraMovement>().Shark);
        Assert.Contains("sound: Shark", Printed());
    }

    [Fact]
    public void Job06_PickupsPayOxygenateSprintAndMarkTheTutorial()
    {
        Dive();
        float bank = GM.MoneyInSafehouse;
        // A coin worth 5 adds 5 both to the bank and to MoneyCollected for the run. One frame
        // later no object tagged Money remains.
        Do("trigger Player Money 5");
        Assert.Equal(bank + 5, GM.MoneyInSafehouse);
        Assert.Equal(5, Player.MoneyCollected);
        Assert.Contains("sound: Coin", Printed());
        Do("run 0.02");
        Assert.Null(GameObject.FindGameObjectWithTag("Money"));

        Player.BreathTimer = 20;
        // A rope worth 10 lifts breath from 20 to 30. A rope worth 100 lifts it only to 60, so 60
        // is the cap; Job07's slider uses the same 60 as its full scale.
        Do("trigger Player Rope 10");
        Assert.Equal(30, Player.BreathTimer);
        Do("run 0.02", "trigger Player Rope 100", "run 0.02");
        Assert.Equal(60, Player.BreathTimer);

        // A sprint pickup switches to SwimSprint at 1.5 times animation speed. After 3 s more the
        // sprint is over and the speed is back at 1.
        Do("trigger Player Sprint", "run 0.1");
        Assert.True(Player.Sprinting);
        Assert.Equal("SwimSprint", Player.skeleton.state.GetCurrent(0).AnimationName);
        Assert.Equal(1.5f, Player.skeleton.timeScale);
        Do("run 3");
        Assert.False(Player.Sprinting);
        Assert.Equal(1, Player.skeleton.timeScale);

        // The first tutorial trigger marks TutorialPassed and the Hand trigger shows the hand
        // hint. HandOver then marks TutorialHandPassed.
        Do("trigger Player Tutorial1Over", "trigger Player Hand");
        Assert.True(GM.TutorialPassed);
        Assert.True(Shown("Hand"));
        Do("trigger Player HandOver");
        Assert.True(GM.TutorialHandPassed);
    }

    [Fact]
    public void Job07_BreathDrainsAndAnEmptyTankEndsTheRun()
    {
        Dive();
        float breath = Player.BreathTimer;
        // Breath drains 1 per second when at least a third of the tank is left. The slider shows
        // breath over 60, for example 59 / 60 ≈ 0.983.
        Do("run 1");
        Assert.Equal(breath - 1, Player.BreathTimer, 2);
        Assert.Equal(Player.BreathTimer / 60, Host.Get("BreathSlider").GetComponent<Slider>().value, 3);

        // 0.01 s of breath runs out within the 0.05 s step. The run ends, the result screen shows
        // and time stops.
        Player.BreathTimer = 0.01f;
        Do("run 0.05");
        Assert.False(Player.GameRunning);
        Assert.True(Shown("GameResultUI"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job08_CrashesOfferContinuesThenAPaidOrAdRespawnThenTheEnd()
    {
        Dive();
        // The loop runs twice, with lives = 1 and then 0. After each crash AdditionalChance has
        // already dropped by one, from the 2 that a reset restores.
        for (int lives = 1; lives >= 0; lives--)
        {
            Do("collide Player Obstacle");
            Assert.True(Shown("ContinueOption"));
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(lives, Player.AdditionalChance);
            // Respawn makes layers 9 and 16 ignore each other and plays Blink. After 5 s, layers 9
            // and 10 collide again.
            Do("click Player.Respawn", "run 0.1");
            Assert.True(Physics2D.GetIgnoreLayerCollision(9, 16));
            Assert.Equal("Blink", Player.skeleton.state.GetCurrent(0).AnimationName);
            Do("run 5");
            Assert.False(Physics2D.GetIgnoreLayerCollision(9, 10));
        }

        // Diving to depth 100 gives a distance before the third crash, which now offers an ad or a
        // paid respawn. The price is DistanceCount / 1.25, truncated; for example 200 gives 160.
        Depth(100);
        Do("run 0.05", "collide Player Enemy");
        Assert.True(Shown("AdOption"));
        Assert.Equal((int)(Player.DistanceCount / 1.25f) + "", Label("RespawnPrice"));
        Assert.True(Host.Get("AdButton").GetComponent<Button>().interactable);
        // Buying with only 100 in the bank opens the currency shop in place of the offer. Closing
        // the shop brings the offer back.
        Do("click Player.BuyAddChance");
        Assert.True(Shown("PurchaseScreen"));
        Assert.False(Shown("AdOption"));
        Do("click Player.CloseCurrencyShop");
        Assert.True(Shown("AdOption"));
        // With 1000 in the bank the purchase subtracts PriceOfRespawn, closes the offer and sets
        // RespawnBool.
        GM.MoneyInSafehouse = 1000;
        Do("click Player.BuyAddChance");
        Assert.Equal(1000 - Player.PriceOfRespawn, GM.MoneyInSafehouse);
        Assert.False(Shown("AdOption"));
        Assert.True(Player.RespawnBool);

        // A shark collision after the paid respawn ends the run at once.
        Do("run 0.05", "collide Player Shark");
        Assert.True(Shown("GameResultUI"));
        Assert.False(Player.GameRunning);
    }

    [Fact]
    public void Job09_RewardedAdsRespawnOrPay()
    {
        Dive();
        // Three crashes with two respawns use up the continues and bring up the ad offer.
        Do("collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle");
        Assert.True(Shown("AdOption"));
        // The ad result defaults to Finished, so the ad grants a respawn and restores time scale
        // 1.
        Do("click Player.ShowRewardedAd");
        Assert.False(Shown("AdOption"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Player.RespawnBool);

        float bank = GM.MoneyInSafehouse;
        // A finished money ad adds 500. The Load shows that the amount was saved, not only held in
        // memory.
        Do("click Player.ShowRewardedAdMoney");
        GM.Load();
        Assert.Equal(bank + 500, GM.MoneyInSafehouse);
    }

    [Fact]
    public void Job10_GameOverShowsTheResultAndResetGoesBackToTheBoat()
    {
        Dive();
        Depth(50);
        // The run collects 7 coins, passes the tutorial, crashes once and respawns before
        // GameOver.
        Do("run 0.05", "trigger Player Money 7", "trigger Player Tutorial1Over", "collide Player Obstacle", "click Player.Respawn");
        Do("run 0.1", "click Player.GameOver", "run 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("GameResultUI"));
        // A run longer than the stored best shows the record text and plays the record sound. It
        // stores DistanceCount as BestDistance, and the Load below shows that this was saved.
        Assert.True(Shown("RecordText"));
        Assert.Equal(GM.BestDistance + "", Label("BestDistanceCount"));
        Assert.Contains("sound: RecordDistance", Printed());
        Assert.Equal(Player.DistanceCount, GM.BestDistance);
        GM.Load();
        Assert.Equal(Player.DistanceCount, GM.BestDistance);

        // ResetLevel puts the diver at y 0.2 with time running. Within 3 s the camera climbs back
        // above 2.58 and the menu shows with the boat idle animation.
        Do("click MainMenuController.ResetLevel");
        Assert.Equal(0.2f, Player.transform.position.y);
        Assert.Equal(1, Time.timeScale);
        Do("run 3");
        Assert.True(Camera.main.transform.position.y > 2.58f);
        Assert.True(Shown("MenuUI"));
        Assert.Equal("IdleBoat", Player.skeleton.state.GetCurrent(0).AnimationName);
        // The reset restores 2 continues and distance 0, clears Level1 and removes every spawned
        // section.
        Assert.Equal(2, Player.AdditionalChance);
        Assert.Equal(0, Player.DistanceCount);
        Assert.False(Player.Level1);
        Assert.Equal(0, TemplateSpawner.TS.transform.childCount);
        // The bank is 107, the starting 100 plus the 7 coins. TutorialPassed also survives the
        // reset.
        Assert.Equal(107, GM.MoneyInSafehouse);
        Assert.True(GM.TutorialPassed);
    }

    [Fact]
    public void Job11_MenuScreensPauseSwitchAndQuit()
    {
        Dive();
        // Pausing hides the pause button, shows the panel and stops time. Resuming reverses all
        // three.
        Do("click MainMenuController.PauseTheGame");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("PauseButton"));
        Assert.Equal(0, Time.timeScale);
        Do("click MainMenuController.ResumeTheGame");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        Do("click MainMenuController.Menu");
        Assert.True(Shown("MenuUI"));
        Assert.False(Shown("GameUI"));
        Do("click MainMenuController.Shop");
        Assert.True(Shown("CurrencyShopUI"));
        Assert.False(Shown("MenuUI"));
        Do("click MainMenuController.Menu", "click MainMenuController.OpenShopUI");
        Assert.True(Shown("ShopUI"));

        Do("click GameplayController.PauseTheGame");
        Assert.True(Shown("GameplayPausePanel"));
        Assert.Equal(0, Time.timeScale);
        // Upgrades and Restart together are expected to print "scene: Upgrades" twice. QuitTheGame
        // then prints the Map scene.
        Do("click GameplayController.ResumeTheGame", "click GameplayController.Upgrades", "click GameplayController.Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Printed().Split('\n').Count(l => l.StartsWith("scene: Upgrades")));
        Do("click GameplayController.QuitTheGame");
        Assert.Contains("scene: Map", Printed());

        Do("click MainMenuController.Menu", "click MainMenuController.QuitTheGame");
        // Removing "\r" makes the check for a line that is exactly "QuitGame" work on either line
        // ending. A plain Contains would also match "QuitGamefromMainMenu", which starts with the
        // same text.
        Assert.Contains("analytics: QuitGame\n", Printed().Replace("\r", ""));
        Assert.Contains("analytics: QuitGamefromMainMenu", Printed());
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job12_OutfitsAreBrowsedBoughtOnceAndWornAgainAtTheNextStart()
    {
        Start();
        // At the first outfit the previous arrow is hidden. One step forward selects the owned
        // "Standard" skin and shows Play and both arrows.
        Do("click MainMenuController.OpenShopUI", "click UpgradeClass.OutFits", "run 0.05");
        Assert.False(Shown("PreviousButton"));
        Do("click SkinSlider.NextOutfit", "run 0.05");
        Assert.Equal("Standard", Player.skeleton.Skeleton.SkinName);
        Assert.True(Shown("PlayButton"));
        Assert.True(Shown("PreviousButton"));

        // The next outfit, "Breath", costs 1000. With 100 in the bank its Buy button is off, and a
        // click changes nothing.
        Do("click SkinSlider.NextOutfit", "run 0.05");
        Assert.Equal("Breath", Player.skeleton.Skeleton.SkinName);
        Assert.True(Shown("BuyButton"));
        Assert.False(Shown("PlayButton"));
        Assert.Equal("1000", Label("OutfitPrice"));
        Assert.False(Host.Get("BuyButton").GetComponent<Button>().interactable);
        Do("click MainMenuController.BuyOutfit");
        Assert.Equal(100, GM.MoneyInSafehouse);
        Assert.False(GM.Outfit2Unlocked);

        // With 1500 in the bank the button turns on in the next frame. Two Buy clicks charge only
        // once: 1500 - 1000 = 500.
        GM.MoneyInSafehouse = 1500;
        Do("run 0.05");
        Assert.True(Host.Get("BuyButton").GetComponent<Button>().interactable);
        Do("click MainMenuController.BuyOutfit", "click MainMenuController.BuyOutfit");
        Assert.Equal(500, GM.MoneyInSafehouse);
        Assert.True(GM.Outfit2Unlocked && GM.Outfit2);
        Assert.True(Shown("PlayButton"));

        // The run has to last past the 1 s dive before GameOver. The next Start still wears outfit
        // 2 with its "Breath" skin, so the choice was saved.
        Do("click MainMenuController.StartGame", "run 1.1", "click Player.GameOver");
        Start();
        Assert.Equal(2, Player.CurrentOutfit);
        Assert.Equal("Breath", Player.skeleton.Skeleton.SkinName);
    }

    [Fact]
    public void Job13_UpgradesViewShowsThePricesAndBarsOfTheCurrentLevels()
    {
        Start();
        Do("click MainMenuController.OpenShopUI", "run 0.05");
        Assert.True(Shown("UpgradesPanel"));
        Assert.False(Shown("OutfitsPanel"));
        // Each price label has a leading space and a trailing "$".
        Assert.Equal(" 100$", Label("HealthUpMoney"));
        Assert.Equal(" 150$", Label("MagnetUpMoney"));
        Assert.Equal(" 200$", Label("SpeedBoostTimeMoney"));
        Assert.Equal(" 300$", Label("SpeedUpMoney"));
        Assert.Equal(" 500$", Label("StandardOutfitMoney"));

        // Raising the levels by hand changes the prices in the next frame: health level 2 costs
        // 500 and speed level 5 costs 10000. Each bar's sprite name ends in its level.
        UpgradesController.UP.HealthLevel = 2;
        UpgradesController.UP.SpeedUpLevel = 5;
        Do("run 0.05");
        Assert.Equal(" 500$", Label("HealthUpMoney"));
        Assert.Equal(" 10000$", Label("SpeedUpMoney"));
        Assert.Equal("HealthUpBar2", Host.Get("HealthUpBar").GetComponent<Image>().sprite.name);
        Assert.Equal("SpeedUpBar5", Host.Get("SpeedUpBar").GetComponent<Image>().sprite.name);

        Do("click UpgradeClass.OutFits");
        Assert.True(Shown("OutfitsPanel"));
        Assert.False(Shown("UpgradesPanel"));
        Do("click UpgradeClass.Upgrades");
        Assert.True(Shown("UpgradesPanel"));
        // The Upgrades button turns off while its own panel is showing.
        Assert.False(Host.Get("UpgradesButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void Job14_SharingRewardsAreGrantedOnceAndTheirPanelsCloseBack()
    {
        Start();
        // Two share clicks pay once: 100 + 100 = 200, and Load shows it was saved. Closing the
        // share panel leads to the result screen.
        Do("click MainMenuController.GiveShareRewardUI", "click MainMenuController.GiveShareRewardUI");
        Assert.True(Shown("ShareRewardUI"));
        GM.Load();
        Assert.Equal(200, GM.MoneyInSafehouse);
        Do("click MainMenuController.CloseShareRewards");
        Assert.True(Shown("GameResultUI"));

        // The page and donation buttons are each clicked twice. Together they bring the bank from
        // 200 to 800, and each sets its own flag: Facebook and Donated.
        Do("click MainMenuController.FacebookPage", "click MainMenuController.FacebookPage");
        Assert.Contains("open: https://www.facebook.com/", Printed());
        Assert.True(Shown("SocialRewardUI"));
        Assert.True(GM.Facebook);
        Do("click MainMenuController.CloseSocialRewards");
        Assert.True(Shown("GameResultUI"));
        Assert.False(Shown("SocialRewardUI"));

        Do("click MainMenuController.Oceana", "click MainMenuController.Oceana");
        Assert.True(Shown("OceanaUI"));
        Assert.True(GM.Donated);
        Do("click MainMenuController.CloseOceanaRewards");
        Assert.True(Shown("MenuUI"));
        GM.Load();
        Assert.Equal(800, GM.MoneyInSafehouse);
    }

    [Fact]
    public void Job15_FacebookLogsInAndInvitingFriendsPays()
    {
        Start();
        // Start activates the app and logs in with the three listed permissions.
        Assert.Contains("facebook: app activated", Printed());
        Assert.True(FB.IsLoggedIn);
        Assert.Equal(new[] { "public_profile", "email", "user_friends" }, AccessToken.CurrentAccessToken.Permissions);

        // Two recipients earn 100 in all, so the bank goes from 100 to 200. The analytics line
        // reports amount=2.
        FB.Recipients.AddRange(new[] { "friend-1", "friend-2" });
        Do("click FacebookManager.InviteFriends");
        GM.Load();
        Assert.Equal(200, GM.MoneyInSafehouse);
        Assert.Contains("analytics: FacebookFriendIvited amount=2", Printed());
        // A cancelled invite pays nothing and prints no exception.
        FB.CancelRequests = true;
        Do("click FacebookManager.InviteFriends");
        Assert.Equal(200, GM.MoneyInSafehouse);
        Assert.DoesNotContain("Exception", Printed());

        // After the invite the share panel's reward label reads "+200".
        Do("click MainMenuController.GiveShareRewardUI", "run 0.05");
        Assert.Equal("+200", Label("ShareReward"));
    }

    [Fact]
    public void Job16_GooglePlaySignsInAndKeepsScoresAndAchievements()
    {
        Start();
        Assert.Contains("Logged In!", Printed());
        // Two increments of 3 and 2 add up to the 5 shown. The unlocked achievement is shown at
        // 100 and the leaderboard keeps the submitted 120.
        Do("click GooglePlay.AddScoreToLeaderBoard deepest 120", "click GooglePlay.UnlockAchievement first",
           "click GooglePlay.IncrementAchievement steps 3", "click GooglePlay.IncrementAchievement steps 2",
           "click GooglePlay.ShowLeaderBoard", "click GooglePlay.ShowAchievements");
        Assert.Contains("leaderboards: deepest=120", Printed());
        Assert.Contains("achievements: first=100, steps=5", Printed());
    }

    [Fact]
    public void Job17_SoundButtonsToggleTheMixerAndTheirSprites()
    {
        Start();
        var sound = SoundManager.instance;
        // One click on each button turns its mixer level to -80. It also puts sprite 1 on that
        // button's image.
        Do("click SoundManager.SoundVol", "click SoundManager.MusicVol");
        sound.MasterMixer.GetFloat("SoundsVolume", out float effects);
        sound.MasterMixer.GetFloat("MusicVolume", out float music);
        Assert.Equal(-80, effects);
        Assert.Equal(-80, music);
        Assert.Same(sound.MusicButton[1], sound.MusicImagePause.sprite);
        Assert.Same(sound.SoundButton[1], sound.SoundImageStart.sprite);

        // A second music click brings the level back to 0 with sprite 0. A second sound click
        // brings the sound level back to -15, not 0.
        Do("run 0.05", "click SoundManager.MusicVol");
        sound.MasterMixer.GetFloat("MusicVolume", out music);
        Assert.Equal(0, music);
        Assert.Same(sound.MusicButton[0], sound.MusicImageStart.sprite);
        Assert.Same(sound.SoundButton[1], sound.SoundImagePause.sprite);

        Do("click SoundManager.SoundVol");
        sound.MasterMixer.GetFloat("SoundsVolume", out effects);
        Assert.Equal(-15, effects);
        Assert.Same(sound.SoundButton[0], sound.SoundImageStart.sprite);
    }

    [Fact]
    public void Job18_LabelsShowTheRunAndTheBank()
    {
        Dive();
        // Twelve coins show as "12" at font size 40 and as "+ 12" for the run.
        Do("trigger Player Money 12", "run 0.05");
        Assert.Equal("12", Label("MoneyCount"));
        Assert.Equal(40, Host.Get("MoneyCount").GetComponent<Text>().fontSize);
        Assert.Equal("+ 12", Label("TotalMoneyOnRun"));

        // A run that beats the best distance reads "You Won!". PearlsOnRun shows 112, which is 100
        // + 12.
        Do("click Player.GameOver", "click BestDistance.SetScore", "run 0.05");
        Assert.Equal("You Won!", Label("GameResult"));
        Assert.Equal(GM.BestDistance + "", Label("BestDistanceCount"));
        Assert.Equal(GM.BestDistance + " m", Label("BestDistance"));
        Assert.Equal("112", Label("PearlsOnRun"));
        Do("click MainMenuController.ResetLevel", "click MainMenuController.StartGame", "run 1.1");
        // With BestDistance raised to 1000 the next run loses and shows the "Lost" sprite.
        GM.BestDistance = 1000;
        Do("click Player.GameOver", "run 0.05");
        Assert.Equal("You Lost!", Label("GameResult"));
        Assert.Equal("Lost", Host.Get("GameResult").GetComponent<Image>().sprite.name);

        Do("click MainMenuController.Menu", "run 0.05");
        // The menu total and the shop bank ("112 $", font size 40) show the same 112.
        Assert.Equal("112", Label("TotalMoney"));
        Do("click MainMenuController.Shop", "run 0.05");
        Assert.Equal("112 $", Label("MoneyInSafeHouse"));
        Assert.Equal(40, Host.Get("MoneyInSafeHouse").GetComponent<Text>().fontSize);
    }

    [Fact]
    public void Job19_TheCameraFollowsShakesAndRisesBack()
    {
        Dive();
        var camera = Camera.main.transform;
        // Zero speed keeps the diver at depth 10. The camera then settles at y -14, and a shark at
        // the joystick raises it to about -11.
        Player.StartingSpeed = Player.MaxSpeed = 0;
        Depth(10);
        Do("run 2");
        Assert.Equal(-14, camera.position.y, 0.1);
        Do("trigger Joystick Shark", "run 4");
        Assert.Equal(-11, camera.position.y, 0.3);

        // The shake timer moves the camera sideways. After a reset the camera returns to between
        // 2.58 and 3.
        Do("click CameraMovement.SetTimer 0.5", "run 0.2");
        Assert.NotEqual(0, camera.position.x);
        Do("click Player.GameOver", "click MainMenuController.ResetLevel", "run 3");
        Assert.InRange(camera.position.y, 2.58f, 3);
    }

    [Fact]
    public void Job20_BackgroundsStackSectionsOpenAndPassedThingsGo()
    {
        Dive();
        // The spawner trigger stacks a third background 10 units below the second: -10, then -20.
        Do("trigger Spawner Background");
        Assert.True(Shown("Background3"));
        Assert.Equal(-10, Host.Get("Background2").transform.position.y);
        Assert.Equal(-20, Host.Get("Background3").transform.position.y);

        Do("trigger Activator Level");
        Assert.True(Host.Get("Tutorial1").activeInHierarchy);

        // The collector removes an obstacle and a coin within one frame.
        Do("trigger Collector Obstacle", "trigger Collector Money 3", "run 0.02");
        Assert.Null(GameObject.FindGameObjectWithTag("Obstacle"));
        Assert.Null(GameObject.FindGameObjectWithTag("Money"));

        var bubble = Host.Get("Bubble1").transform;
        float y = bubble.localPosition.y;
        Do("run 0.5");
        Assert.True(bubble.localPosition.y > y);
    }

    [Theory]
    [InlineData(typeof(ChaserEnemy))]
    [InlineData(typeof(DownUpEnemy))]
    [InlineData(typeof(LeftRightEnemy))]
    [InlineData(typeof(Inf_Enemy))]
    [InlineData(typeof(RotateEnemy))]
    [InlineData(typeof(Stingray))]
    [InlineData(typeof(ZigZagEnemy))]
    public void Job21_EnemiesMoveOnlyWhileTheGameRuns(Type type)
    {
        Start();
        // The enemy of the given type starts at (0, -20). Neither time passing nor the head light
        // moves it until the run has started.
        var enemy = Enemy(type, 0.5f);
        Do("run 0.5");
        Engine.Trigger(enemy.gameObject, Player.HeadLight);
        Do("run 0.5");
        Assert.Equal(-20, enemy.transform.position.y);
        Assert.Equal(0, enemy.transform.position.x);

        // 1.5 s after StartGame the enemy has left (0, -20).
        Do("click MainMenuController.StartGame", "run 1.5");
        Assert.NotEqual(new Vector2(0, -20), (Vector2)enemy.transform.position);
    }

    [Fact]
    public void Job22_TutorialAndMapHintsShowInTurn()
    {
        Dive();
        // The first tutorial message stops time. ReadyToStart followed by message 2 restarts it,
        // message 3 stops it again and TurnOffMessage restarts it.
        Do("trigger Activator Level");
        Assert.True(Shown("Tutorial1"));
        Assert.Equal(0, Time.timeScale);
        Do("click GameplayController.ReadyToStart", "click TutorialManager.ActivateMessage2");
        Assert.True(Shown("Tutorial2"));
        Assert.Equal(1, Time.timeScale);
        Do("click TutorialManager.ActivateMessage3");
        Assert.True(Shown("Tutorial3"));
        Assert.Equal(0, Time.timeScale);
        Do("click TutorialManager.TurnOffMessage");
        Assert.False(Shown("Tutorial3"));
        Assert.Equal(1, Time.timeScale);

        Do("click Player.GameOver");
        // On the next start the map hints begin with Message1. Message2 follows at once, and
        // Message3 comes between 2.9 and 3.1 s later.
        Start();
        Assert.True(Shown("Message1"));
        Do("click MapManager.ActivateMessage2", "run 2.9");
        Assert.True(Shown("Message2"));
        Do("run 0.2");
        Assert.True(Shown("Message3"));
        // After ActivateMessage4 and 3.1 s, the panel and Message4 are both hidden.
        Do("click MapManager.ActivateMessage4", "run 3.1");
        Assert.False(Shown("MessagePanel"));
        Assert.False(Host.Get("Message4").activeSelf);
    }

    [Fact]
    public void Job23_ShuffleKeepsEveryItemAndRepeatsForTheSameSeed()
    {
        // The same seed gives the same order twice. The order differs from the input, yet sorting
        // it gives back every number from 0 to 19.
        var first = Utility.ShuffleArray(Enumerable.Range(0, 20).ToArray(), 7);
        var again = Utility.ShuffleArray(Enumerable.Range(0, 20).ToArray(), 7);
        Assert.Equal(first, again);
        Assert.NotEqual(Enumerable.Range(0, 20), first);
        Assert.Equal(Enumerable.Range(0, 20), first.OrderBy(i => i));
    }
}
