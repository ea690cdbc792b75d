// One short test for each job of the game, through the player's scenes and buttons.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : GameTest
{
    /// <summary>
    /// Gives the signed turn from before to after, folded into the range from -180 up to just below
    /// 180. C#'s % keeps the sign of the left side, so 540 is added to make it positive before the
    /// second %. Example: before 350, after 10 gives -340 % 360 = -340, plus 540 is 200, 200 % 360
    /// is 200, and minus 180 gives a turn of 20.
    /// </summary>
    static float Turned(float before, float after) => ((after - before) % 360 + 540) % 360 - 180;

    /// <summary>
    /// With Sound saved as 1, the splash pauses the audio listener. After 8.3 seconds of frames it
    /// shows the GameSplash sprite but has not yet loaded the menu, and 0.4 seconds later scene 1
    /// is loaded. A Theme object is still found by tag after the load, and its source plays at half
    /// volume.
    /// </summary>
    [Fact]
    public void Splash_AppliesSoundSwapsSpriteAndLoadsTheMenuKeepingTheTheme()
    {
        PlayerPrefs.SetInt("Sound", 1);
        Engine.Run(8.3f);
        Assert.True(AudioListener.pause);
        Assert.Equal("GameSplash", Obj("SplashImage").GetComponent<Image>().overrideSprite.name);
        Assert.DoesNotContain("scene 1 loaded", Printed);
        Engine.Run(0.4f);
        Assert.Contains("scene 1 loaded", Printed);
        Assert.Equal(0.5f, GameObject.FindGameObjectWithTag("Theme").GetComponent<AudioSource>().volume);
    }

    /// <summary>
    /// The first Menu() on empty prefs writes the starting save. The flags it checks show the Dodge
    /// and the monster owned but not the tank, with the first mission, a full tank and no refill
    /// countdown.
    /// </summary>
    [Fact]
    public void FirstVisit_GivesTheStartingSaveAndShowsBalances()
    {
        Menu();
        Assert.Equal("1000", Text("Coins"));
        Assert.Equal("10", Text("Diamonds"));
        Assert.Equal(1f, Obj("Petrol").GetComponent<Slider>().value);
        Assert.Equal("FULL", Text("PetrolTime"));
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, new[] { "DodgePurchased", "monster", "tank", "MissionCount", "VR" }.Select(Int));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("DodgeAcc"));
        Assert.Equal("Pass 1 checkpoints", Text("MissionText"));
    }

    /// <summary>
    /// Previous from the Dodge wraps to the Bugatti, which is not bought, so Buy is shown and Play
    /// is disabled; Next wraps back to the Dodge.
    /// </summary>
    [Fact]
    public void Showcase_WrapsOverFiveCarsAndTurnsWithADrag()
    {
        Menu();
        Tap("Previous");
        Assert.Equal("BUGATTI", Text("CarName"));
        Assert.True(Shown("Bugatti") && !Shown("Dodge") && Shown("Buy"));
        Assert.Equal("25000", Text("Price"));
        Assert.False(Obj("Play").GetComponent<Button>().interactable);
        Tap("Next");
        Assert.Equal("DODGE", Text("CarName"));
        Assert.False(Shown("Buy"));
        Assert.Equal(new[] { 0.2f, 0.1f, 0.2f, 0.2f }, new[] { "Acc", "Speed", "Resist", "Turbo" }.Select(s => Obj(s).GetComponent<Slider>().value));
        var dodge = Obj("Dodge").transform;
        Engine.Frame();
        float before = dodge.rotation.eulerAngles.y;
        Player.Execute("drag 30");
        // A drag of 30 turns the showcased car by -5 degrees. The turn is measured through Turned
        // so that crossing 0/360 reads as -5 and not 355.
        Assert.Equal(-5f, Turned(before, dodge.rotation.eulerAngles.y), 2);
    }

    /// <summary>
    /// The Dodge's first acceleration step costs 950 of the 1000 starting coins, leaving 50. It
    /// raises DodgeAcc from 0.2 to 0.3 and quotes 1130 for the next step.
    /// </summary>
    [Fact]
    public void Upgrade_ChargesThePriceTableAndRaisesTheStat()
    {
        Menu();
        Assert.Equal("950", Text("AccPrice"));
        Tap("UpgradeAcc");
        Assert.Equal(50, Int("coins"));
        Assert.Equal("50", Text("Coins"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("DodgeAcc"), 3);
        Assert.Equal("1130", Text("AccPrice"));
        // With only 50 coins the second step is refused: coins stay at 50 and the low-balance
        // animation plays instead.
        Tap("UpgradeAcc");
        Assert.Equal(50, Int("coins"));
        Assert.Equal("lowbalancemenu", Obj("LowBalance").GetComponent<Animator>().state);
    }

    /// <summary>
    /// Coins are raised after the first menu visit has written the starting save. The Mustang costs
    /// 3000, which leaves 2000 and unlocks Play and the upgrades.
    /// </summary>
    [Fact]
    public void BuyCar_ChargesItsPriceAndUnlocksIt()
    {
        Menu();
        PlayerPrefs.SetInt("coins", 5000);
        Tap("Next");
        Assert.Equal("3000", Text("Price"));
        Tap("Buy");
        Assert.Equal(1, Int("MustangPurchased"));
        Assert.Equal(2000, Int("coins"));
        Assert.False(Shown("Buy"));
        Assert.True(Obj("Play").GetComponent<Button>().interactable && Obj("UpgradeAcc").GetComponent<Button>().interactable);
    }

    /// <summary>
    /// In power mode the Play button reads BACK and the power stats replace the car stats. From
    /// 6000 coins, a 750 duration upgrade leaves 5250 and sets powercar1 to 0.2. Previous wraps to
    /// the Juggernaut, and two taps of Next reach the Blood Warrior, whose 5000 price leaves 250
    /// and sets tank.
    /// </summary>
    [Fact]
    public void PowerVehicles_ShowcaseUpgradeBuyAndBack()
    {
        Menu();
        PlayerPrefs.SetInt("coins", 6000);
        Tap("Power");
        Assert.Equal("BACK", Text("PlayLabel"));
        Assert.True(Shown("Monster") && Shown("PowerStats") && !Shown("Stats"));
        Assert.Equal("INDIAN MONSTER", Text("PowerCarName"));
        Assert.Equal("750", Text("DurationPrice"));
        Tap("UpgradeDuration");
        Assert.Equal(5250, Int("coins"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("powercar1"), 3);
        Tap("PreviousPower");
        Assert.Equal("JUGGERNAUT", Text("PowerCarName"));
        Tap("NextPower");
        Tap("NextPower");
        Assert.Equal("BLOOD WARRIOR", Text("PowerCarName"));
        Assert.Equal("5000", Text("Price"));
        Tap("Buy");
        Assert.Equal(1, Int("tank"));
        Assert.Equal(250, Int("coins"));
        // In power mode BACK returns to the Dodge showcase without opening the loading page.
        Tap("Play");
        Assert.Equal("PLAY", Text("PlayLabel"));
        Assert.True(Shown("Dodge") && !Shown("Tank") && !Shown("PowerStats") && !Shown("Loading"));
    }

    /// <summary>
    /// A Sound value of 1 means muted: the listener is paused and the icon shows Sound2. A second
    /// tap clears both and shows Sound1.
    /// </summary>
    [Fact]
    public void Sound_TogglesSavesAndSwapsTheSprite()
    {
        Menu();
        Tap("Sound");
        Assert.Equal(1, Int("Sound"));
        Assert.True(AudioListener.pause);
        Assert.Equal("Sound2", Obj("Sound").GetComponent<Image>().overrideSprite.name);
        Tap("Sound");
        Assert.Equal(0, Int("Sound"));
        Assert.False(AudioListener.pause);
        Assert.Equal("Sound1", Obj("Sound").GetComponent<Image>().overrideSprite.name);
    }

    /// <summary>
    /// A run costs 0.2 of the tank and sets the refill time 180 seconds ahead on the wall clock.
    /// The range 178 to 180 allows for seconds that pass between the tap and the reading of Now.
    /// The car chosen with Next is saved as cars 1 and is the one shown in the run scene.
    /// </summary>
    [Fact]
    public void Play_SpendsPetrolStartsTheRefillAndLoadsTheRunWithTheChosenCar()
    {
        Menu();
        PlayerPrefs.SetInt("MustangPurchased", 1);
        Tap("Next");
        Tap("Play");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("petrol"), 3);
        Assert.Equal(0, Int("Petrolstatus"));
        Assert.InRange(Int("PetrolTime") - Now, 178, 180);
        Assert.True(Shown("Loading"));
        Engine.Run(1.2f);
        Assert.Contains("scene 2 loaded", Printed);
        Assert.Equal(1, Int("cars"));
        Engine.Frame();
        Assert.True(Shown("Mustang") && !Shown("Dodge"));
    }

    /// <summary>
    /// Timers are saved as absolute seconds on the Now scale. With 400 seconds left the display
    /// reads 6:40, or 6:39 if a second ticks. 3725 seconds is 1 hour, 2 minutes and 5 seconds,
    /// shown as 01:2:5, or 01:2:4 after a tick.
    /// </summary>
    [Fact]
    public void Timers_CountDownOnTheWallClockAndEndFullAndWin()
    {
        PlayerPrefs.SetInt("PetrolTime", Now + 400);
        PlayerPrefs.SetInt("SpinTime", Now + 3725);
        Menu();
        Assert.Equal(0.4f, Obj("Petrol").GetComponent<Slider>().value, 3);
        Assert.Matches("^6:(39|40)$", Text("PetrolTime"));
        Assert.Matches("^01:2:[45]$", Text("SpinTime"));
        // Once both times lie in the past, the next menu visit reads the tank as FULL, fills the
        // petrol and grants a spin.
        PlayerPrefs.SetInt("PetrolTime", Now - 1);
        PlayerPrefs.SetInt("SpinTime", Now - 1);
        Menu();
        Assert.Equal("FULL", Text("PetrolTime"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("petrol"));
        Assert.Equal("WIN", Text("SpinTime"));
        Assert.Equal(1, Int("spin"));
    }

    /// <summary>
    /// A spin uses up the one free spin and locks the Spin button until the wheel has stopped,
    /// which happens within 10 seconds. The free-spin timer is then 14400 seconds, four hours,
    /// ahead, and the coins shown match the saved coins.
    /// </summary>
    [Fact]
    public void Spinner_SpinsPaysAndStartsTheFreeSpinTimerAndSellsSpins()
    {
        Menu();
        Tap("Spinner");
        Assert.True(Shown("SpinnerPanel"));
        Assert.Equal("BACK", Text("PlayLabel"));
        Engine.Frame();
        Assert.Equal("1", Text("SpinsLeft"));
        Tap("Spin");
        Assert.Equal(0, Int("spin"));
        Assert.False(Obj("Spin").GetComponent<Button>().interactable);
        Engine.Run(10);
        Assert.True(Obj("Spin").GetComponent<Button>().interactable && Obj("Play").GetComponent<Button>().interactable);
        Assert.NotEqual(0f, Obj("Wheel").transform.rotation.eulerAngles.z);
        Assert.InRange(Int("SpinTime") - Now, 14398, 14400);
        Assert.Equal(0, Int("Spinstatus"));
        Assert.Equal(Int("coins").ToString(), Text("Coins"));
        int diamonds = Int("diamond"), spins = Int("spin");
        // Three more spins cost 2 diamonds.
        Tap("BuySpins");
        Assert.Equal(diamonds - 2, Int("diamond"));
        Assert.Equal((spins + 3).ToString(), Text("SpinsLeft"));
    }

    /// <summary>
    /// A full tank costs 3 diamonds, taking 10 down to 7. ShopBack hides the shop panel, the open
    /// sub-shop and the back button itself.
    /// </summary>
    [Fact]
    public void Shop_OpensItsPanelsAndTrades()
    {
        Menu();
        Tap("BuyPetrol");
        Assert.True(Shown("ShopPanel") && Shown("PetrolShop") && Shown("ShopBack"));
        PlayerPrefs.SetFloat("petrol", 0.4f);
        Tap("FullTank");
        Assert.Equal(1f, PlayerPrefs.GetFloat("petrol"));
        Assert.Equal("7", Text("Diamonds"));
        Tap("ShopBack");
        Assert.False(Shown("ShopPanel") || Shown("PetrolShop") || Shown("ShopBack"));
        PlayerPrefs.SetInt("diamond", 100);
        // Coin1 turns the 100 diamonds into 50000 coins, so 1000 becomes 51000. Diamond3 then
        // turns 35000 coins into 250 diamonds, so 51000 becomes 16000.
        Tap("BuyCoins");
        Tap("Coin1");
        Assert.Equal(51000, Int("coins"));
        Assert.Equal("0", Text("Diamonds"));
        Tap("ShopBack");
        Tap("BuyDiamonds");
        Tap("Diamond3");
        Assert.Equal("16000", Text("Coins"));
        Assert.Equal(250, Int("diamond"));
    }

    /// <summary>
    /// Mission 1 needs 3500 XP. With MissionCount saved as 2 and NewMission as 1, the next visit
    /// shows mission 2 and level 1 with 7000 XP needed. It also shows the level-up popup with Gift1
    /// and a tick on the first mark, and uses up the NewMission flag.
    /// </summary>
    [Fact]
    public void MissionsPanel_RewardsAFinishedMissionLevelsUpAndScrolls()
    {
        Menu();
        Assert.Equal("0/3500", Text("Xp"));
        PlayerPrefs.SetInt("MissionCount", 2);
        PlayerPrefs.SetInt("NewMission", 1);
        Menu();
        Assert.Equal("Earn 7 coins", Text("MissionText"));
        Assert.Equal("1", Text("Level"));
        Assert.Equal("0/7000", Text("Xp"));
        Assert.True(Shown("LevelUp"));
        Assert.Equal("Gift1", Obj("LevelUpGift").GetComponent<Image>().overrideSprite.name);
        Assert.Equal("Tick", Obj("LevelMark1").GetComponent<Image>().overrideSprite.name);
        Assert.Equal(0, Int("NewMission"));
        Tap("LevelUpOk");
        Tap("PlayerLevel");
        Assert.True(Shown("LevelPanel") && Shown("LevelBack") && !Shown("LevelUp"));
        Tap("LevelBack");
        Assert.False(Shown("LevelPanel"));
        // Each scroll tap moves the mission scrollbar by 0.2, starting from 0.
        Tap("ScrollUp");
        Assert.Equal(0.2f, Obj("MissionScroll").GetComponent<Scrollbar>().value, 3);
        Tap("ScrollDown");
        Assert.Equal(0f, Obj("MissionScroll").GetComponent<Scrollbar>().value, 3);
    }

    /// <summary>
    /// Skip takes 3 of the 10 diamonds and moves from mission 1 to mission 2, whose text the panel
    /// shows at once.
    /// </summary>
    [Fact]
    public void Skip_CostsThreeDiamondsForTheNextMission()
    {
        Menu();
        Tap("Skip");
        Assert.Equal(7, Int("diamond"));
        Assert.Equal("7", Text("Diamonds"));
        Assert.Equal(2, Int("MissionCount"));
        Assert.Equal("Earn 7 coins", Text("MissionText"));
    }

    [Fact]
    public void Share_StartsTheSendIntent()
    {
        Menu();
        Tap("Share");
        Assert.Contains(Printed, l => l.StartsWith("activity started: action android.intent.action.SEND, type text/plain, android.intent.extra.SUBJECT=RUN, android.intent.extra.TEXT=Hey!"));
    }

    /// <summary>
    /// AutoClick presses Play only on the following frame, so the loading page is still hidden
    /// right after the tap.
    /// </summary>
    [Fact]
    public void AutoClickTapsPlayOnTheNextFrameAndQuitEnds()
    {
        Menu();
        Tap("AutoClick");
        Assert.False(Shown("Loading"));
        Engine.Frame();
        Assert.True(Shown("Loading"));
        Tap("Quit");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// The three pre-run buys cost 500 coins and one diamond in total, and every offer button after
    /// the first is locked. Tap to start then begins the run with turbo and the power car on, shows
    /// the Monster in place of the Dodge and marks the tutorial as seen.
    /// </summary>
    [Fact]
    public void BeforeTheStart_BuysAndTapToStartShowsTheTutorial()
    {
        var car = Run();
        Tap("BuyPower");
        Tap("BuyBoost");
        Tap("BuyDouble");
        Assert.DoesNotContain(car.firstbuybutton.Skip(1), b => b.interactable);
        Assert.Equal((500, 9), (Int("coins"), Int("diamond")));
        Tap("TapToStart");
        Assert.True(car.startRun && car.turboOn && car.powerCarOn);
        Assert.True(Shown("Tutorial") && Shown("Monster") && !Shown("Dodge") && !Shown("StartOffers") && !Shown("TapToStart"));
        Assert.Equal(1, Int("Tutorial"));
    }

    /// <summary>
    /// With a tilt of 0.5 for one second, the car slides 2.7 sideways while its speed moves 4 units
    /// toward the final -17. Engine pitch follows the speed ratio minus 0.2, and the run clock
    /// reads 24 after that second.
    /// </summary>
    [Fact]
    public void Driving_EasesToSpeedSteersByTiltCountsMetresAndTimeAndPassesCheckpoints()
    {
        var car = Drive();
        Player.Execute("tilt 0.5");
        float speed = car.currentSpeed;
        Engine.Run(1);
        Assert.Equal(2.7f, car.transform.position.x, 3);
        Assert.Equal(-17f, car.finalSpeed);
        Assert.Equal(speed - 4, car.currentSpeed, 2);
        Assert.Equal(car.currentSpeed / car.finalSpeed - 0.2f, car.GetComponent<AudioSource>().pitch, 1);
        Assert.True(car.dist > 0);
        Assert.Equal(car.dist.ToString("F0") + " meters", Text("Distance"));
        Assert.Equal("24\"", Text("Time"));
        float time = car.timeGO;
        // Setting dist just past 1000 passes the first checkpoint on the next frame, which adds 20
        // seconds to the clock and plays the checkpoint animation.
        car.dist = 1000.5f;
        Engine.Frame();
        Assert.Equal(1, car.missioncheckpointCount);
        Assert.Equal(time + 20, car.timeGO, 1);
        Assert.Equal("checkpointanim", Obj("CheckpointInfo").GetComponent<Animator>().state);
    }

    /// <summary>
    /// Six seconds of driving move the first scenery block ahead of the origin and put traffic on
    /// the road. Setting a traffic car's pos to 3 takes it off the road: on the next frame it is
    /// disabled, a blast appears, and the coins and kills both rise.
    /// </summary>
    [Fact]
    public void RoadAndTraffic_SceneryLeapsSendsTrafficAndACarOffTheRoadPaysACoin()
    {
        var car = Drive();
        Engine.Run(6);
        Assert.True(Obj("SceneryA").transform.position.z > 0);
        var traffic = new[] { "Taxi", "Van", "Bus", "Sedan" }.SelectMany(Copies).Where(t => t.activeSelf).Select(t => t.GetComponent<TrafficCarMovement>()).ToList();
        Assert.NotEmpty(traffic);
        int coins = car.coinCount, kills = car.missionkill;
        traffic[0].pos = 3;
        Engine.Frame();
        Assert.False(traffic[0].gameObject.activeSelf);
        Assert.True(car.coinCount > coins && car.missionkill > kills);
        Assert.Contains(Copies("Blast"), b => b.activeSelf);
        var generator = Find<TrafficGenerator>();
        // Forty GenerateTraffic calls are enough to send police, every active one with z from -14
        // to -8, and a Monster pickup. The tank, bike and jet pickups stay out, which matches the
        // starting save, where the monster flag is 1 and tank is 0.
        for (int i = 0; i < 40; i++)
            generator.GenerateTraffic();
        var police = Copies("Police").Where(p => p.activeSelf).ToList();
        Assert.NotEmpty(police);
        Assert.All(police, p => Assert.InRange(p.transform.position.z, -14, -8));
        Assert.Contains(Copies("MonsterPickup"), p => p.activeSelf);
        Assert.DoesNotContain(new[] { "TankPickup", "BikePickup", "JetPickup" }.SelectMany(Copies), p => p.activeSelf);
    }

    /// <summary>
    /// The 100000 coins set on the menu cover any continue that Chase buys when the time runs out.
    /// A coin row counts as taken when it is active and all five of its coins are hidden.
    /// </summary>
    [Fact]
    public void Pickups_CoinsEnergyTurboAndAPowerVehicle()
    {
        var car = Run(() => PlayerPrefs.SetInt("coins", 100000));
        Tap("TapToStart");
        var row = Copies("CoinRow").First();
        Chase(car, "CoinRow", () => row.activeSelf && Enumerable.Range(0, 5).All(i => !row.transform.GetChild(i).gameObject.activeSelf));
        Assert.True(car.coinCount >= 5);
        Assert.Equal("" + car.coinCount, Text("RunCoins"));
        Chase(car, "EnergyCell", () => car.turboOn);
        Assert.Equal("DESTROY ALL", Text("EnergyInfo"));
        // The Monster pickup swaps the Dodge for the Monster. The Monster lasts between 8.9 and
        // 9.1 seconds after the frame in which it was taken.
        Chase(car, "MonsterPickup", () => car.powerCarOn);
        Assert.True(car.missionmonsteron);
        Assert.True(Shown("Monster"));
        Assert.False(Shown("Dodge"));
        Engine.Run(8.9f);
        Assert.True(Shown("Monster"));
        Engine.Run(0.2f);
        Assert.False(Shown("Monster"));
    }

    /// <summary>
    /// Kills are added one at a time until the live telecast starts. In its first second it adds at
    /// least 3 coins. By 17.5 seconds the helicopter, news and plate are gone.
    /// </summary>
    [Fact]
    public void LiveTelecast_ComesAfterKillsDripsCoinsOnThePlateAndLeaves()
    {
        var car = Drive();
        while (!car.liveOn)
            car.SetMissionKill();
        int kills = car.missionkill, next = car.liveTelecast;
        Assert.True(Shown("Helicopter") && Shown("LiveNews") && Shown("LivePlate"));
        Assert.Equal("helicome", Obj("Helicopter").GetComponent<Animator>().state);
        int coins = car.coinCount;
        Engine.Run(1);
        Assert.True(car.coinCount >= coins + 3);
        Engine.Run(16.5f);
        Assert.False(Shown("Helicopter") || Shown("LiveNews") || Shown("LivePlate") || car.liveOn);
        // The next telecast threshold is the current kills plus the old threshold plus 5.
        Assert.Equal(car.missionkill + next + 5, car.liveTelecast);
        Assert.True(car.missionkill >= kills);
    }

    /// <summary>
    /// Mission 2 is to earn 7 coins, and its panel is shown before the start. SetCoinText is where
    /// the goal is checked: at 6 coins MissionCount stays 2, and at 7 it becomes 3.
    /// </summary>
    [Fact]
    public void MissionInTheRun_CountsToItsTargetAndIsDone()
    {
        var car = Run(() => PlayerPrefs.SetInt("MissionCount", 2));
        Assert.True(Shown("CoinsPanel") && !Shown("CheckpointPanel"));
        Assert.Equal("Earn 7 coins", Text("CoinsGoal"));
        Assert.Equal("0/7", Text("CoinsProgress"));
        Tap("TapToStart");
        Engine.Frame();
        car.coinCount = 6;
        car.SetCoinText();
        Assert.Equal(2, Int("MissionCount"));
        car.coinCount = 7;
        car.SetCoinText();
        Assert.Equal("7/7", Text("CoinsProgress"));
        Assert.Equal(3, Int("MissionCount"));
        // NewMission is the flag that makes the next menu visit show the level-up popup. The done
        // panel leaves within 1.1 seconds.
        Assert.Equal(1, Int("NewMission"));
        Assert.True(Shown("CoinsDone"));
        Engine.Run(1.1f);
        Assert.False(Shown("CoinsPanel") || Shown("CoinsMission"));
    }

    /// <summary>
    /// Setting timeGO to 0.01 runs the clock out. Within 3 seconds the continue offer appears at a
    /// price of 300 and the run stops, and after 6.5 more seconds without a purchase the results
    /// replace it.
    /// </summary>
    [Fact]
    public void RunEnd_OffersAContinueThenShowsAndSavesTheResults()
    {
        var car = Run();
        Tap("BuyDouble");
        Tap("TapToStart");
        Engine.Run(2);
        car.timeGO = 0.01f;
        Engine.Run(3);
        Assert.True(Shown("ContinueOffer"));
        Assert.Equal("300", Text("ContinuePrice"));
        Assert.False(car.startRun);
        Engine.Run(6.5f);
        Assert.False(Shown("ContinueOffer"));
        Assert.True(Shown("Results"));
        int coins = car.coinCount;
        Assert.Equal(car.missionDistance.ToString(), Text("RunDistance"));
        Assert.Equal(car.missionDistance.ToString(), Text("Best"));
        // With the double bought, the line shows half the coins times 2. The save adds the full
        // doubled count to the 1000 starting coins and records the run's distance and kills.
        Assert.Equal(coins / 2 + " x 2=" + coins + " + 0", Text("CoinsEarned"));
        Assert.Equal(1000 + coins, Int("coins"));
        Assert.Equal(car.missionDistance, Int("Distance"));
        Assert.Equal(car.missionkill, Int("Destroyer"));
        Assert.Equal("MissionMark2", Obj("MissionMark").GetComponent<Image>().overrideSprite.name);
        Tap("Restart");
        Engine.Frame();
        // The menu load line is searched for only after the run scene's load line, so the earlier
        // scene 1 load does not count.
        Assert.Contains("scene 1 loaded", Printed.Skip(Printed.IndexOf("scene 2 loaded")));
    }

    /// <summary>
    /// The ad link prints a store page address, and Pause freezes the distance for a second. After
    /// Resume a countdown keeps timeScale at 0 for about 3 seconds and then restores 1, so it
    /// advances while the Time stub's deltaTime is 0.
    /// </summary>
    [Fact]
    public void PauseResumeBackgroundTiltHomeAndTheAdLink()
    {
        var car = Drive();
        Engine.Run(1);
        Tap("AdLink");
        Assert.Contains(Printed, l => l.StartsWith("opened https://play.google.com/store/apps/details?id="));
        Tap("Pause");
        float dist = car.dist;
        Engine.Run(1);
        Assert.Equal(dist, car.dist);
        Tap("Resume");
        Assert.True(Shown("GoCount") && !Shown("PausePanel"));
        Engine.Run(2.9f);
        Assert.Equal(0f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(1);
        // While the game is paused, tilting and going to the background keep the pause panel up
        // with time stopped. A tilt of -0.6 then leads back to the menu, and the next frame sets
        // timeScale back to 1.
        Tap("Pause");
        Player.Execute("tilt 0.6");
        Engine.Run(2);
        Player.Execute("tilt 0");
        Engine.Run(2.5f);
        Player.Execute("background");
        Assert.True(Shown("PausePanel"));
        Engine.Run(1);
        Assert.Equal(0f, Time.timeScale);
        Player.Execute("tilt -0.6");
        Assert.Contains("scene 1 loaded", Printed.Skip(Printed.IndexOf("scene 2 loaded")));
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// The loading overlay counts up to 100% and hides within 5 seconds, and the checkpoint marker
    /// sits at z 995 minus dist.
    /// </summary>
    [Fact]
    public void LoadingOverlayCheckpointMarkerCameraAndTurningParts()
    {
        var car = Drive();
        Assert.True(Shown("LoadingOverlay"));
        Engine.Run(5);
        Assert.Equal("100%", Text("LoadingPercent"));
        Assert.False(Shown("LoadingOverlay"));
        Engine.Frame();
        Assert.Equal(995 - car.dist, Obj("Checkpoint").transform.position.z, 0);
        var camera = Obj("Camera").transform;
        Vector3 toCar = (car.transform.position - camera.position).normalized, look = camera.forward;
        // The camera faces the car: the dot product of the unit vector toward the car and
        // camera.forward is 1 to 3 places.
        Assert.Equal(1f, toCar.x * look.x + toCar.y * look.y + toCar.z * look.z, 3);
        // LiveTelecast is called and a coin row is enabled before the check. The x plus y
        // quaternion change of each part between two frames must be nonzero, which shows that the
        // wheels, the Blade and the coin all turn.
        car.LiveTelecast();
        var row = Copies("CoinRow").First();
        row.SetActive(true);
        var parts = new[] { Obj("DodgeWheels").transform, Obj("Blade").transform, row.transform.GetChild(0) };
        Engine.Frame();
        var before = parts.Select(p => p.rotation).ToArray();
        Engine.Frame();
        Assert.All(parts.Select((p, i) => p.rotation.x - before[i].x + p.rotation.y - before[i].y), d => Assert.NotEqual(0f, d));
    }

    /// <summary>
    /// GameManager is built by hand from new objects, and after one frame timeScale is 0. PlayGame
    /// restores timeScale to 1 and lays road.pieces copies of the piece. The farthest copy sits at
    /// length times pieces minus 1, for example 45 for 10 pieces of length 5.
    /// </summary>
    [Fact]
    public void GameManager_PlayGameLaysTheRoadGoStartsTheRunAndPanelsComeIn()
    {
        var car = Run();
        var road = new GameObject("Road").AddComponent<RoadsGenerator>();
        road.roadPiece = Engine.Prefab(new GameObject("RoadPiece"));
        var complete = new GameObject("LevelComplete");
        complete.AddComponent<ButtonAnime>().position = new Vector3(0, 1, 0);
        complete.SetActive(false);
        var over = new GameObject("GameOver");
        over.AddComponent<ButtonAnime>();
        over.SetActive(false);
        var ready = new GameObject("ReadyGo");
        new GameObject("Go").transform.SetParent(ready.transform);
        ready.SetActive(false);
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.road = road;
        manager.levelComplete = complete;
        manager.gameOver = over;
        manager.readyGo = ready;
        manager.carMovement = car;
        Engine.Frame();
        Assert.Equal(0f, Time.timeScale);
        manager.PlayGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(road.pieces, Copies("RoadPiece").Count());
        Assert.Equal(road.length * (road.pieces - 1), Copies("RoadPiece").Max(p => p.transform.position.z));
        // Go shows ReadyGo with Go hidden. After 1.1 seconds it starts the run and shows Go, and a
        // second later it hides ReadyGo.
        manager.StartCoroutine(manager.Go());
        Assert.True(ready.activeSelf && !ready.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(1.1f);
        Assert.True(car.startRun && ready.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(1);
        Assert.False(ready.activeSelf);
        float petrol = PlayerPrefs.GetFloat("petrol");
        // Completed costs 0.05 petrol and shows LevelComplete at its ButtonAnime position. With
        // isLoaded set, disabling and enabling the manager costs another 0.05.
        manager.Completed();
        Assert.Equal(petrol - 0.05f, PlayerPrefs.GetFloat("petrol"), 4);
        Assert.True(complete.activeSelf);
        Assert.Equal(1f, complete.transform.position.y);
        manager.GameOver();
        Assert.True(over.activeSelf);
        manager.isLoaded = true;
        manager.gameObject.SetActive(false);
        manager.gameObject.SetActive(true);
        Assert.Equal(petrol - 0.1f, PlayerPrefs.GetFloat("petrol"), 4);
    }
}
