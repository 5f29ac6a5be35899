// The Map scene, built in code as the engine would load it from the scene file: every object,
// script and field the game's scripts are given, with blank art.
using System;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class MapScene
{
    public static readonly string[] Bands = { "Level1", "Level1_5", "Level2", "Level2_5", "Level3", "Level3_5", "Level4", "Level4_5", "Level5", "Level5_5", "Level6", "Level6_5" };

    public static readonly string[] Panels = { "MenuUI", "GameUI", "GameResultUI", "PausePanel", "PauseButton", "CurrencyShopUI", "AdOption", "ContinueOption", "PurchaseScreen", "DailyRewardUI", "SocialRewardUI", "ShareRewardUI", "ShopUI", "OceanaUI", "PlayButton", "BuyButton", "DistanceRecord", "Hand", "RecordText", "NormalText" };

    /// <summary>Builds the scene, wakes it and runs its first frame.</summary>
    public static void Load()
    {
        Engine.NewScene();
        SceneManager.BuildList = new[] { "Map", "Upgrades" };

        var gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.BreathTimer = 60;

        var soundObject = Make("SoundManager");
        var sound = soundObject.AddComponent<SoundManager>();
        sound.sourceMusic = soundObject.AddComponent<AudioSource>();
        sound.sourceSounds = soundObject.AddComponent<AudioSource>();
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(sound, new AudioClip(field.Name));
        sound.Coin = Enumerable.Range(1, 7).Select(i => new AudioClip("Coin" + i)).ToArray();
        sound.MasterMixer = new AudioMixer();
        sound.MusicButton = Sprites("MusicOn", "MusicOff");
        sound.SoundButton = Sprites("SoundOn", "SoundOff");

        var cameraObject = Make("Main Camera", null, "MainCamera");
        cameraObject.transform.position = new Vector3(0, 3, -10);
        cameraObject.AddComponent<Camera>().orthographicSize = 5;
        cameraObject.AddComponent<Rigidbody2D>();
        var cameraMovement = cameraObject.AddComponent<CameraMovement>();
        cameraObject.AddComponent<ScaleCamera>();
        Trigger(Make("Activator", cameraObject, at: new Vector3(0, -12, 10))).gameObject.AddComponent<Activator>();
        Trigger(Make("Collector", cameraObject, at: new Vector3(0, 12, 10))).gameObject.AddComponent<Collector>();
        var spawner = Trigger(Make("Spawner", cameraObject, at: new Vector3(0, -8, 10))).gameObject.AddComponent<Spawner>();
        var backdrop = Make("Backdrop", cameraObject, at: new Vector3(0, 0, 20));
        backdrop.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Backdrop" };
        backdrop.AddComponent<ScaleBG>();

        var playerObject = Make("Player", null, "Player", new Vector3(0.116f, 0.2f, 90.39f));
        var player = playerObject.AddComponent<Player>();
        cameraMovement.Player = player;
        cameraMovement.ShakeAmount = 0.1f;
        player.StartingSpeed = 3;
        player.MaxSpeed = 8;
        player.Acceleration = 0.1f;
        player.Breath = true;
        player.playerbody = playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<BoxCollider2D>();
        player.skeleton = playerObject.AddComponent<SkeletonAnimation>();
        player.tr = playerObject.AddComponent<TrailRenderer>();
        var head = Make("Head", playerObject, at: new Vector3(-0.376f, -1.762f, 0));
        head.AddComponent<HeadPosition>();
        player.HeadLight = Make("HeadLight", playerObject, "Light");
        player.HeadLight.AddComponent<Light>();
        player.Bubbles = Make("Bubbles");
        player.Bubbles.AddComponent<BubbleHolder>().playerHead = head.transform;
        for (int i = 1; i <= 3; i++)
            Make("Bubble" + i, player.Bubbles).AddComponent<BubbleMovement>().LifeTime = 2;

        var backgrounds = Enumerable.Range(1, 3).Select(i =>
        {
            var background = Make("Background" + i, null, "Background", new Vector3(0, 0, 1), i == 1);
            background.AddComponent<BoxCollider2D>().size = new Vector2(8, 10);
            background.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Background" };
            return background;
        }).ToArray();
        spawner.Backgrounds = backgrounds;
        Make("Paralax").AddComponent<Paralaxing>().background = backgrounds.Select(b => b.transform).ToArray();
        foreach (var side in new[] { "LeftWall", "RightWall" })
            Make(side, null, side, new Vector3(side == "LeftWall" ? -4 : 4, 0, 0)).AddComponent<SideBounds>().Camera = cameraObject;
        var lightObject = Make("Light");
        lightObject.AddComponent<Light>();
        lightObject.AddComponent<LightManager>();

        // Sections land at their band's depth: Level1's local y 2145 is just below the boat.
        var templateObject = Make("TemplateSpawner", at: new Vector3(0, -2150, 0));
        var templates = templateObject.AddComponent<TemplateSpawner>();
        player.Backgrounds = templateObject;
        foreach (var band in Bands)
            typeof(TemplateSpawner).GetField(band).SetValue(templates, Enumerable.Range(0, 5).Select(i => Section(band, i)).ToArray());
        Make("ObstacleSpawner").AddComponent<ObstacleSpawner>();

        var menu = Make("MainMenuController").AddComponent<MainMenuController>();
        menu.playerscript = player;
        menu.Outfit2Price = 1000;
        menu.Outfit3Price = 10000;
        menu.Outfit4Price = 100000;
        foreach (var name in new[] { "MenuUI", "GameUI", "GameResultUI", "PausePanel", "CurrencyShopUI", "AdOption", "ContinueOption", "PurchaseScreen", "DailyRewardUI", "SocialRewardUI", "ShareRewardUI", "ShopUI", "OceanaUI" })
        {
            var panel = Make(name, active: name == "MenuUI");
            typeof(MainMenuController).GetField(name)?.SetValue(menu, panel);
            typeof(Player).GetField(name)?.SetValue(player, panel);
        }
        menu.MenuUIAn = menu.MenuUI.AddComponent<Animator>();
        menu.GameUIAn = menu.GameUI.AddComponent<Animator>();
        menu.PausePanelAn = menu.PausePanel.AddComponent<Animator>();
        menu.PauseButton = Make("PauseButton", menu.GameUI);
        player.Hand = Make("Hand", menu.GameUI, active: false);
        player.DistanceRecord = Make("DistanceRecord", menu.GameResultUI, active: false);
        player.RecordText = Make("RecordText", menu.GameResultUI, active: false);
        player.NormalText = Make("NormalText", menu.GameResultUI, active: false);
        sound.playerscript = player;
        sound.MusicImageStart = Make("MusicButton", menu.MenuUI).AddComponent<Image>();
        sound.SoundImageStart = Make("SoundButton", menu.MenuUI).AddComponent<Image>();
        sound.MusicImagePause = Make("MusicButtonPause", menu.PausePanel).AddComponent<Image>();
        sound.SoundImagePause = Make("SoundButtonPause", menu.PausePanel).AddComponent<Image>();

        // The game screen.
        // DistanceText stays active with the result screen, where it writes the best distance.
        var distance = Make("DistanceText").AddComponent<DistanceText>();
        distance.FontSize = 60;
        distance.DistanceCountText = Label("DistanceCount", menu.GameUI);
        distance.Player = playerObject.transform;
        distance.playerscript = player;
        Label("LivesLeft", menu.GameUI).gameObject.AddComponent<LivesLeft>().playerscript = player;
        var money = Label("MoneyCount", menu.GameUI).gameObject.AddComponent<MoneyText>();
        money.FontSize = 40;
        money.MoneyCount = money.GetComponent<Text>();
        var runMoney = Label("TotalMoneyOnRun", menu.GameUI).gameObject.AddComponent<TotalMoneyOnRun>();
        runMoney.player = player;
        runMoney.FontSize = 40;
        var breath = Make("BreathSlider", menu.GameUI);
        breath.AddComponent<Slider>();
        breath.AddComponent<BreathSliderScript>().playerscript = player;
        var joystickObject = Make("Joystick", menu.GameUI);
        Trigger(joystickObject);
        var joystick = joystickObject.AddComponent<MainButton>();
        joystick.CameraScript = cameraMovement;
        joystick.button = playerObject;
        joystick.follow = (RectTransform)new GameObject("Knob", typeof(RectTransform)).transform;
        joystick.follow.parent = joystickObject.transform;

        // The menu and the result screen.
        Label("TotalMoney", menu.MenuUI).gameObject.AddComponent<TotalMoney>();
        var result = Label("GameResult", menu.GameResultUI).gameObject.AddComponent<GameResultPanel>();
        result.GameResult = result.GetComponent<Text>();
        result.ResultImg = result.gameObject.AddComponent<Image>();
        result.ResultSprite = Sprites("Won", "Lost");
        result.playerscript = player;
        distance.BestDistanceText = Label("BestDistanceCount", menu.GameResultUI);
        Label("BestDistance", menu.GameResultUI).gameObject.AddComponent<BestDistance>().FontSize = 40;
        var pearls = Label("PearlsOnRun", menu.GameResultUI).gameObject.AddComponent<PearlsOnRunText>();
        pearls.MoneyCount = pearls.GetComponent<Text>();
        pearls.GM = gameManager;
        pearls.FontSize = 40;
        player.RespawnPrice = Label("RespawnPrice", menu.AdOption);
        player.AddButton = Make("AdButton", menu.AdOption).AddComponent<Button>();
        Label("MoneyInSafeHouse", menu.CurrencyShopUI).gameObject.AddComponent<MoneyInSafeHouseText>().FontSize = 40;
        Label("ShareReward", menu.ShareRewardUI).gameObject.AddComponent<ShareReward>();

        // The shop: upgrades and outfits.
        var shop = menu.ShopUI.AddComponent<UpgradeClass>();
        shop.CharacterUpgrades = Make("CharacterUpgrades", menu.ShopUI);
        shop.CharacterOutfits = Make("CharacterOutfits", menu.ShopUI);
        shop.UpgradesButton = Make("UpgradesButton", menu.ShopUI).AddComponent<Button>();
        shop.OutfitsButton = Make("OutfitsButton", menu.ShopUI).AddComponent<Button>();
        for (int i = 1; i <= 5; i++)
            typeof(UpgradeClass).GetField("Button" + i).SetValue(shop, Make("Button" + i, menu.ShopUI).AddComponent<Button>());
        shop.UpgradesPanel = Make("UpgradesPanel", menu.ShopUI);
        Label("HealthUpMoney", shop.UpgradesPanel).gameObject.AddComponent<HealthUpMoneyText>();
        Label("MagnetUpMoney", shop.UpgradesPanel).gameObject.AddComponent<MagnetUpMoneyText>();
        Label("SpeedBoostTimeMoney", shop.UpgradesPanel).gameObject.AddComponent<SpeedBoostTimeMoneyText>();
        Label("SpeedUpMoney", shop.UpgradesPanel).gameObject.AddComponent<SpeedUpMoneyText>();
        Label("StandardOutfitMoney", shop.UpgradesPanel).gameObject.AddComponent<StandardOutfitMoney>();
        Bar<UpgradesUIHealthUp>("HealthUpBar", shop.UpgradesPanel);
        Bar<UpgradesUIMagnetUp>("MagnetUpBar", shop.UpgradesPanel);
        Bar<UpgradesUISpeedBoostTime>("SpeedBoostTimeBar", shop.UpgradesPanel);
        Bar<UpgradesUISpeedUp>("SpeedUpBar", shop.UpgradesPanel);
        shop.OutfitsPanel = Make("OutfitsPanel", menu.ShopUI);
        var slider = Make("SkinSlider", shop.OutfitsPanel).AddComponent<SkinSlider>();
        slider.NextButton = Make("NextButton", slider.gameObject);
        slider.PreviousButton = Make("PreviousButton", slider.gameObject);
        menu.PlayButton = Make("PlayButton", shop.OutfitsPanel);
        menu.BuyButton = Make("BuyButton", shop.OutfitsPanel);
        var price = Label("OutfitPrice", shop.OutfitsPanel).gameObject.AddComponent<OutfitPrice>();
        price.playerscript = player;
        price.BuyButton = menu.BuyButton.AddComponent<Button>();

        var upgrades = Make("UpgradesController").AddComponent<UpgradesController>();
        upgrades.BreathUpMoney = new[] { 100, 250, 500, 1000, 2500, 5000 };
        upgrades.MagnetTimeUpMoney = new[] { 150, 300, 600, 1200, 3000, 6000 };
        upgrades.SpeedBoostTimeUpMoney = new[] { 200, 400, 800, 1600, 3500, 7000 };
        upgrades.SpeedUpMoney = new[] { 300, 600, 1200, 2400, 5000, 10000 };
        upgrades.StandardOutfitMoney = 500;
        Make("FacebookManager").AddComponent<FacebookManager>();
        Make("GooglePlay").AddComponent<GooglePlay>();
        var mapObject = Make("MapManager");
        var map = mapObject.AddComponent<MapManager>();
        map.MessagePanel = Make("MessagePanel", mapObject);
        for (int i = 1; i <= 4; i++)
            typeof(MapManager).GetField("Message" + i).SetValue(map, Make("Message" + i, map.MessagePanel));
        map.Head = head;
        var gameplayObject = Make("GameplayController");
        var gameplay = gameplayObject.AddComponent<GameplayController>();
        var pausePanel = Make("GameplayPausePanel", gameplayObject, active: false);
        SetPrivate(gameplay, "PausePanel", pausePanel);
        SetPrivate(gameplay, "gameOverScore", Label("GameOverScore", pausePanel));

        Engine.Load();
        Engine.Frame();
    }

    static GameObject Make(string name, GameObject parent = null, string tag = null, Vector3 at = default, bool active = true)
    {
        var made = new GameObject(name);
        if (tag != null) made.tag = tag;
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = at;
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static Collider2D Trigger(GameObject owner)
    {
        var collider = owner.AddComponent<BoxCollider2D>();
        collider.isTrigger = true;
        return collider;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    static void Bar<T>(string name, GameObject parent) where T : MonoBehaviour
    {
        var bar = Make(name, parent);
        var script = bar.AddComponent<T>();
        typeof(T).GetField("ProgressUI").SetValue(script, bar.AddComponent<Image>());
        typeof(T).GetField("ProgressBar").SetValue(script, Sprites(Enumerable.Range(0, 6).Select(i => name + i).ToArray()));
    }

    // A blank section prefab: tagged Level, a trigger, and one inactive child with its content.
    static GameObject Section(string band, int slot)
    {
        var section = Make(band + "_" + (slot + 1), null, "Level");
        Trigger(section);
        var content = Make("Content", section, active: false);
        if (band == "Level1" && slot == 0)
        {
            var tutorial = content.AddComponent<TutorialManager>();
            tutorial.Message1 = Make("Tutorial1", content);
            tutorial.Message2 = Make("Tutorial2", content);
            tutorial.Message3 = Make("Tutorial3", content);
        }
        Engine.MakePrefab(section);
        return section;
    }

    static void SetPrivate(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
