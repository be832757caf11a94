// The host's part: the two scenes, built in code as Unity would load them from the scene files,
// with every object the scripts' public fields name wired as the scene wires it. No art: each
// sprite and sound is a blank placeholder with a name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the title and race scenes in code and registers each builder under a scene index.
/// Host.Start calls Register and then loads index 0. Every builder first empties the shared panels
/// list, which Host.Display reads for its "panels open" line. Each public field a script needs is
/// filled before the builder returns.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The panels of the scene now loaded, for the screen command.
    /// </summary>
    public static readonly List<GameObject> panels = new List<GameObject>();

    public static void Register()
    {
        // Index 0 is the scene Host.Start loads first; the race scene is registered under index 1.
        SceneManager.AddScene(0, BuildTitle);
        SceneManager.AddScene(1, BuildRace);
    }

    static void BuildTitle()
    {
        // Cleared first so the screen command lists only this scene's panels, not those of the
        // scene loaded before.
        panels.Clear();
        // A new AudioManager is built on every title load. AudioManager.Awake destroys any copy
        // after the first, so the first one and its two sources keep playing across loads.
        AudioManager audio = Make<AudioManager>("AudioManager");
        audio.musicSource = Make<AudioSource>("Music", audio.gameObject);
        audio.effectsSource = Make<AudioSource>("Effects", audio.gameObject);
        // Order matters: ChangeMusic(0) in AudioManager.Start picks the title music, and index 1
        // is the race music.
        audio.musicClips = new[] { new AudioClip("title music"), new AudioClip("race music") };
        // Enum.GetNames returns the names sorted by value. PlayEffect indexes this array with
        // (int)effect, so the clip for each effect sits at its enum position as long as the values
        // run 0, 1, 2 and so on.
        audio.effectClips = Enum.GetNames(typeof(SOUNDEFFECT)).Select(n => new AudioClip(n)).ToArray();

        GameObject canvas = Make("Canvas");
        TitleHandler title = Make<TitleHandler>("TitleHandler", canvas);
        title.playerCoins = Label("CoinsText", canvas);
        title.playerLevel = Label("LevelText", canvas);
        title.bestScoreTxt = Label("BestScoreText", canvas);
        title.xpBar = Picture("XPBar", canvas);
        // The popup starts hidden. Its RectTransform lets the screen command report how far it is
        // turned.
        title.notEnoughCoins = Make("NotEnoughCoinsPopup", canvas, false, typeof(RectTransform));
        title.notEnoughCoins.AddComponent<NotEnoughCoins>();
        Label("NotEnoughCoinsText", title.notEnoughCoins, "Not enough coins");

        TitleScreensHandler screens = Make<TitleScreensHandler>("TitleScreens", canvas);
        // Select's index gives each tab's closure its own number: UpgradesTab passes 0, CarsTab 1,
        // RaceTab 2, SocialTab 3, SettingsTab 4. This order also decides which field below each
        // tab's Image lands in.
        Image[] tabs = new[] { "UpgradesTab", "CarsTab", "RaceTab", "SocialTab", "SettingsTab" }
            .Select((name, index) => Tap(name, canvas, () => screens.SetCurrentScreen(index)).GetComponent<Image>()).ToArray();
        screens.upgrades = tabs[0];
        screens.cars = tabs[1];
        screens.race = tabs[2];
        screens.social = tabs[3];
        screens.settings = tabs[4];

        // On the title scene only RacePanel starts open; every other panel built here starts
        // hidden.
        screens.racePanel = Panel("RacePanel", canvas, true);
        Tap("PlayButton", screens.racePanel, title.OnClickPlay);
        Tap("FreeCoinsButton", screens.racePanel, title.OnClickWatchVideo);
        Tap("PrivacyPolicyButton", screens.racePanel, title.OnClickPrivacyPolicy);
        // RewardPanel is a child of RacePanel, so it can be active in the hierarchy only while
        // RacePanel is open.
        RewardSceneController reward = Panel("RewardPanel", screens.racePanel, false).AddComponent<RewardSceneController>();
        Tap("RewardsButton", screens.racePanel, reward.OnClickReward);
        Tap("RewardBackButton", reward.gameObject, reward.OnClickBack);

        screens.carPanel = Panel("CarsPanel", canvas, false);
        BuildGarage(screens.carPanel.AddComponent<CarPanelHandler>());
        screens.upgradePanel = Panel("UpgradesPanel", canvas, false);
        BuildUpgrades(screens.upgradePanel.AddComponent<UpgradesHandler>());

        screens.socialPanel = Panel("SocialPanel", canvas, false);
        SocialHandler social = screens.socialPanel.AddComponent<SocialHandler>();
        social.leaderboardsBtn = Tap("LeaderboardsButton", screens.socialPanel, social.OnClickLeaderboards);
        social.achivementsBtn = Tap("AchievementsButton", screens.socialPanel, social.OnClickAchievements);
        social.missionsBtn = Tap("MissionsButton", screens.socialPanel, social.OnClickMissions);
        social.freeLivesBtn = Tap("FreeLivesButton", screens.socialPanel, social.OnClickFreeLives);

        screens.settingsPanel = Panel("SettingsPanel", canvas, false);
        SettingsHandler settings = screens.settingsPanel.AddComponent<SettingsHandler>();
        // The last argument is each button's starting sprite name. The sprites assigned after
        // these four lines are separate objects handed to the handler. The touch button passes 1
        // to OnSelectControls and the tilt button passes 0.
        settings.TouchImg = Tap("TouchButton", screens.settingsPanel, () => settings.OnSelectControls(1), "touch").GetComponent<Image>();
        settings.AcceleroImg = Tap("TiltButton", screens.settingsPanel, () => settings.OnSelectControls(0), "tilt").GetComponent<Image>();
        settings.SFX = Tap("SfxButton", screens.settingsPanel, settings.OnSelectSfx, "sfx on").GetComponent<Image>();
        settings.Music = Tap("MusicButton", screens.settingsPanel, settings.OnSelectMusic, "music on").GetComponent<Image>();
        settings.touchSelected = new Sprite("touch selected");
        settings.acceleroSelected = new Sprite("tilt selected");
        settings.SfxOff = new Sprite("sfx off");
        settings.MusicOff = new Sprite("music off");

        // The backdrop: the title car drives down an endless easy road beside a traffic car.
        TitleRoadhandler road = Make<TitleRoadhandler>("TitleRoad");
        road.spawnableEasyTiles = new[] { TilePrefab("EasyTileA", STAGE.STAGE1, DIFFICULTY.EASY), TilePrefab("EasyTileB", STAGE.STAGE1, DIFFICULTY.EASY) };
        TitleCarController titleCar = Make<TitleCarController>("TitleCar");
        // Host.Display, Coin and RoadManager all find the car by the "Player" tag. Here the title
        // car carries it; in the race scene PlayerCar does.
        titleCar.gameObject.tag = "Player";
        titleCar.gameObject.AddComponent<CharacterController>();
        titleCar.transform.position = new Vector3(0, 0.366f, 0);
        titleCar.maxspeed = 5;
        titleCar.mainCamera = Make("TitleCamera").transform;
        CarAI traffic = Make<CarAI>("TrafficCar");
        traffic.transform.position = new Vector3(1.5f, 0.366f, 30);
        traffic.isMoving = true;
        traffic.speed = 3;
    }

    static void BuildGarage(CarPanelHandler garage)
    {
        GameObject panel = garage.gameObject;
        garage.carImage = Picture("CarImage", panel);
        garage.carNameTxt = Label("CarNameText", panel);
        garage.topSpeedBar = Picture("TopSpeedBar", panel);
        garage.accelBar = Picture("AccelerationBar", panel);
        garage.handlingBar = Picture("HandlingBar", panel);
        garage.fuelBar = Picture("FuelCapacityBar", panel);
        // The unlock text is a child of the locked image, so hiding that image hides the text as
        // well.
        garage.LockedImage = Picture("LockedImage", panel).gameObject;
        garage.unlockatTxt = Label("UnlockAtText", garage.LockedImage);
        garage.buyBtn = Tap("BuyButton", panel, garage.OnSelectORBuyCar).gameObject;
        garage.buyBtnTxt = Label("BuyButtonText", garage.buyBtn);
        // The fields hold Animators, so one is added to each button's object.
        garage.nextBtn = Tap("NextButton", panel, garage.OnClickNext).gameObject.AddComponent<Animator>();
        garage.previousBtn = Tap("PreviousButton", panel, garage.OnClickPrevious).gameObject.AddComponent<Animator>();
        // The garage opens on the first car, so there is nothing before it.
        garage.previousBtn.gameObject.SetActive(false);
        // One GameCar per car, numbered from 1 ("Car 1", "Car 2", and so on). BuildRace makes the
        // same number of car models with the same numbering.
        garage.Cars = Enumerable.Range(1, Constants.TotalCars).Select(i => new GameCar
        {
            carName = "Car " + i,
            carSprite = new Sprite("car " + i),
            carLockedSprite = new Sprite("car " + i + " locked")
        }).ToArray();
    }

    static void BuildUpgrades(UpgradesHandler upgrades)
    {
        GameObject panel = upgrades.gameObject;
        // Ten pip images per upgrade, named for example MagnetPip1 to MagnetPip10, all children of
        // the upgrades panel.
        Image[] Pips(string name) => Enumerable.Range(1, 10).Select(i => Picture(name + "Pip" + i, panel)).ToArray();
        // The enum is cast to int when the button is built. Each tap then passes that fixed number
        // to OnUpgrade.
        Image Upgrade(string name, UPGRADETYPE type) => Tap(name + "UpgradeButton", panel, () => upgrades.OnUpgrade((int)type)).GetComponent<Image>();
        upgrades.unlockedState = new Sprite("upgrade unlocked");
        upgrades.lockedState = new Sprite("upgrade locked");
        upgrades.magnetLevels = Pips("Magnet");
        upgrades.magnetTxt = Label("MagnetPriceText", panel);
        upgrades.magnetBtn = Upgrade("Magnet", UPGRADETYPE.MAGNET);
        upgrades.nitrusLevels = Pips("Nitrus");
        upgrades.nitrusTxt = Label("NitrusPriceText", panel);
        upgrades.nitrusBtn = Upgrade("Nitrus", UPGRADETYPE.NITRUS);
        upgrades.shieldLevels = Pips("Shield");
        upgrades.shieldTxt = Label("ShieldPriceText", panel);
        upgrades.shieldBtn = Upgrade("Shield", UPGRADETYPE.SHIELD);
        upgrades.doubleScoreLevels = Pips("DoubleScore");
        upgrades.scoreTxt = Label("DoubleScorePriceText", panel);
        upgrades.doubleScoreBtn = Upgrade("DoubleScore", UPGRADETYPE.DOUBLESCORE);
        upgrades.doubleCoinsLevels = Pips("DoubleCoins");
        upgrades.coinTxt = Label("DoubleCoinsPriceText", panel);
        upgrades.doubleCoinBtn = Upgrade("DoubleCoins", UPGRADETYPE.DOUBLECOINS);
    }

    static void BuildRace()
    {
        panels.Clear();
        GameObject hud = Make("HUD");
        CarController car = Make<CarController>("PlayerCar");
        GameObject playerCar = car.gameObject;
        playerCar.tag = "Player";
        // RoadManager lays 10-long tiles from z = -3, so the first tile spans -3 to 7 and the
        // second 7 to 17. A car at z = 10 starts on the second tile, which is one of the easy
        // opening tiles.
        playerCar.transform.position = new Vector3(0, 0.366f, 10);
        playerCar.AddComponent<InputControls>();
        playerCar.AddComponent<CharacterController>().size = new Vector3(1, 1, 2);
        playerCar.AddComponent<AudioSource>().clip = new AudioClip("engine");
        // The car models are children of the player car, one per car, in the garage's order.
        car.Cars = Enumerable.Range(1, Constants.TotalCars).Select(i => Make("CarModel" + i, playerCar)).ToArray();
        car.brokenMirror = Picture("BrokenMirror", hud).gameObject;
        car.coinsTxt = Label("CoinsText", hud);
        car.distanceCoveredTxt = Label("ScoreText", hud);
        car.fuelBar = Picture("FuelBar", hud);
        car.nitrusButton = Tap("NitrusButton", hud, car.ActivateNitrus);
        car.cameraFollow = Make<CameraFollow>("CameraRig");
        car.cameraFollow.target = playerCar.transform;
        // The camera is a child of the rig. CameraFollow moves the rig 2 units behind and 1 above
        // the car, and CameraShake's local offsets jolt the camera around that point, returning it
        // to zero offset when not shaking.
        car.mainCamera = Make<CameraShake>("MainCamera", car.cameraFollow.gameObject).transform;

        Speedometer speedometer = Make<Speedometer>("Speedometer", hud);
        speedometer.NoiseFactor = 0.05f;
        // The needle has a RectTransform so the screen command can report its turn.
        speedometer.needleTransform = (RectTransform)Make("SpeedometerNeedle", speedometer.gameObject, true, typeof(RectTransform)).transform;

        // The chained assignment stores the handler both in the car's field and in the local
        // variable.
        PowerupsIndicatorHandler indicators = car.powerupIndicator = Make<PowerupsIndicatorHandler>("PowerupIndicators", hud);
        // Three slots, each an Image with its own spark Image as a child.
        indicators.slots = Enumerable.Range(1, 3).Select(i =>
        {
            Image slot = Picture("PowerupSlot" + i, indicators.gameObject);
            return new PowerupIndicator { slot = slot, spark = Picture("PowerupSlot" + i + "Spark", slot.gameObject) };
        }).ToArray();
        indicators.magnetOverlay = Picture("MagnetOverlay", hud).gameObject;
        indicators.shieldOverlay = Picture("ShieldOverlay", hud).gameObject;
        indicators.magnet = new Sprite("magnet");
        indicators.doublescore = new Sprite("double score");
        indicators.doublecoins = new Sprite("double coins");
        indicators.shield = new Sprite("shield");
        indicators.magnetSpark = new Sprite("magnet spark");
        indicators.doublescoreSpark = new Sprite("double score spark");
        indicators.doublecoinsSpark = new Sprite("double coins spark");
        indicators.shieldSpark = new Sprite("shield spark");

        car.continueUI = Panel("ContinueScreen", hud, false);
        ContinueUIHandler continueUI = car.continueUI.AddComponent<ContinueUIHandler>();
        continueUI.counter = Label("CountdownText", car.continueUI);
        continueUI.continueWithCoinsBtn = Tap("ContinueWithCoinsButton", car.continueUI, continueUI.OnClickContinueWithCoins);
        continueUI.continueWithCoins = Label("ContinuePriceText", continueUI.continueWithCoinsBtn.gameObject);
        continueUI.watchVideoBtn = Tap("ContinueWithVideoButton", car.continueUI, continueUI.OnClickWatchVideo);

        continueUI.gameOverUI = Panel("GameOverScreen", hud, false);
        // The game-over screen is referenced from two places: the continue handler and the car.
        GameOverUIHandler gameOver = car.gameOverUI = continueUI.gameOverUI.AddComponent<GameOverUIHandler>();
        gameOver.playerLevel = Label("GameOverLevelText", gameOver.gameObject);
        gameOver.totalCoins = Label("GameOverCoinsText", gameOver.gameObject);
        gameOver.xpBar = Picture("GameOverXPBar", gameOver.gameObject);
        gameOver.currentScoretxt = Label("GameOverScoreText", gameOver.gameObject);
        gameOver.BestScoretxt = Label("GameOverBestScoreText", gameOver.gameObject);
        gameOver.coinsCollectedtxt = Label("CoinsCollectedText", gameOver.gameObject);
        gameOver.xpGainedTxt = Label("XPGainedText", gameOver.gameObject);
        gameOver.replayBtn = Tap("ReplayButton", gameOver.gameObject, gameOver.OnClickReplay);
        gameOver.homeBtn = Tap("HomeButton", gameOver.gameObject, gameOver.OnClickHome);

        // LevelUpPanel sits inside GameOverScreen, so it shows only while that screen is open.
        gameOver.levelUpUI = Panel("LevelUpPanel", gameOver.gameObject, false);
        LevelUpHandler levelUp = gameOver.levelUpUI.AddComponent<LevelUpHandler>();
        levelUp.playerLevel = Label("LevelUpLevelText", levelUp.gameObject);
        levelUp.totalCoins = Label("LevelUpCoinsText", levelUp.gameObject);
        levelUp.xpBar = Picture("LevelUpXPBar", levelUp.gameObject);
        levelUp.rewards = Label("RewardsText", levelUp.gameObject);
        levelUp.doneBtn = Tap("DoneButton", levelUp.gameObject, levelUp.OnClickDone);

        RoadManager road = Make<RoadManager>("Road");
        // RaceTiles is lazy. ToArray runs it once for each STAGE, building seven tiles per stage:
        // one easy tile and six obstacle tiles.
        road.spawnableTiles = Enum.GetValues<STAGE>().SelectMany(RaceTiles).ToArray();
        // One hidden group per PICKABLE value. RoadManager later brings them onto the road.
        road.pickableGroups = Enum.GetValues<PICKABLE>().Select(PickableGroup).ToArray();
    }

    /// <summary>
    /// A stage's tiles: an easy one with a line of coins, one for each obstacle, and a black hole
    /// across the road. Side walls line each tile.
    /// </summary>
    static IEnumerable<Tile> RaceTiles(STAGE stage)
    {
        Tile easy = RaceTile(stage, "Easy", DIFFICULTY.EASY);
        // i runs from 0 to 3, so the four coins sit at local z = 2, 4, 6 and 8, inside the tile's
        // 10-unit length.
        for (int i = 0; i < 4; i++)
        {
            Trigger<Coin>("Coin" + (i + 1), easy.gameObject, new Vector3(0, 0.5f, 2 + 2 * i), new Vector3(0.5f, 0.5f, 0.5f));
        }
        yield return easy;
        // The easy tile is the only EASY tile in a stage. RoadManager's easy-only opening tiles
        // are therefore always copies of it.
        foreach (OBSTACLE type in new[] { OBSTACLE.BARREL, OBSTACLE.VEHICLE, OBSTACLE.DUSTBIN, OBSTACLE.ROCK, OBSTACLE.Cone, OBSTACLE.BLACKHOLE })
        {
            bool isBlackHole = type == OBSTACLE.BLACKHOLE;
            // The kind comes from the enum's ToString, so a name looks like "STAGE1VEHICLETile".
            // The black hole is the only HARD tile; the other obstacles are MEDIUM.
            Tile tile = RaceTile(stage, type.ToString(), isBlackHole ? DIFFICULTY.HARD : DIFFICULTY.MEDIUM);
            // The walls' inner faces sit at x = -2 and x = 2. A black hole 4 wide, centred at x =
            // 0, therefore spans the whole lane, while the other obstacles are 1 unit wide.
            Obstacle obstacle = Trigger<Obstacle>(type.ToString(), tile.gameObject, new Vector3(0, 0.5f, 6), isBlackHole ? new Vector3(4, 2, 1) : new Vector3(1, 1, 1));
            obstacle.myType = type;
            if (type == OBSTACLE.VEHICLE)
            {
                // The vehicle obstacle also gets a CarAI, so it moves along with the tile.
                CarAI vehicle = obstacle.gameObject.AddComponent<CarAI>();
                vehicle.isMoving = true;
                vehicle.speed = 2;
            }
            yield return tile;
        }
    }

    static Tile RaceTile(STAGE stage, string kind, DIFFICULTY difficulty)
    {
        Tile tile = TilePrefab(stage + kind + "Tile", stage, difficulty);
        // Each wall sits at local z = 5 with a depth of 10, covering the tile from 0 to 10. It is
        // 1 wide, so the walls fill x from -3 to -2 and from 2 to 3.
        foreach (float x in new[] { -2.5f, 2.5f })
        {
            BoxCollider wall = Make<BoxCollider>(x < 0 ? "LeftWall" : "RightWall", tile.gameObject);
            wall.transform.localPosition = new Vector3(x, 0.5f, 5);
            wall.size = new Vector3(1, 2, 10);
        }
        return tile;
    }

    /// <summary>
    /// Every tile is made 10 long. RoadManager takes spawnableTiles[0].tileLength as the length of
    /// every tile when it decides when to lay and remove them.
    /// </summary>
    static Tile TilePrefab(string name, STAGE stage, DIFFICULTY difficulty)
    {
        Tile tile = Make<Tile>(name);
        // Marked as a prefab: RoadManager places Instantiate copies of it rather than the tile
        // itself.
        tile.gameObject.isPrefab = true;
        tile.tileLength = 10;
        tile.myStage = stage;
        tile.difficulty = difficulty;
        return tile;
    }

    /// <summary>
    /// A hidden group that the road brings back as a power-up: the group holds the Pickable, which
    /// holds its spark.
    /// </summary>
    static GameObject PickableGroup(PICKABLE type)
    {
        // The group has no parent and starts inactive. RoadManager activates it and moves it to
        // the middle of a newly laid tile.
        GameObject group = Make(type + "Pickup", null, false);
        Pickable pickable = Trigger<Pickable>(type + "Pickable", group, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
        pickable.type = type;
        pickable.gameObject.AddComponent<MeshRenderer>();
        pickable.spark = Make("Spark", pickable.gameObject);
        return group;
    }

    /// <summary>
    /// The component is added to the same object as the trigger box, so it receives that box's
    /// OnTriggerEnter, as Coin does. The `at` position is local to the parent.
    /// </summary>
    static T Trigger<T>(string name, GameObject parent, Vector3 at, Vector3 size) where T : Component
    {
        BoxCollider box = Make<BoxCollider>(name, parent);
        box.transform.localPosition = at;
        box.size = size;
        box.isTrigger = true;
        return box.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The object is parented before SetActive runs. An object made with no parent becomes a root
    /// of the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Objects made through this overload are always active.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The open flag sets the panel's starting state. Every panel is recorded so the screen command
    /// can list the open ones.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool open)
    {
        GameObject panel = Make(name, parent, open);
        panels.Add(panel);
        return panel;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// With no sprite name the sprite stays null, which the screen command prints as "none".
    /// </summary>
    static Image Picture(string name, GameObject parent, string sprite = null)
    {
        Image image = Make<Image>(name, parent);
        image.sprite = sprite == null ? null : new Sprite(sprite);
        return image;
    }

    /// <summary>
    /// The button shares its object with an Image. onClick is assigned rather than added to, so
    /// each button runs exactly the one action given here.
    /// </summary>
    static Button Tap(string name, GameObject parent, Action onClick, string sprite = null)
    {
        Button button = Picture(name, parent, sprite).gameObject.AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }
}
