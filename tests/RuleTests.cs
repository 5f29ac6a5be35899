// The rules, branches and error paths that the jobs rest on, related cases together.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// These tests pin down edge values, error paths and branch choices, with related cases grouped in
/// one test.
/// </summary>
public class RuleTests : SceneTest
{
    /// <summary>
    /// Current animation on track 0.
    /// </summary>
    static string Anim => Player.skeleton.state.GetCurrent(0).AnimationName;

    [Fact]
    public void LoadWithoutASaveKeepsTheDefaults()
    {
        Start();
        // With no save file Load changes nothing: a bank set to 42 stays 42 and Controls keeps
        // "OneFinger".
        File.Delete(Path.Combine(Application.persistentDataPath, "playerInfo.dat"));
        GM.MoneyInSafehouse = 42;
        GM.Load();
        Assert.Equal(42, GM.MoneyInSafehouse);
        Assert.Equal("OneFinger", GM.Controls);
    }

    [Fact]
    public void DailyRewardGoesByCalendarDayNotByHours()
    {
        Start();
        // One minute before today's midnight counts as yesterday, so the next Start pays: 100 +
        // 100 = 200. One minute after midnight counts as today, so no panel and no payment.
        GM.Last = DateTime.Today.AddMinutes(-1);
        GM.Save();
        Start();
        Assert.True(Shown("DailyRewardUI"));
        Assert.Equal(200, GM.MoneyInSafehouse);

        GM.Last = DateTime.Today.AddMinutes(1);
        GM.Save();
        Start();
        Assert.False(Shown("DailyRewardUI"));
        Assert.Equal(200, GM.MoneyInSafehouse);
    }

    [Fact]
    public void ShareRewardComesAgainOnTheNextCalendarDayOnly()
    {
        Start();
        // A share dated earlier today gives no reward. One dated one minute before midnight gives
        // the panel and 100 more.
        GM.LastShared = DateTime.Today.AddMinutes(1);
        Do("click MainMenuController.GiveShareRewardUI");
        Assert.False(Shown("ShareRewardUI"));
        Assert.Equal(100, GM.MoneyInSafehouse);

        GM.LastShared = DateTime.Today.AddMinutes(-1);
        Do("click MainMenuController.GiveShareRewardUI");
        Assert.True(Shown("ShareRewardUI"));
        Assert.Equal(200, GM.MoneyInSafehouse);
    }

    [Fact]
    public void BreathDrainsAThirdAsFastBelowAThirdAndRopesAreIgnoredWithoutBreath()
    {
        Dive();
        // At 15 of 60, below a third, 1.5 s drains only 0.5. At 30, 1.5 s drains the full 1.5,
        // leaving 28.5.
        Player.BreathTimer = 15;
        Do("run 1.5");
        Assert.Equal(14.5f, Player.BreathTimer, 2);
        Player.BreathTimer = 30;
        Do("run 1.5");
        Assert.Equal(28.5f, Player.BreathTimer, 2);

        // With Breath off a rope adds nothing and the tank stops draining. The run goes on.
        Player.Breath = false;
        Do("trigger Player Rope 10", "run 1");
        Assert.Equal(28.5f, Player.BreathTimer, 2);
        Assert.True(Player.GameRunning);
    }

