// The player's scenes: the objects that the engine's scene files would hold for build index
// 0 (splash), 1 (menu) and 2 (the run), made in code and wired to the game's scripts.
// Art and sound are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] CarNames = { "Dodge", "Mustang", "Camaro", "Lamborghini", "Bugatti" };
    static readonly string[] PowerNames = { "Monster", "Tank", "Bike", "Jet" };

    /// <summary>Hold buttons: what pressing and releasing each one does before its tap.</summary>
    public static readonly Dictionary<string, (UnityAction down, UnityAction up)> Holds = new Dictionary<string, (UnityAction, UnityAction)>();

    public static void Register()
    {
        Engine.Register(0, BuildSplash);
        Engine.Register(1, BuildMenu);
        Engine.Register(2, BuildRun);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (tag != null)
            go.tag = tag;
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.position = (parent != null ? parent.transform.position : new Vector3(0, 0, 0)) + new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Tap(string name, GameObject parent, UnityAction onClick, string label = null, bool active = true)
    {
        var go = Make(name, parent, active);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        if (label != null)
            Label(name + "Label", go, label);
        return button;
    }

    static Slider Bar(string name, GameObject parent, float max = 1)
    {
        var bar = Make(name, parent).AddComponent<Slider>();
        bar.maxValue = max;
        return bar;
    }

    static Sprite[] Art(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();

    static AudioClip Sound(string name) => new AudioClip { name = name };

    static BoxCollider Box(GameObject go, float width, float length, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, 1, length);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Model(string name, GameObject parent, bool turns)
    {
        var model = Make(name, parent, false);
        if (turns)
            model.AddComponent<RotateInPosition>();
        Make(name + "Wheels", model).AddComponent<cartire>();
        return model;
    }

    static GameObject Effect(string name, float time)
    {
        var effect = Make(name);
        effect.AddComponent<DestroyAfter>().time = time;
        return Engine.Prefab(effect);
    }

    static void BuildSplash()
    {
        var splash = Make("Splash").AddComponent<Splash>();
        splash.image = Make("SplashImage").AddComponent<Image>();
        splash.canvasFade = Make("Fade").AddComponent<CanvasGroup>();
        splash.canvasFade.alpha = 0;
        splash.gamesplash = new Sprite { name = "GameSplash" };
        var theme = Make("Theme", tag: "Theme");
        theme.AddComponent<AudioSource>();
        theme.AddComponent<NeverDestroy>();
    }

    static void BuildMenu()
    {
        var menuObject = Make("Menu");
        var menu = menuObject.AddComponent<MenuManager>();
        var auto = menuObject.AddComponent<AutoClick>();
        var data = Make("Data").AddComponent<DataManager>();
        var shop = Make("Shop").AddComponent<ShopingCArt>();
        menu.data = shop.data = data;
        menu.shop = shop;
        menu.animLow = shop.animLow = Make("LowBalance").AddComponent<Animator>();
        menu.coinText = shop.coinText = Label("Coins", null);
        menu.diamondText = shop.DaimondTExt = Label("Diamonds", null);
        menu.PetrolSlider = data.PetrolSlider = Bar("Petrol", null);
        data.petrolTimeText = Label("PetrolTime", null);
        data.spinTimeText = Label("SpinTime", null);
        menu.Vrtext = Label("Vr", null);

        // The car showcase and its upgrades.
        menu.cars = CarNames.Select(n => Model(n, null, true)).ToArray();
        menu.carsPower = PowerNames.Select(n => Model(n, null, true)).ToArray();
        menu.CarName = Label("CarName", null);
        var stats = Make("Stats");
        string[] statNames = { "Acc", "Speed", "Resist", "Turbo" };
        menu.slider = statNames.Select(s => Bar(s, stats)).ToArray();
        menu.sliderMax = statNames.Select(s => Bar(s + "Max", stats)).ToArray();
        UnityAction[] upgrades = { menu.PurchaseButtonAcc, menu.PurchaseButtonSpeed, menu.PurchaseButtonResist, menu.PurchaseButtonTurbo };
        menu.purchaseExtra = statNames.Select((s, i) => Tap("Upgrade" + s, stats, upgrades[i])).ToArray();
        menu.PurchaseButtons = menu.purchaseExtra.Select(b => b.gameObject).ToArray();
        menu.purchaseAmount = menu.purchaseExtra.Select((b, i) => Label(statNames[i] + "Price", b.gameObject)).ToArray();
        menu.DodgeMax = new[] { 0.6f, 0.5f, 0.6f, 0.6f };
        menu.MustangMax = new[] { 0.7f, 0.6f, 0.7f, 0.6f };
        menu.CamaroMax = new[] { 0.7f, 0.8f, 0.8f, 0.7f };
        menu.LambMax = new[] { 0.9f, 1.0f, 0.6f, 1.0f };
        menu.BuggatiMax = new[] { 1.0f, 1.0f, 0.6f, 1.0f };
        menu.CarPrice = new[] { 0, 3000, 8000, 15000, 25000 };
        menu.PowerCarPrice = new[] { 0, 5000, 10000, 20000 };
        var buy = Tap("Buy", null, menu.CarpurchaseButton);
        menu.purchaseButton = buy.gameObject;
        menu.PurchasePrice = Label("Price", buy.gameObject);
        menu.playButton = Tap("Play", null, menu.PlayButton, "PLAY");
        menu.BPbutton = Art("PlayOrBack", 2);
        auto.button = menu.playButton;

        // The power vehicle showcase.
        var powerStats = Make("PowerStats", active: false);
        menu.PowerCarName = Label("PowerCarName", powerStats);
        menu.timePowerSlider = Bar("PowerTime", powerStats);
        menu.purchaseDUExtra = Tap("UpgradeDuration", powerStats, menu.PurchaseButtonDuration);
        menu.purchasePowerButton = menu.purchaseDUExtra.gameObject;
        menu.purchaseAmountpower = menu.purchaseDurationAmount = Label("DurationPrice", menu.purchasePowerButton);
        menu.normalshow = new[] { Tap("Next", null, menu.nextCar).gameObject, Tap("Previous", null, menu.previousCar).gameObject, stats, Tap("Power", null, menu.PowerButton).gameObject };
        menu.powershow = new[] { Tap("NextPower", null, menu.nextCarpower, active: false).gameObject, Tap("PreviousPower", null, menu.previousCarpower, active: false).gameObject, powerStats, Make("PowerInfo", active: false) };

        // The spinner.
        var spinnerPanel = Make("SpinnerPanel", active: false);
        var wheel = Make("Wheel", spinnerPanel).AddComponent<Spinner>();
        wheel.spinbutton = Tap("Spin", spinnerPanel, wheel.Spin);
        Tap("BuySpins", spinnerPanel, wheel.PurchaseSpin);
        wheel.remaining = Label("SpinsLeft", spinnerPanel);
        wheel.data = data;
        wheel.menu = menu;
        wheel.shop = shop;
        wheel.PLayButton = menu.playButton;
        wheel.coinsDiamond = new[] { menu.coinText, menu.diamondText };
        wheel.particles = Enumerable.Range(1, 7).Select(i => Effect("Prize" + i, 1)).ToArray();
        menu.spinnerObject = spinnerPanel;
        menu.SpinAinm = Tap("Spinner", null, menu.SpinnerButton).gameObject.AddComponent<Animator>();

        // The shop: panel, petrol, diamonds, coins and its back button.
        var shopPanel = Make("ShopPanel", active: false);
        var petrolShop = Make("PetrolShop", active: false);
        Tap("FullTank", petrolShop, shop.fullTank);
        Tap("PetrolVideo", petrolShop, shop.videoAdForPetrol);
        var diamondShop = Make("DiamondShop", active: false);
        UnityAction[] diamondPacks = { shop.Diamond1, shop.Diamond2, shop.Diamond3, shop.Diamond4, shop.Diamond5, shop.Diamond6 };
        for (int i = 0; i < diamondPacks.Length; i++)
            Tap("Diamond" + (i + 1), diamondShop, diamondPacks[i]);
        var coinShop = Make("CoinShop", active: false);
        UnityAction[] coinPacks = { shop.CoinButton1, shop.CoinButton2, shop.CoinButton3, shop.CoinButton4, shop.CoinButton5 };
        for (int i = 0; i < coinPacks.Length; i++)
            Tap("Coin" + (i + 1), coinShop, coinPacks[i]);
        Tap("CoinVideo", coinShop, shop.CoinButtonVideoAD);
        shop.shop = new[] { shopPanel, petrolShop, diamondShop, coinShop, Tap("ShopBack", null, shop.BackButton, active: false).gameObject };
        Tap("BuyPetrol", null, shop.PetrolTankButton);
        Tap("BuyDiamonds", null, shop.DaimondButton);
        Tap("BuyCoins", null, shop.coinsButton);

        // Missions and the player's level: a marker and a gift for each of the 21 levels that the
        // 210 missions can reach.
        var missionsPanel = Make("MissionsPanel");
        var missions = Make("Missions", missionsPanel, tag: "Mission").AddComponent<MissionScript>();
        missions.missionTExt = Label("MissionText", missionsPanel);
        missions.special = Make("Special", missionsPanel, false);
        missions.GoalAnim = missions.gameObject.AddComponent<Animator>();
        missions.grid = Make("MissionGrid", missionsPanel).AddComponent<GridLayoutGroup>();
        missions.gridfacebook = Make("ShareGrid", missionsPanel).AddComponent<GridLayoutGroup>();
        missions.levelSlider = Bar("LevelXp", missionsPanel);
        missions.Level = Label("Level", missionsPanel);
        missions.xp = Label("Xp", missionsPanel);
        missions.scrollBar = Make("MissionScroll", missionsPanel).AddComponent<Scrollbar>();
        Tap("ScrollUp", missionsPanel, missions.scrollUp);
        Tap("ScrollDown", missionsPanel, missions.ScrollDwn);
        Tap("PlayerLevel", missionsPanel, missions.PlayerLevel);
        Tap("Skip", missionsPanel, menu.SkipButton);
        var levelPanel = Make("LevelPanel", active: false);
        missions.levelObj = new[] { levelPanel, Tap("LevelBack", null, missions.BackButton, active: false).gameObject };
        missions.tick = new Sprite { name = "Tick" };
        missions.tickImage = Enumerable.Range(1, 21).Select(i => Make("LevelMark" + i, levelPanel).AddComponent<Image>()).ToArray();
        missions.giftImage = Make("Gift", levelPanel).AddComponent<Image>();
        missions.levelgift = Art("Gift", 21);
        missions.levelUp = Make("LevelUp", active: false);
        Make("LevelUpGift", missions.levelUp).AddComponent<Image>();
        Tap("LevelUpOk", missions.levelUp, missions.levelUpButton);
        missions.forceHide = shop.shop;
        shop.forceHide = missions.levelObj;

        // The loading page that leads to the run.
        var loading = Make("Loading", active: false);
        var page = loading.AddComponent<LoadingPageMenu>();
        page.menu = menu;
        page.canvasFade = loading.AddComponent<CanvasGroup>();
        menu.loading = loading;

        menu.soundB = Tap("Sound", null, menu.Sound);
        menu.soundS = Art("Sound", 2);
        Tap("Quit", null, menu.Quit);
        Tap("Share", null, menu.Share);
        Tap("Achievements", null, menu.AchievementGame);
        Tap("Achievement", null, menu.Achievement);
        Tap("LeaderBoard", null, menu.LeaderBoard);
        Tap("AutoClick", null, menu.AutoclickGo);
    }

    static GameObject Vehicle<T>(string name, string tag) where T : Component, new()
    {
        var vehicle = Make(name, tag: tag);
        Box(vehicle, 0.9f, 4);
        vehicle.AddComponent<T>();
        Make(name + "Body", vehicle);
        return Engine.Prefab(vehicle);
    }

    /// <summary>A pickup that moves down the road, its model turning as a child, as a coin row's coins do.</summary>
    static GameObject Pickup(string name, string tag)
    {
        var pickup = Make(name, tag: tag);
        Box(pickup, 0.8f, 0.8f, true);
        pickup.AddComponent<CoinsMove>();
        Make(name + "Model", pickup).AddComponent<Consumables>();
        return Engine.Prefab(pickup);
    }

    /// <summary>Five coins trailing their row, so all of them pass the car before the row is taken back.</summary>
    static GameObject CoinRow()
    {
        var row = Make("CoinRow");
        row.AddComponent<CoinsMove>();
        for (int i = 0; i < 5; i++)
        {
            var coin = Make("Coin", row, tag: "coin", z: -2 * i);
            Box(coin, 0.6f, 0.6f, true);
            coin.AddComponent<MagnetCoins>();
            coin.AddComponent<coinsRotation>();
        }
        return Engine.Prefab(row);
    }

    static Setsideproppositon Scenery(string name, float z)
    {
        var block = Make(name, x: 6.5f, z: z);
        block.AddComponent<sidepropsmove>();
        var props = block.AddComponent<Setsideproppositon>();
        props.env = Enumerable.Range(1, 4).Select(i => Make(name + "Set" + i, block, i == 1)).ToArray();
        props.extraOb = Enumerable.Range(1, 4).Select(i => Make(name + "Extra" + i, block, false)).ToArray();
        props.lastchangerequire = true;
        return props;
    }

    static void BuildRun()
    {
        // The player's car: body (child 0) with the car models, on a road of five lanes 1.4 apart.
        var carObject = Make("Car", tag: "mycar", z: -5);
        var car = carObject.AddComponent<CarMovement>();
        carObject.AddComponent<AudioSource>();
        Box(carObject, 0.9f, 4);
        var body = Make("Body", carObject);
        body.AddComponent<Animator>();
        car.carChild = body.transform;
        car.cars = CarNames.Select(n => Model(n, body, false)).ToArray();
        car.powerCar = PowerNames.Select(n => Model(n, body, false)).ToArray();
        car.turboeffect = new[] { Make("TurboFlame", carObject, false), Make("TurboTrail", carObject, false) };
        car.frontSensorSideDist = 0.45f;
        car.sidewaysSensorLength = 0.8f;
        car.checkpointClip = Sound("Checkpoint");
        car.turboClip = Sound("Turbo");
        car.spark = Effect("Spark", 0.5f);
        car.coinEffect = Effect("CoinEffect", 0.5f);
        car.energyEffect = Effect("EnergyEffect", 0.5f);
        car.explosionTank = Make("TankBlast", active: false);
        car.explosionTank.AddComponent<DestroyAfter>().time = 1;

        var camera = Make("Camera", tag: "MainCamera", y: 3, z: -12);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<LookAtObject>().obj = carObject.transform;
        var cockpit = Make("CockpitCamera", carObject, false, y: 1);
        cockpit.AddComponent<Camera>();
        car.cam = new[] { camera, cockpit };

        // The screen while driving.
        car.DistText = Label("Distance", null);
        car.distSlider = Bar("DistanceBar", null, 1000);
        car.TimeText = Label("Time", null);
        car.TimeSlider = Bar("TimeBar", null, 25);
        car.coinText = Label("RunCoins", null, "0");
        car.energyImage = Make("EnergyBar").AddComponent<Image>();
        car.energySprite = Art("Energy", 4);
        car.energyinfo = Label("EnergyInfo", null);
        car.infoAnim = car.energyinfo.gameObject.AddComponent<Animator>();
        car.checkinfoAnim = Make("CheckpointInfo").AddComponent<Animator>();
        var left = Tap("Left", null, car.OnLeftClick);
        var right = Tap("Right", null, car.OnRightClick);
        Holds["Left"] = (car.LeftPress, car.NoLeftPress);
        Holds["Right"] = (car.RightPress, car.NoRightPress);
        car.controller = new[] { left, right };
        car.leftrightbutton = new[] { left.gameObject, right.gameObject };
        Tap("Pause", null, car.Pause);
        Tap("AdLink", null, car.ADLink);

        // Before the start.
        car.purchase_start = Make("StartOffers");
        car.powerCarfirst = Make("PowerOffer", car.purchase_start).AddComponent<Image>();
        car.powerCarfirstSprite = Art("PowerOffer", 4);
        car.firstbuybutton = new[] { Tap("BoostAD", car.purchase_start, car.BuyBoostAD), Tap("BuyPower", car.purchase_start, car.BuyPOwer), Tap("BuyBoost", car.purchase_start, car.BuyBoost), Tap("BuyDouble", car.purchase_start, car.BuyDouble) };
        car.taptostart = Tap("TapToStart", null, car.TaptoStart).gameObject;
        car.TutObj = Make("Tutorial", active: false);

        // Pause, continue and results.
        car.pauseObj = Make("PausePanel", active: false);
        Tap("Resume", car.pauseObj, car.Resume);
        Tap("PauseHome", car.pauseObj, car.HomeButton);
        car.helper = Make("TiltHelper", car.pauseObj);
        car.goImage = Make("GoCount", active: false).AddComponent<Image>();
        car.goSprite = Art("Go", 4);
        car.continue_Obj = Make("ContinueOffer", active: false);
        car.continue_count = Label("ContinueCount", car.continue_Obj);
        car.pricetocon = Label("ContinuePrice", car.continue_Obj);
        Tap("BuyContinue", car.continue_Obj, car.buy_continue);
        Tap("NoContinue", car.continue_Obj, car.no_continue);
        Tap("VideoContinue", car.continue_Obj, car.video_continue);
        car.noADs = Make("NoAds", car.continue_Obj);
        car.lowbalaance = Make("ContinueLowBalance", car.continue_Obj).AddComponent<Animator>();
        car.Restart = Make("Results", active: false);
        car.reslutStatusTExt = new[] { Label("Best", car.Restart), Label("RunDistance", car.Restart), Label("CoinsEarned", car.Restart) };
        car.resultImage = Make("MissionMark", car.Restart).AddComponent<Image>();
        car.resultstatus = Art("MissionMark", 2);
        var resultMission = Label("ResultMission", car.Restart);
        Tap("Home", car.Restart, car.HomeButton);
        Tap("Restart", car.Restart, car.RestartGame);
        Tap("Back", car.Restart, car.Back);

        // Missions: checkpoint, coins, destroy and distance, each with its own panel.
        var checker = Make("MissionChecker").AddComponent<missionchecker>();
        checker.car = car;
        Tap("FacebookShare", car.Restart, checker.FacebookShare);
        string[] kinds = { "Checkpoint", "Coins", "Destroy", "Distance" };
        checker.missionType = car.missionObj = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var holder = Make(kinds[i] + "Mission", active: false);
            dynamic mission = i == 0 ? holder.AddComponent<CheckpointMission>() : i == 1 ? holder.AddComponent<CoinsMission>() : i == 2 ? (Component)holder.AddComponent<DestroyMission>() : holder.AddComponent<DistanceMission>();
            mission.obj = Make(kinds[i] + "Panel", active: false);
            mission.success = Make(kinds[i] + "Done", mission.obj, false);
            mission.missionText = Label(kinds[i] + "Goal", mission.obj);
            mission.progress = Label(kinds[i] + "Progress", mission.obj);
            mission.gameovermissiontext = resultMission;
            checker.missionType[i] = holder;
        }
        Make("Checkpoint", y: 0.001f, z: 995).AddComponent<CheckPointScript>();

        // The live telecast.
        var helicopter = Make("Helicopter", active: false, y: 4);
        var live = helicopter.AddComponent<LiveTelecastHelicopter>();
        live.heliANim = helicopter.AddComponent<Animator>();
        live.car = car;
        Make("Blade", helicopter).AddComponent<helicopterblade>();
        live.newsUI = Make("LiveNews", active: false);
        live.livePlate = Make("LivePlate", active: false, y: 0.01f, z: -5);
        live.livePlate.AddComponent<LiveCircle>().liveCAm = camera;
        car.livePlate = live.livePlate.transform;
        car.pressHelicopter = new[] { helicopter, live.newsUI };

        var overlay = Make("LoadingOverlay");
        var loading = overlay.AddComponent<LoadingPage>();
        loading.cir = Make("LoadingCircle", overlay).AddComponent<Image>();
        loading.perc = Label("LoadingPercent", overlay);

        // Traffic, police and pickups are copied from these templates; two scenery blocks leapfrog.
        var traffic = Make("Traffic", tag: "trafficmanager").AddComponent<TrafficGenerator>();
        traffic.car = car;
        traffic.policesiren = Sound("Siren");
        traffic.traffic1 = Vehicle<TrafficCarMovement>("Taxi", "trafficcar");
        traffic.traffic2 = Vehicle<TrafficCarMovement>("Van", "trafficcar");
        traffic.traffic3 = Vehicle<TrafficCarMovement>("Bus", "trafficcar");
        traffic.traffic4 = Vehicle<TrafficCarMovement>("Sedan", "trafficcar");
        traffic.policeCar = Vehicle<PoliceCar>("Police", "policecar");
        traffic.coins = CoinRow();
        traffic.trafficBlast = Effect("Blast", 1);
        traffic.energy = Pickup("EnergyCell", "Energy");
        traffic.monster = Pickup("MonsterPickup", "MonsterPower");
        traffic.tank = Pickup("TankPickup", "TankPower");
        traffic.bike = Pickup("BikePickup", "BikePower");
        traffic.jet = Pickup("JetPickup", "JetPower");
        var sceneryA = Scenery("SceneryA", 0);
        var sceneryB = Scenery("SceneryB", 35);
        sceneryA.obj = sceneryB.gameObject;
        sceneryB.obj = sceneryA.gameObject;
    }
}
