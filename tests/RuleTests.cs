// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the game's rules through its screens and saved preferences. Each fact writes PlayerPrefs
/// keys, opens the menu or a run through the GameTest helpers, then drives taps, input commands and
/// engine frames. It asserts on saved values, shown objects and text. State passes between steps
/// only through PlayerPrefs and the live scene, so each case writes the keys it depends on before
/// calling Menu() or starting a run, and reads results only after a frame or tap has let the game
/// react. Table-driven facts loop over tuples of inputs and expected outcomes, so one method covers
/// several branches.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void UpgradePrices_FollowTheLevelTableAndAMaxedStatHidesItsButton()
    {
        Menu();
        // Expected price text for each upgrade level, indexed by level; the loop below indexes it
        // directly.
        string[] table = { "520", "750", "950", "1130", "1350", "1570", "1720", "2100", "2490", "2780" };
        foreach (int level in new[] { 0, 1, 2, 3, 4, 6, 7, 8, 9 })
        {
            // The level is saved as a tenth, so level 3 is written as 0.3 and must show table[3],
            // "1130".
            PlayerPrefs.SetFloat("DodgeSpeed", level / 10f);
            // Moving to the next car and back makes the menu show the price again after the pref
            // was changed underneath it.
            Tap("Next");
            Tap("Previous");
            Assert.Equal(table[level], Text("SpeedPrice"));
        }
        // Enough coins that none of the four purchases can be refused for balance.
        PlayerPrefs.SetInt("coins", 100000);
        for (int i = 0; i < 4; i++)
            Tap("UpgradeAcc");
        // The four charges match table entries 2 to 5 (950 + 1130 + 1350 + 1570 = 5000), so
        // acceleration starts at level 2 and coins end at 95000.
        Assert.Equal(100000 - 950 - 1130 - 1350 - 1570, Int("coins"));
        // After those four buys the acceleration button is gone while the turbo button still
        // shows, so hiding follows each stat on its own.
        Assert.False(Shown("UpgradeAcc"));
        Assert.True(Shown("UpgradeTurbo"));
    }

    [Fact]
    public void Spinner_TheWheelsFinalAnglePicksThePrize()
    {
        Menu();
        Tap("Spinner");
        Engine.Frame();
        var wheel = Find<Spinner>();
        // The private field "value" is set through reflection on each spin so the wheel stops at
        // once on the angle written just after.
        var speed = typeof(Spinner).GetField("value", BindingFlags.Instance | BindingFlags.NonPublic);
        // Final wheel angle in degrees, the PlayerPrefs key it pays into and the amount added; 10
        // and 350 both pay 200 coins, and 300 pays nothing.
        var prizes = new (float angle, string key, float gain)[]
        {
            (10, "coins", 200), (350, "coins", 200), (45, "petrol", 0.4f), (90, "coins", 400), (135, "spin", 1),
            (180, "coins", 1000), (225, "diamond", 1), (270, "coins", 2000), (300, "coins", 0),
        };
        foreach (var (angle, key, gain) in prizes)
        {
            // Each spin needs a spin in stock, and petrol is reset to 0.6 so a 0.4 prize lands
            // exactly on 1.
            PlayerPrefs.SetInt("spin", 1);
            PlayerPrefs.SetFloat("petrol", 0.6f);
            // For a spin prize the tap spends one spin first, so with 1 in stock the baseline is 0
            // and the win brings it back to 1.
            float before = key == "petrol" ? PlayerPrefs.GetFloat(key) : Int(key) - (key == "spin" ? 1 : 0);
            Tap("Spin");
            speed.SetValue(wheel, 0.001f);
            wheel.transform.localRotation = Quaternion.Euler(0, 0, angle);
            Engine.Frame();
            // Compared to three decimal places, since petrol is a float.
            Assert.Equal(before + gain, key == "petrol" ? PlayerPrefs.GetFloat(key) : Int(key), 3);
        }
        // The last petrol prize filled the tank, so the timer text reads FULL.
        Assert.Equal("FULL", Text("PetrolTime"));
        // A 0.4 win on 0.8 would pass 1, and the assert below expects it held at 1.
        PlayerPrefs.SetFloat("petrol", 0.8f);
        PlayerPrefs.SetInt("spin", 1);
        Tap("Spin");
        speed.SetValue(wheel, 0.001f);
        wheel.transform.localRotation = Quaternion.Euler(0, 0, 45);
        Engine.Frame();
        Assert.Equal(1f, PlayerPrefs.GetFloat("petrol"), 3);
    }

    [Fact]
    public void PetrolRefillsAFifthPer180SecondsLeftAndTheSpinTimerRunsOnlyWhileStopped()
    {
        // Seconds left on the petrol timer and the slider value expected; each started 180 seconds
        // takes off a fifth, so 200 left means two fifths gone (0.6) and 1000 left stays at 0.
        var steps = new (int left, float petrol)[] { (100, 0.8f), (200, 0.6f), (400, 0.4f), (600, 0.2f), (800, 0), (1000, 0) };
        foreach (var (left, petrol) in steps)
        {
            PlayerPrefs.SetInt("PetrolTime", Now + left);
            // Status 0 marks the tank as still refilling, so Menu() reads the timer instead of
            // treating it as full.
            PlayerPrefs.SetInt("Petrolstatus", 0);
            Menu();
            Assert.Equal(petrol, Obj("Petrol").GetComponent<Slider>().value, 3);
            Assert.NotEqual("FULL", Text("PetrolTime"));
        }
        // Once the timer has run out, the tank shows FULL and the status flips to 1.
        PlayerPrefs.SetInt("PetrolTime", Now);
        Menu();
        Assert.Equal("FULL", Text("PetrolTime"));
        Assert.Equal(1, Int("Petrolstatus"));
        PlayerPrefs.SetInt("PetrolTime", Now - 60);
        Menu();
        Assert.Equal(1f, Obj("Petrol").GetComponent<Slider>().value);
        // A spin timer already past while Spinstatus is 1 grants nothing and shows empty text.
        PlayerPrefs.SetInt("SpinTime", Now - 10);
        PlayerPrefs.SetInt("Spinstatus", 1);
        PlayerPrefs.SetInt("spin", 0);
        Menu();
        Assert.Equal(0, Int("spin"));
        Assert.Equal("", Text("SpinTime"));
        // With Spinstatus 0 the same past timer grants one spin after a frame and sets the status
        // back to 1.
        PlayerPrefs.SetInt("Spinstatus", 0);
        Menu();
        Engine.Frame();
        Assert.Equal(1, Int("spin"));
        Assert.Equal(1, Int("Spinstatus"));
    }

    [Fact]
    public void MissionRewards_LevelUpOnlyAtTheExactCapDiamondsOn6_11_16AndEveryFifthIsSpecial()
    {
        Menu();
        // Start level, XP and finished mission, then the level, XP and diamonds expected; 3500 XP
        // at level 1 reaches level 2 with XP reset, while 3500 at level 2 only grows to 7000.
        var cases = new (int level, int xp, int mission, int newLevel, int newXp, int diamonds)[]
        {
            (1, 3500, 6, 2, 0, 1), (1, 0, 2, 1, 3500, 0), (0, 0, 11, 1, 0, 1), (2, 3500, 16, 2, 7000, 1), (0, 0, 3, 1, 0, 0),
        };
        foreach (var (level, xp, mission, newLevel, newXp, diamonds) in cases)
        {
            PlayerPrefs.SetInt("Level", level);
            PlayerPrefs.SetInt("CurrentXp", xp);
            PlayerPrefs.SetInt("MissionCount", mission);
            // NewMission 1 makes the next Menu() pay the reward for MissionCount.
            PlayerPrefs.SetInt("NewMission", 1);
            // Diamonds start at 10 each time, so the check reads only this case's gain.
            PlayerPrefs.SetInt("diamond", 10);
            Menu();
            Assert.Equal(newLevel, Int("Level"));
            Assert.Equal(newXp, Int("CurrentXp"));
            Assert.Equal(10 + diamonds, Int("diamond"));
            // The level-up panel must show exactly when the level rose.
            Assert.Equal(newLevel > level, Shown("LevelUp"));
            Assert.False(Shown("Special"));
        }
        // Mission 10 is checked apart because it is the one that opens the Special panel.
        PlayerPrefs.SetInt("MissionCount", 10);
        Menu();
        Assert.True(Shown("Special"));
        Assert.Equal("showmissionnormal", Obj("Missions").GetComponent<Animator>().state);
    }

    [Fact]
    public void MissionNumbers_PickTheRunsGoalAsTheMenuShowsItAndOutsideTheListNothing()
    {
        // Exactly one of these holders should be visible in a run for a listed mission.
        string[] holders = { "CheckpointMission", "CoinsMission", "DestroyMission", "DistanceMission" };
        // Mission number, the holder expected in the run and the goal prefix whose text must match
        // the menu's mission text.
        var cases = new (int number, string holder, string goal)[]
        {
            (1, "CheckpointMission", "Checkpoint"), (2, "CoinsMission", "Coins"), (3, "DestroyMission", "Destroy"), (4, "DistanceMission", "Distance"),
            (165, "DestroyMission", "Destroy"), (166, "DistanceMission", "Distance"), (167, "DestroyMission", "Destroy"), (209, "CheckpointMission", "Checkpoint"),
        };
        foreach (var (number, holder, goal) in cases)
        {
            PlayerPrefs.SetInt("MissionCount", number);
            Menu();
            string shown = Text("MissionText");
            // Scene 2 is the run, where the mission holder is chosen at start.
            Engine.LoadScene(2);
            Engine.Frame();
            Assert.Equal(new[] { holder }, holders.Where(Shown));
            // Compared case-insensitively, since the menu and run may print the goal in different
            // case.
            Assert.Equal(shown.ToLowerInvariant(), Text(goal + "Goal").ToLowerInvariant());
        }
        // Numbers outside 1 to 209 must leave every holder hidden.
        foreach (int number in new[] { 0, 210, 211 })
        {
            PlayerPrefs.SetInt("MissionCount", number);
            Engine.LoadScene(2);
            Engine.Frame();
            Assert.DoesNotContain(holders, Shown);
        }
    }

    [Fact]
    public void MissionKinds_DestroyAndDistanceCountTheirOwnCounters()
    {
        // Mission 15 is a destroy goal that counts monster-truck kills.
        var car = Run(() => PlayerPrefs.SetInt("MissionCount", 15));
        Tap("TapToStart");
        Engine.Frame();
        Assert.Equal("Destroy 2 vehicles with Monster Truck", Text("DestroyGoal"));
        // Two calls with missionmonsterkill still 0 leave the progress at 0/2, so only that
        // counter advances this goal.
        car.SetMissionKill();
        car.SetMissionKill();
        Assert.Equal("0/2", Text("DestroyProgress"));
        // With the counter at the target, the next call finishes the mission and moves
        // MissionCount on by one.
        car.missionmonsterkill = 2;
        car.SetMissionKill();
        Assert.Equal(16, Int("MissionCount"));
        // Mission 8 is a distance goal out of 800.
        car = Run(() => PlayerPrefs.SetInt("MissionCount", 8));
        Tap("TapToStart");
        // Full tilt for four seconds adds nothing to missionCenterDistance.
        Player.Execute("tilt 1");
        Engine.Run(4);
        Assert.Equal(0, car.missionCenterDistance);
        Assert.Equal("0/800", Text("DistanceProgress"));
        // A half tilt back then makes the distance grow, and the progress text mirrors the field.
        Player.Execute("tilt -0.5");
        Engine.Run(1);
        Assert.Equal(car.missionCenterDistance + "/800", Text("DistanceProgress"));
        Assert.True(car.missionCenterDistance > 0);
    }

    [Fact]
    public void ContinuePrice_GrowsWithDistanceAndIsMultipliedByTheOfferCount()
    {
        var car = Drive();
        PlayerPrefs.SetInt("coins", 100000);
        // Distance reached and price of one continue; the price steps up at 3000, 5000, 7000,
        // 9000, 11000 and 15000.
        var tiers = new (int distance, int price)[] { (0, 300), (2999, 300), (3000, 400), (4999, 400), (5000, 500), (7000, 600), (9000, 800), (11000, 1000), (15000, 2000) };
        // Each pass is one more continue in the same run, so the tier price is multiplied by the
        // offer count: the third, at 3000, costs 400 × 3 = 1200.
        for (int offer = 1; offer <= tiers.Length; offer++)
        {
            int coins = Int("coins");
            car.missionDistance = tiers[offer - 1].distance;
            car.ChangePrice();
            car.buy_continue();
            Assert.Equal(coins - tiers[offer - 1].price * offer, Int("coins"));
            // A paid continue restarts the run with timeGO reset to 8.
            Assert.True(car.startRun);
            Assert.Equal(8f, car.timeGO);
        }
    }

    [Fact]
    public void Turbo_PinsTheSpeedAndEndsAfterTenSecondsDestroyingWhatItHits()
    {
        var car = Run();
        Tap("BuyBoost");
        Tap("TapToStart");
        Assert.True(car.turboOn && Shown("TurboFlame") && Shown("TurboTrail"));
        Engine.Run(1);
        // After a second of turbo the speed is held at finalTurbo.
        Assert.Equal(car.finalTurbo, car.currentSpeed);
        var taxi = Copies("Taxi").First(t => !t.activeSelf);
        taxi.SetActive(true);
        // Lining the taxi up with the car and 5 units ahead makes the turbo hit it on the next
        // frame.
        taxi.GetComponent<TrafficCarMovement>().pos = car.transform.position.x;
        taxi.transform.position = car.transform.position + new Vector3(0, 0, 5);
        int coins = car.coinCount;
        Engine.Frame();
        Assert.False(taxi.activeSelf);
        // A turbo kill pays one coin and counts as a boost kill.
        Assert.Equal(coins + 1, car.coinCount);
        Assert.Equal(1, car.missionboostkill);
        // Out of the middle lane, where this run's generator sends a monster pickup before the turbo ends.
        Input.acceleration = new Vector3(1, 0, 0);
        // At about 8.1 seconds the turbo is still on but its flame and trail are already hidden.
        Engine.Run(7.1f);
        Assert.True(car.turboOn);
        Assert.False(Shown("TurboFlame") || Shown("TurboTrail"));
        // By about 10.1 seconds it is off.
        Engine.Run(2);
        Assert.False(car.turboOn);
        // Every kill in this run was a turbo kill, so both counters agree.
        Assert.Equal(car.missionboostkill, car.missionkill);
        // The run returns to a speed of -17 with the first energy sprite.
        Assert.Equal(-17f, car.finalSpeed);
        Assert.Equal("Energy1", car.energyImage.overrideSprite.name);
    }

    [Fact]
    public void Sensors_BumpTrafficAheadAndPushItAside()
    {
        var car = Drive();
        Engine.Run(1);
        var taxis = Copies("Taxi").Where(t => !t.activeSelf).Take(2).ToArray();
        taxis[0].SetActive(true);
        var ahead = taxis[0].GetComponent<TrafficCarMovement>();
        // Both pos and finalPos are set to 0 so the taxi neither drifts nor is steered toward
        // another position.
        ahead.pos = ahead.finalPos = 0;
        taxis[0].transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        // Bumping traffic ahead sets the car's speed to minus finalResist and starts the taxi
        // moving forward with a spark.
        Assert.Equal(-car.finalResist, car.currentSpeed, 0);
        Assert.True(ahead.speed > 0);
        Assert.Contains(Copies("Spark"), s => s.activeSelf);
        taxis[1].SetActive(true);
        var beside = taxis[1].GetComponent<TrafficCarMovement>();
        // A taxi beside the car at 0.9 is pushed out to at least 2.3 at a side speed of 8.
        beside.pos = beside.finalPos = 0.9f;
        taxis[1].transform.position = new Vector3(0.9f, 0, -5);
        Engine.Frame();
        Assert.True(beside.finalPos >= 2.3f);
        Assert.Equal(8f, beside.sidespeed, 0);
        var behind = Copies("Van").First(t => !t.activeSelf);
        behind.SetActive(true);
        var pusher = behind.GetComponent<TrafficCarMovement>();
        // The van is put 6 units behind the taxi in its lane so it pushes the taxi ahead.
        pusher.pos = pusher.finalPos = ahead.pos;
        behind.transform.position = ahead.transform.position - new Vector3(0, 0, 6);
        float speed = ahead.speed;
        Engine.Frame();
        // The push adds more than 4 to the taxi's speed and leaves the van at 5.
        Assert.True(ahead.speed > speed + 4);
        Assert.Equal(5f, pusher.speed, 0);
    }

    [Fact]
    public void PowerVehicles_LastTheirUpgradedDurationAndTheTankBlastsItsLane()
    {
        var car = Run(() =>
        {
            // Power-car duration upgrade at 0.3.
            PlayerPrefs.SetFloat("powercar1", 0.3f);
            // With the tank the only one unlocked, the generator sends tanks alone.
            PlayerPrefs.SetInt("monster", 0);
            PlayerPrefs.SetInt("tank", 1);
        });
        Tap("BuyPower");
        Tap("TapToStart");
        // While the power car runs, the target speed is -22.
        Assert.Equal(-22f, car.finalSpeed);
        // At 10.9 seconds the monster truck still shows; by 11.1 the car is back to Dodge while
        // powerCarOn is still set.
        Engine.Run(10.9f);
        Assert.True(Shown("Monster"));
        Engine.Run(0.2f);
        Assert.True(Shown("Dodge") && !Shown("Monster") && car.powerCarOn);
        // Two seconds later powerCarOn is cleared and the speed is back to -17.
        Engine.Run(2);
        Assert.False(car.powerCarOn);
        Assert.Equal(-17f, car.finalSpeed);
        // Drives after the tank pickup until the tank is active.
        Chase(car, "TankPickup", () => car.missiontankon);
        var taxi = Copies("Taxi").First(t => !t.activeSelf);
        taxi.SetActive(true);
        var traffic = taxi.GetComponent<TrafficCarMovement>();
        int kills = car.missionkill, sensorKills = car.missiontankkill;
        // The taxi steers into the car's current lane, and its spot at x 1.4, 12 ahead is inside
        // the blast.
        traffic.finalPos = car.curpos;
        taxi.transform.position = new Vector3(1.4f, 0, 12);
        Engine.Frame();
        Assert.False(taxi.activeSelf);
        Assert.True(Shown("TankBlast"));
        // The blast's kill, beside what the car's sensors kill with the tank in the same frame.
        Assert.Equal(kills + 1 + car.missiontankkill - sensorKills, car.missionkill);
    }

    [Fact]
    public void PowerCarOfferedBeforeTheStart_DependsOnThePlayersLevel()
    {
        // Player level, the vehicle offered, its offer sprite and its price; the offer changes
        // between levels 8 and 9 and between 18 and 19.
        var offers = new (int level, string vehicle, string sprite, int price)[] { (8, "Monster", "PowerOffer1", 300), (9, "Tank", "PowerOffer2", 350), (18, "Bike", "PowerOffer3", 400), (19, "Jet", "PowerOffer4", 450) };
        foreach (var (level, vehicle, sprite, price) in offers)
        {
            var car = Run(() => { PlayerPrefs.SetInt("Level", level); PlayerPrefs.SetInt("coins", 1000); });
            Assert.Equal(sprite, Obj("PowerOffer").GetComponent<Image>().overrideSprite.name);
            Tap("BuyPower");
            Assert.Equal(1000 - price, Int("coins"));
            Tap("TapToStart");
            Assert.True(Shown(vehicle) && !Shown("Dodge"));
            // Every vehicle but the jet keeps the Left and Right buttons.
            Assert.Equal(vehicle != "Jet", Shown("Left") && Shown("Right"));
        }
    }

    [Fact]
    public void LiveTelecast_LeavesWhenTheRunStops()
    {
        var car = Drive();
        car.LiveTelecast();
        // liveOn is set by hand so the test depends only on the run stopping.
        car.liveOn = true;
        Engine.Run(1);
        car.startRun = false;
        // About two seconds after the run stops, the helicopter, news overlay and plate are gone
        // and liveOn is cleared.
        Engine.Run(2.1f);
        Assert.False(Shown("Helicopter") || Shown("LiveNews") || Shown("LivePlate") || car.liveOn);
    }

    [Fact]
    public void LaneButtons_HoldSlidesAndTheTapSnapsToTheNextLane()
    {
        // VR mode 1 shows the lane buttons fully opaque.
        var car = Run(() => PlayerPrefs.SetInt("VR", 1));
        Tap("TapToStart");
        Assert.Equal(Color.white.a, Obj("Left").GetComponent<Image>().color.a);
        Player.Execute("down Left");
        // Holding Left for 0.3 seconds and letting go ends, after two seconds, one lane over at
        // -2.8.
        Engine.Run(0.3f);
        Player.Execute("up Left");
        Engine.Run(2);
        Assert.Equal(-2.8f, car.transform.position.x, 2);
        // The same on Right brings the car back to 0.
        Player.Execute("down Right");
        Engine.Run(0.3f);
        Player.Execute("up Right");
        Engine.Run(2);
        Assert.Equal(0f, car.transform.position.x, 2);
    }

    [Fact]
    public void MagnetPullsNearbyCoinsOnlyWhenOn()
    {
        var car = Run();
        var row = Copies("CoinRow").First();
        row.SetActive(true);
        // The row is placed 5 ahead and one lane to the side, so the car does not drive through
        // it.
        row.transform.position = new Vector3(2.8f, 0, 5);
        Engine.Run(4);
        Assert.Equal(0, car.coinCount);
        car.magnet = true;
        // The row is reactivated and put back because the first pass has moved it on.
        row.SetActive(true);
        row.transform.position = new Vector3(2.8f, 0, 5);
        Engine.Run(4);
        // With the magnet on, all 5 coins of the row are collected.
        Assert.Equal(5, car.coinCount);
    }

    [Fact]
    public void TooFewCoinsDiamondsOrPetrol_LeaveTheBalanceAsItWas()
    {
        Menu();
        // Balances too low for each purchase tapped below.
        PlayerPrefs.SetInt("coins", 100);
        PlayerPrefs.SetInt("diamond", 1);
        PlayerPrefs.SetFloat("petrol", 0.1f);
        Tap("UpgradeAcc");
        Tap("Next");
        Tap("Buy");
        Tap("Previous");
        Tap("Power");
        Tap("UpgradeDuration");
        Tap("Play");
        Tap("BuyCoins");
        Tap("Coin5");
        Tap("BuyDiamonds");
        Tap("Diamond1");
        Tap("BuyPetrol");
        Tap("FullTank");
        Assert.Equal(0, Int("MustangPurchased"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("DodgeAcc"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("powercar1"));
        // The low-balance animation is expected to have played five times for these refused buys.
        Assert.Equal(5, Obj("LowBalance").GetComponent<Animator>().plays);
        Tap("ShopBack");
        // Skipping a mission with one diamond opens the diamond shop instead and leaves the
        // mission at 1.
        Tap("Skip");
        Assert.True(Shown("DiamondShop"));
        Assert.Equal(1, Int("MissionCount"));
        Tap("ShopBack");
        Tap("Spinner");
        Tap("BuySpins");
        Assert.True(Shown("DiamondShop"));
        Tap("ShopBack");
        Tap("Play");
        // With petrol at 0.1 the game opens the petrol shop instead of loading a run.
        Tap("Play");
        Assert.True(Shown("PetrolShop") && !Shown("Loading"));
        Assert.Equal((100, 1, 0.1f), (Int("coins"), Int("diamond"), PlayerPrefs.GetFloat("petrol")));
        PlayerPrefs.SetFloat("petrol", 1);
        // 199 coins and no diamonds make the pre-start buys and the continue unaffordable.
        var car = Run(() => { PlayerPrefs.SetInt("coins", 199); PlayerPrefs.SetInt("diamond", 0); });
        Tap("BuyPower");
        Tap("BuyBoost");
        Tap("BuyDouble");
        // Refused buys leave every button after the first one usable.
        Assert.All(car.firstbuybutton.Skip(1), b => Assert.True(b.interactable));
        Tap("TapToStart");
        // A continue costs at least 300 by the tiers above, more than 199, so nothing is charged
        // and the continue low-balance animation plays.
        car.ChangePrice();
        car.buy_continue();
        Assert.Equal((199, 0), (Int("coins"), Int("diamond")));
        Assert.Equal("checkpointanim", Obj("ContinueLowBalance").GetComponent<Animator>().state);
    }

    [Fact]
    public void AReturningVisitKeepsTheSaveAndTheTutorialShowsOnlyOnce()
    {
        Menu();
        PlayerPrefs.SetInt("coins", 123);
        PlayerPrefs.SetFloat("DodgeAcc", 0.4f);
        // A second Menu() must read back the coins and acceleration level written before it.
        Menu();
        Assert.Equal("123", Text("Coins"));
        Assert.Equal(0.4f, Obj("Acc").GetComponent<Slider>().value);
        Assert.Equal(1, Int("MissionCount"));
        Drive();
        // The tutorial shows on the first drive only.
        Assert.True(Shown("Tutorial"));
        Drive();
        Assert.False(Shown("Tutorial"));
    }
}