    [Fact]
    public void WithNoAdReadyTheAdButtonIsOffAndAskingForTheAdEndsTheRun()
    {
        Dive();
        // With ads not ready the ad button is off, and asking for the ad ends the run. The crashes
        // into ObstacleOpen and EnemyOpen count like any other.
        Advertisement.isInitialized = false;
        Do("collide Player Obstacle", "click Player.Respawn", "collide Player ObstacleOpen", "click Player.Respawn", "collide Player EnemyOpen");
        Assert.True(Shown("AdOption"));
        Assert.False(Host.Get("AdButton").GetComponent<Button>().interactable);
        Do("click Player.ShowRewardedAd");
        Assert.True(Shown("GameResultUI"));
        Assert.False(Shown("AdOption"));

        float bank = GM.MoneyInSafehouse;
        Do("click Player.ShowRewardedAdMoney");
        Assert.Equal(bank, GM.MoneyInSafehouse);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AnUnfinishedAdGivesNeitherARespawnNorMoney(ShowResult result)
    {
        Dive();
        // A skipped or failed ad pays nothing. On the third crash it ends the run in place of
        // respawning.
        Advertisement.NextResult = result;
        float bank = GM.MoneyInSafehouse;
        Do("click Player.ShowRewardedAdMoney");
        Assert.Equal(bank, GM.MoneyInSafehouse);
        Do("collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle", "click Player.ShowRewardedAd");
        Assert.True(Shown("GameResultUI"));
        Assert.False(Shown("AdOption"));
    }

    [Fact]
    public void ARunShorterThanTheBestShowsTheNormalText()
    {
        Dive();
        GM.BestDistance = 5000;
        // Only the log printed after this point is searched, so earlier lines cannot hide a
        // missing or extra record sound.
        int before = Printed().Length;
        Do("click Player.GameOver");
        Assert.True(Shown("NormalText"));
        Assert.False(Shown("RecordText"));
        Assert.Equal(5000, GM.BestDistance);
        Assert.DoesNotContain("sound: RecordDistance", Printed().Substring(before));
    }

    [Fact]
    public void PassingABandKeepsWhatIsNotYetSaved()
    {
        Dive();
        // Crossing the 250 edge leaves the run's coins in the bank (105), TutorialPassed set and
        // TimesMapStarted at 1.
        Do("trigger Player Money 5", "trigger Player Tutorial1Over");
        Depth(260);
        Do("run 0.05");
        Assert.Equal(1.5, Player.Level);
        Assert.Equal(105, GM.MoneyInSafehouse);
        Assert.True(GM.TutorialPassed);
        Assert.Equal(1, GM.TimesMapStarted);
    }

    [Fact]
    public void RestartingFromThePausePanelKeepsTheCoinsOfTheRun()
    {
        Dive();
        // ResetLevel from the pause panel also clears the pause. After 3 s the menu shows with the
        // 5 coins kept: 100 + 5 = 105.
        Do("trigger Player Money 5", "click MainMenuController.PauseTheGame", "click MainMenuController.ResetLevel");
        Assert.False(Shown("PausePanel"));
        Assert.False(Menu.GamePaused);
        Do("run 3");
        Assert.True(Shown("MenuUI"));
        Assert.Equal(105, GM.MoneyInSafehouse);
    }

    [Theory]
    [InlineData(250f, 1.0)]
    [InlineData(250.5f, 1.5)]
    [InlineData(1000f, 2.5)]
    [InlineData(1000.5f, 3.0)]
    [InlineData(1999.5f, 3.5)]
    [InlineData(2500.5f, 4.5)]
    [InlineData(4500.5f, 6.5)]
    public void BandEdgesBelongToTheBandAbove(float depth, double level)
    {
        Dive();
        // Zero speed keeps the diver at the set depth. Each pair gives a depth and its level: 250
        // is still level 1 while 250.5 is 1.5, and 1000 is 2.5 while 1000.5 is 3.0.
        Player.StartingSpeed = Player.MaxSpeed = 0;
        Depth(depth);
        Do("run 0.05");
        Assert.Equal(level, Player.Level);
    }

    [Fact]
    public void ASectionSlotIsNeverChosenTwiceRunning()
    {
        Dive();
        // With the seed fixed at 3, 30 regenerations each pick a slot other than the previous one.
        // The last child's name always matches PrevLevel1_5.
        UnityEngine.Random.InitState(3);
        Depth(300);
        Do("run 0.05");
        for (int run = 0; run < 30; run++)
        {
            int before = GM.PrevLevel1_5;
            TemplateSpawner.TS.GenerateMap();
            var section = TemplateSpawner.TS.transform.Cast<Transform>().Last().gameObject.name;
            Assert.Equal("Level1_5_" + GM.PrevLevel1_5 + "(Clone)", section);
            Assert.NotEqual(before, GM.PrevLevel1_5);
        }
    }

    [Fact]
    public void OnceTheTutorialIsPassedTheFirstBandPicksAnySlot()
    {
        Start();
        // Once TutorialPassed is saved, the first band may use any slot. Seed 1 is expected to
        // pick one other than 1.
        GM.TutorialPassed = true;
        GM.Save();
        UnityEngine.Random.InitState(1);
        Start();
        Do("click MainMenuController.StartGame", "run 1.1");
        var section = TemplateSpawner.TS.transform.GetChild(0).gameObject.name;
        Assert.Equal("Level1_" + GM.PrevLevel1 + "(Clone)", section);
        Assert.NotEqual("Level1_1(Clone)", section);
    }

    [Theory]
    [InlineData(9999f, "9999")]
    [InlineData(10000f, "10K")]
    [InlineData(25600f, "25K")]
    [InlineData(999999f, "999K")]
    [InlineData(3400000f, "3M")]
    [InlineData(-5f, "100")]
    public void TotalMoneyAbbreviatesByTruncation(float bank, string shown)
    {
        Start();
        // Closing the daily panel lets the menu total refresh each frame.
        Do("click MainMenuController.CloseDailyRewards", "run 0.02");
        // Amounts from 10000 are cut, not rounded: 25600 shows "25K" and 3400000 shows "3M". A
        // bank of -5 is expected to show "100".
        GM.MoneyInSafehouse = bank;
        Do("run 0.02");
        Assert.Equal(shown, Label("TotalMoney"));
    }

    [Fact]
    public void LivesLeftCountsDownToOneLife()
    {
        Dive();
        // After two crashes the label reads "1 LIFE LEFT". A third crash leaves it unchanged
        // instead of showing zero.
        Do("collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle", "click Player.Respawn", "run 0.02");
        Assert.Equal("1 LIFE LEFT", Label("LivesLeft"));
        Do("collide Player Obstacle", "run 0.02");
        Assert.Equal("1 LIFE LEFT", Label("LivesLeft"));
    }

    [Fact]
    public void AMixerLevelBetweenOnAndOffIsNotToggled()
    {
        Start();
        // A level of -40 is neither on (-15) nor off (-80), so the click leaves it at -40.
        SoundManager.instance.MasterMixer.SetFloat("SoundsVolume", -40);
        Do("run 0.02", "click SoundManager.SoundVol");
        SoundManager.instance.MasterMixer.GetFloat("SoundsVolume", out float level);
        Assert.Equal(-40, level);
    }

    [Fact]
    public void SkinSliderWrapsHidesTheArrowsAtTheEndsAndSwipesPastFivePercent()
    {
        Start();
        Do("click MainMenuController.OpenShopUI", "click UpgradeClass.OutFits", "run 0.02");
        // Going back from outfit 0 wraps to 4: "???", 100K, next arrow hidden. Going forward from
        // 4 wraps to 0.
        Do("click SkinSlider.PrevOutfit", "run 0.02");
        Assert.Equal(4, Player.CurrentOutfit);
        Assert.Equal("???", Player.skeleton.Skeleton.SkinName);
        Assert.False(Shown("NextButton"));
        Assert.Equal("100K", Label("OutfitPrice"));
        Do("click SkinSlider.NextOutfit", "run 0.02");
        Assert.Equal(0, Player.CurrentOutfit);

        // A rightward drag of 90 keeps the outfit and one of 100 moves forward. A vertical drag of
        // 400 does nothing, and a leftward drag of 200 moves back.
        Do("touch down 500 900", "run 0.02", "touch move 590 900", "touch up", "run 0.02");
        Assert.Equal(0, Player.CurrentOutfit);
        Do("touch down 500 900", "run 0.02", "touch move 600 900", "touch up", "run 0.02");
        Assert.Equal(1, Player.CurrentOutfit);
        Do("touch down 500 900", "run 0.02", "touch move 500 1300", "touch up", "run 0.02");
        Assert.Equal(1, Player.CurrentOutfit);
        Do("touch down 500 900", "run 0.02", "touch move 300 900", "touch up", "run 0.02");
        Assert.Equal(0, Player.CurrentOutfit);
    }

    [Fact]
    public void ALockedOutfitIsNotSelectedNorKeptAndCostsItsOwnPrice()
    {
        Start();
        GM.MoneyInSafehouse = 20000;
        Do("click MainMenuController.OpenShopUI", "click UpgradeClass.OutFits", "run 0.02");
        // Three steps reach outfit 3, priced at 10K. Browsing leaves Outfit1 worn, and after a
        // restart outfit 0 is selected.
        Do("click SkinSlider.NextOutfit", "click SkinSlider.NextOutfit", "click SkinSlider.NextOutfit", "run 0.02");
        Assert.Equal("10K", Label("OutfitPrice"));
        Assert.True(GM.Outfit1);
        Assert.False(GM.Outfit3);
        Do("click MainMenuController.Menu", "click MainMenuController.StartGame", "run 1.1", "click Player.GameOver");
        Start();
        Assert.Equal(0, Player.CurrentOutfit);

        GM.MoneyInSafehouse = 20000;
        Do("click MainMenuController.OpenShopUI", "click UpgradeClass.OutFits", "run 0.02");
        Do("click SkinSlider.NextOutfit", "click SkinSlider.NextOutfit", "click SkinSlider.NextOutfit", "run 0.02");
        // Buying costs exactly 10000 from 20000. It makes Outfit3 the worn flag and clears
        // Outfit1.
        Do("click MainMenuController.BuyOutfit");
        Assert.Equal(10000, GM.MoneyInSafehouse);
        Assert.True(GM.Outfit3 && !GM.Outfit1);
    }

    [Fact]
    public void TurningRatesDifferBySideAndSprintAndStopNearTheSurface()
    {
        Dive();
        Player.StartingSpeed = Player.MaxSpeed = 3;
        // At depth 1 a right turn has no effect, so turning stops near the surface.
        Depth(1);
        Do("click Player.MoveRight", "run 0.2");
        Assert.Equal(0, Player.transform.eulerAngles.z, 1);

        // Resets depth and angle before each turn. It maps angles above 180 to negatives, so 330
        // reads as -30.
        float Turn(string button)
        {
            Depth(50);
            Player.transform.localEulerAngles = Vector3.zero;
            Do("click Player." + button, "run 0.3");
            float z = Player.transform.eulerAngles.z;
            return z > 180 ? z - 360 : z;
        }
        // Degrees a step: 3 right, 2 left, and 4 and 6 when sprinting; 15 steps, give or take one.
        Assert.InRange(Turn("MoveRight"), 42, 48);
        Assert.InRange(Turn("MoveLeft"), -32, -28);
        Do("trigger Player Sprint");
        Assert.InRange(Turn("MoveRight"), 56, 64);
        Assert.InRange(Turn("MoveLeft"), -96, -84);
        // The last left turn moved Head to x -1.22, against 0.67 for a right tilt.
        Assert.Equal(-1.22f, Host.Get("Head").transform.localPosition.x);
    }

    [Fact]
    public void NearTheSurfaceTheDiverTurnsBackUpright()
    {
        Dive();
        Player.StartingSpeed = Player.MaxSpeed = 1;
        Depth(1);
        // Starting tilted 40 degrees at depth 1, the diver comes back to within 5 degrees of
        // upright in 1 s.
        Player.transform.localEulerAngles = new Vector3(0, 0, 40);
        Do("run 1");
        Assert.InRange(Player.transform.eulerAngles.z, 0, 5);
    }

    [Fact]
    public void TheViewScalesToTheScreenAndTracksTheCamera()
    {
        Dive();
        Assert.Equal(7.115f, Camera.main.orthographicSize, 3);
        // The backdrop scale is 8 by 14.23, which is twice the orthographic size of 7.115.
        Assert.Equal(new Vector3(8.00f, 14.23f, 1).ToString(), Host.Get("Backdrop").transform.localScale.ToString());
        Assert.Equal(Camera.main.transform.position.y, Host.Get("LeftWall").transform.position.y, 3);

        var background = Host.Get("Background1").transform;
        // Moving the camera by 1 moves the background by 1/60. At depth 1000 the light dims to
        // about 0.685.
        Camera.main.transform.position += new Vector3(1, 0, 0);
        Do("run 0.02");
        Assert.Equal(1f / 60, background.position.x, 3);

        Depth(1000);
        Do("run 0.02");
        Assert.Equal(0.685, Host.Get("Light").GetComponent<Light>().intensity, 0.01);
    }

    [Fact]
    public void ACoinGlowsOnlyWhileTheLightTouchesIt()
    {
        Dive();
        // Touching the light turns the coin's glow on, and leaving turns it off.
        Do("trigger HeadLight Money 5");
        var glow = Host.Get("Glow").GetComponent<Light>();
        Assert.True(glow.enabled);
        Do("leave HeadLight Money");
        Assert.False(glow.enabled);
    }

    [Fact]
    public void OnlyTheLowestBackgroundStacksAndTheCollectorSparesOthers()
    {
        Dive();
        // With Background1 raised to y 5 the spawner adds nothing. The collector leaves the player
        // and the sprint pickup in place.
        Host.Get("Background1").transform.position = new Vector3(0, 5, 1);
        Do("trigger Spawner Background");
        Assert.False(Shown("Background2"));

        Do("trigger Collector Player", "trigger Collector Sprint", "run 0.02");
        Assert.True(Shown("Player"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Sprint"));
    }

    [Fact]
    public void BubblesStartAgainAfterTheirLifeTime()
    {
        Dive();
        var bubble = Host.Script<BubbleMovement>();
        // With Timer at 0 the bubble rises more than 1 in 1.5 s and stays within 0.05 of its x.
        // Within 0.6 s more it starts again below 0.5.
        bubble.Timer = 0;
        float y = bubble.transform.localPosition.y;
        Do("run 1.5");
        Assert.True(bubble.transform.localPosition.y > y + 1);
        Assert.InRange(bubble.transform.localPosition.x, -0.05f, 0.05f);
        Do("run 0.6");
        Assert.True(bubble.transform.localPosition.y < 0.5f);
    }

    [Fact]
    public void QuittingReportsTheScreenItWasQuitFrom()
    {
        Dive();
        // Each quit names its screen: pause panel, ad offer, then result screen.
        Do("click MainMenuController.PauseTheGame", "click MainMenuController.QuitTheGame");
        Assert.Contains("analytics: QuitGamefromPausePanel", Printed());
        Dive();
        Do("collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle", "click Player.Respawn", "collide Player Obstacle");
        Do("click MainMenuController.QuitTheGame");
        Assert.Contains("analytics: QuitGamefromAdOption", Printed());
        Dive();
        Do("click Player.GameOver", "click MainMenuController.QuitTheGame");
        Assert.Contains("analytics: QuitGamefromGameResultScreen", Printed());
    }

    [Fact]
    public void MapHintsStayHiddenUnlessThisIsTheSecondStart()
    {
        Start();
        Assert.False(Shown("MessagePanel"));
        for (int start = 1; start <= 2; start++)
        {
            // Two full runs bring TimesMapStarted to 2. After that Start the hint panel stays
            // hidden.
            Do("click MainMenuController.StartGame", "run 1.1", "click Player.GameOver");
            Start();
        }
        Assert.Equal(2, GM.TimesMapStarted);
        Assert.False(Shown("MessagePanel"));
    }

    [Fact]
    public void WallsObstaclesAndTeleportTurnOrReturnTheEnemies()
    {
        Dive();
        // The patrol moves right. A right wall turns it left and an obstacle turns it back.
        // Teleport puts it back at (0, -20).
        var patrol = Enemy<LeftRightEnemy>();
        Do("run 0.5");
        Assert.True(patrol.transform.position.x > 0.3f);
        Do("collide LeftRightEnemy RightWall");
        Assert.True(patrol.GoingLeft);
        Do("collide LeftRightEnemy Obstacle");
        Assert.False(patrol.GoingLeft);
        Do("trigger LeftRightEnemy Teleport");
        Assert.Equal(new Vector2(0, -20).ToString(), ((Vector2)patrol.transform.position).ToString());

        var ray = Enemy<Stingray>();
        var zigzag = Enemy<ZigZagEnemy>();
        ray.GoingLeft = true;
        // Walls and obstacles flip the stingray and zigzag directions, and obstacles also set Down
        // on both.
        Do("run 0.02", "collide Stingray LeftWall", "collide ZigZagEnemy RightWall", "collide Stingray Obstacle", "collide ZigZagEnemy Obstacle");
        Assert.False(ray.GoingLeft);
        Assert.True(zigzag.GoingLeft);
        Assert.True(ray.Down && zigzag.Down);

        var chaser = Enemy<ChaserEnemy>(2);
        var diver = Enemy<DownUpEnemy>(2);
        // After light and an obstacle, or light leaving, both enemies hold their positions over
        // 0.5 s.
        Do("run 0.02", "trigger ChaserEnemy Light", "trigger DownUpEnemy Light", "run 0.5", "collide ChaserEnemy Obstacle", "leave DownUpEnemy Light", "run 0.1");
        var chaserAt = chaser.transform.position;
        var diverAt = diver.transform.position;
        Assert.NotEqual(-20, diverAt.y);
        Do("run 0.5");
        Assert.Equal(chaserAt.ToString(), chaser.transform.position.ToString());
        Assert.Equal(diverAt.ToString(), diver.transform.position.ToString());
    }

    [Fact]
    public void InfinityEnemySwingsTheOtherWayAfterItsLimit()
    {
        Dive();
        // With speed 2 and limit 0.5, the enemy still swings one way at 0.3 s. By 0.6 s it has
        // reversed.
        var swing = Enemy<Inf_Enemy>(0.01f);
        swing.RotatingSpeed = 2;
        swing.Limit = 0.5f;
        Do("run 0.3");
        Assert.False(swing.GoingLeft);
        Do("run 0.3");
        Assert.True(swing.GoingLeft);
    }
}
