/*
 * Drives the game scene through its scripts' own methods and Unity messages, then checks
 * components, UI text and money. Play clears saved progress and calls Load. Load resets time and
 * input, loads scene 1, runs one frame, and caches the bus, its TruckManager and GControler in
 * fields every test uses. Tests that must read back saved progress call Load again without
 * clearing it. Run advances the scene in fixed steps, Send and Crash deliver trigger and collision
 * messages to the bus, and Ads reads a counter that tests compare before and after.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps its scene, time and input in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the error paths they rest on; each plays the game
/// scene that the example builds, through the scripts' own code.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Set again by every Load, so after a reload they point at the new scene's objects, never at
    /// the previous scene's.
    /// </summary>
    GameObject bus;
    TruckManager tm;
    GControler gc;

    // The game scene with no saved progress, after its first frame.
    void Play()
    {
        PlayerPrefs.DeleteAll();
        Load();
    }

    /// <summary>
    /// Restores timeScale because death windows set it to 0 and it would stay frozen across loads.
    /// Clears mouse axes so one test's input cannot leak into the next. Scenes must be registered
    /// before LoadScene can find index 1. The single 0.1 s frame lets the scene's start-up code run
    /// before Bus_1 is looked up.
    /// </summary>
    void Load()
    {
        Time.timeScale = 1;
        Input.axes.Clear();
        Scenes.Register();
        SceneManager.LoadScene(1);
        Run(0.1f);
        bus = GameObject.Find("Bus_1");
        tm = bus.GetComponent<TruckManager>();
        gc = tm.GameManager;
    }

    /// <summary>
    /// Frame count is seconds / step rounded, so Run(0.1f) is one frame, Run(5) is fifty, and
    /// Run(0.6f, 0.6f) is one 0.6 s frame. Rounding keeps float error from adding or dropping a
    /// frame: 6.1 / 0.1 gives 61.
    /// </summary>
    static void Run(float seconds, float step = 0.1f)
    {
        for (int i = 0; i < System.Math.Round(seconds / step); i++)
        {
            SceneManager.RunFrame(step);
        }
    }

    /// <summary>
    /// Passes the other object's Collider because Unity's trigger callbacks take a Collider
    /// argument.
    /// </summary>
    void Send(string message, Component other) => bus.SendMessage(message, other.GetComponent<Collider>());

    static Collider Zone(string name) => GameObject.Find(name).GetComponent<Collider>();

    static float Pedal(GameObject pedal) => pedal.GetComponent<RCCUIController>().input;

    /// <summary>
    /// Counts shown ads, so tests compare against a reading taken beforehand rather than a fixed
    /// number.
    /// </summary>
    static int Ads => GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().shown;

    /// <summary>
    /// The throwaway object carries only the tag, and the speed goes along x, so it is both the
    /// relative speed and its magnitude.
    /// </summary>
    void Crash(string tag, float speed)
    {
        var other = new GameObject("Other") { tag = tag };
        bus.SendMessage("OnCollisionEnter", new Collision { gameObject = other, relativeVelocity = new Vector3(speed, 0, 0) });
    }

    // Takes mission slot 1 at city 1 for city 2 and lets the four passengers board.
    void Board()
    {
        tm.MissionSearch(1);
        tm.FinishSet(2);
        bus.transform.position = tm.misCube[0].position;
        Send("OnTriggerEnter", tm.misCube[0]);
        tm.OpenDoors();
        Run(5);
    }

    [Fact]
    public void StartLoadsTheGameScene()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        GameObject.Find("Menu").GetComponent<startGame>().START();
        Assert.NotNull(GameObject.Find("Bus_1"));
        Assert.Null(GameObject.Find("Menu"));
    }

    [Fact]
    public void TruckIsSetUpFromSavedProgress()
    {
        // Saves progress, then reloads so the truck is built from it. Expected values follow from
        // the levels: health 100 + 20 × 2 = 140, fuel 100 + 20 × 3 = 160, speed 100 + 5 × 10 =
        // 150, torque 500 + 250 × 2 = 1000.
        Play();
        gc.money = 3000;
        gc.stats = new GControler.Stats { lvlHealth = 2, lvlFuel = 3, lvlSpeed = 10, lvlAcceleration = 2 };
        gc.SavePlayerPrefs();
        Load();
        var car = bus.GetComponent<RCCCarControllerV2>();
        Assert.Equal(140, tm.truckContainer.maxHealth);
        Assert.Equal(140, tm.truckContainer.currentHealth);
        Assert.Equal(160, tm.truckContainer.fuelMax);
        Assert.Equal(160, tm.truckContainer.fuelCurrent);
        Assert.Equal(150, car.maxspeed);
        Assert.Equal(1000, car.engineTorque);
        var t = tm.textConteiner;
        Assert.Equal("Health: 140", t.infoHealth.text);
        Assert.Equal("Fuel: 160", t.infoFuel.text);
        Assert.Equal("Max Speed: 150", t.infoSpeed.text);
        Assert.Equal("Acceleration: 10", t.infoAccel.text);
        // The next health upgrade is shown at 1500, which is 500 × (2 + 1). Level 10 speed shows
        // MAX instead of a price.
        Assert.Equal("1500", t.countHealth.text);
        Assert.Equal("MAX", t.countSpeed.text);
        Assert.Equal("3000", t.moneyCurrentText.text);
        Assert.Equal("1", t.levelText.text);
        // Bars refresh on the next frame: 80 of 160 fuel gives a fill of 0.5. Health is untouched,
        // so its bar stays full.
        tm.truckContainer.fuelCurrent = 80;
        Run(0.1f);
        Assert.Equal(0.5f, tm.imageConteiner.fuelBar.fillAmount);
        Assert.Equal(1, tm.imageConteiner.healthBar.fillAmount);
    }

    [Fact]
    public void DrivingBurnsFuelUntilTheTankIsEmpty()
    {
        Play();
        bus.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
        // A single 0.6 s frame at 10 units/s burns 0.05 fuel, so a full 100 tank reads 99.95.
        Run(0.6f, 0.6f);
        Assert.Equal(100 - 0.05f, tm.truckContainer.fuelCurrent, 4);
        tm.truckContainer.fuelCurrent = 0.01f;
        // With the tank almost empty and the gas held, the same frame should zero the pedal, stop
        // time and open the death window.
        tm.gas.GetComponent<RCCUIController>().input = 1;
        int ads = Ads;
        Run(0.6f, 0.6f);
        Assert.Equal(0, Pedal(tm.gas));
        Assert.Equal(ads + 1, Ads);
        Assert.True(tm.deathWindow.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The empty tank shows its ad once, not every frame.
        Run(0.2f);
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void CrashesDamageTheTruckAndEveryFourthCarCrashShowsAnAd()
    {
        Play();
        tm.gas.GetComponent<RCCUIController>().input = 1;
        // An untagged hit at 20 takes 10 health and scales the held gas from 1 to 0.9. The brake
        // stays at 0.
        Crash("Untagged", 20);
        Assert.Equal(90, tm.truckContainer.currentHealth);
        Assert.Equal(0.9f, Pedal(tm.gas), 4);
        Assert.Equal(0, Pedal(tm.brake));
        int ads = Ads;
        // Only car-tagged crashes are counted toward the ad. Three leave the count unchanged and
        // the fourth adds one.
        for (int i = 0; i < 3; i++)
        {
            Crash("car", 2);
        }
        Assert.Equal(ads, Ads);
        Crash("car", 2);
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void AWreckedTruckStopsTheGameOnce()
    {
        Play();
        // Three seconds lets loading finish so the steering wheel texture is set. The wreck should
        // then clear it.
        Run(3);
        var car = bus.GetComponent<RCCCarControllerV2>();
        Assert.NotNull(car.steeringWheelTexture);
        // A hit at 200 wrecks the truck. The held brake is then zeroed within one frame. The extra
        // frame afterwards shows the ad is not repeated.
        Crash("Untagged", 200);
        tm.brake.GetComponent<RCCUIController>().input = 1;
        int ads = Ads;
        Run(0.1f);
        Assert.True(tm.deathWindow.activeSelf);
        Assert.Equal(0, Pedal(tm.brake));
        Assert.Null(car.steeringWheelTexture);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, Ads);
        Run(0.1f);
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void RefuelFillsTheTankOncePaid()
    {
        Play();
        tm.truckContainer.fuelCurrent = 50;
        // Entering the zone shows the refuel and stop buttons only when fuel is below full.
        // RefillsAreRefusedWithoutMoneyOrNeed shows that a full tank hides the button.
        Send("OnTriggerEnter", Zone("FuelZone"));
        Assert.True(tm.btnRefuels.activeSelf);
        Assert.True(tm.stop.activeSelf);
        // ReSpawn(true) buys fuel for 1000, taking the starting 5000 down to 4000. ReSpawn(false)
        // is the repair purchase.
        tm.ReSpawn(true);
        Assert.Equal(4000, gc.money);
        // A second purchase of either kind is refused while the refill runs.
        tm.ReSpawn(true);
        tm.ReSpawn(false);
        Assert.Equal(4000, gc.money);
        // While refuelling, the held gas is forced to 0. The tank fills at about 6 per second: 50
        // becomes 56 after one second and passes 100 within the next eight.
        tm.gas.GetComponent<RCCUIController>().input = 1;
        Run(1);
        Assert.Equal(56, tm.truckContainer.fuelCurrent, 3);
        Assert.Equal(0, Pedal(tm.gas));
        var flash = tm.imageConteiner.fuelBar.GetComponent<flashBar>();
        Assert.True(flash.needFlash);
        Run(8);
        Assert.True(tm.truckContainer.fuelCurrent >= 100);
        Assert.False(tm.isRefuels);
        Assert.False(tm.btnRefuels.activeSelf);
        Assert.False(flash.needFlash);
    }

    [Fact]
    public void RepairRunsOnAfterLeavingTheZone()
    {
        Play();
        // Repair costs 1500 (5000 to 3500) and keeps running after the zone is left, though
        // leaving hides its buttons. Health rises about 10 per second: 50 to 60 in one second,
        // past 100 within five more.
        tm.truckContainer.currentHealth = 50;
        Send("OnTriggerEnter", Zone("RepairZone"));
        Assert.True(tm.btnRepair.activeSelf);
        tm.ReSpawn(false);
        Assert.Equal(3500, gc.money);
        Send("OnTriggerExit", Zone("RepairZone"));
        Assert.False(tm.btnRepair.activeSelf);
        Assert.False(tm.stop.activeSelf);
        Run(1);
        Assert.Equal(60, tm.truckContainer.currentHealth, 3);
        var flash = tm.imageConteiner.healthBar.GetComponent<flashBar>();
        Assert.True(flash.needFlash);
        Run(5);
        Assert.False(tm.isRepair);
        Assert.False(flash.needFlash);
        Assert.True(tm.truckContainer.currentHealth >= 100);
    }

    [Fact]
    public void RefillsAreRefusedWithoutMoneyOrNeed()
    {
        Play();
        Send("OnTriggerEnter", Zone("FuelZone"));
        Assert.False(tm.btnRefuels.activeSelf);
        tm.truckContainer.fuelCurrent = 50;
        tm.truckContainer.currentHealth = 50;
        // Each amount is one below its price: 999 for fuel (1000) and 1499 for repair (1500).
        // Nothing starts and no money is taken.
        gc.money = 999;
        tm.ReSpawn(true);
        Assert.False(tm.isRefuels);
        gc.money = 1499;
        tm.ReSpawn(false);
        Assert.False(tm.isRepair);
        Assert.Equal(1499, gc.money);
    }

    [Fact]
    public void SpeedingInAGarageIsFined()
    {
        Play();
        var garage = Zone("GarageZone");
        Send("OnTriggerEnter", garage);
        Assert.True(tm.stopSignal.activeSelf);
        // Driving at 20 units/s in the garage fills the fine bar at about 0.1 per second, about
        // 0.4 after four seconds. It charges 500 once it fills, after about 10 seconds in total.
        // Stopping clears the bar and the flashing.
        bus.GetComponent<Rigidbody>().velocity = new Vector3(20, 0, 0);
        Run(4);
        Assert.InRange(tm.fineFulles.fillAmount, 0.35f, 0.45f);
        Assert.True(tm.stopSignal.GetComponent<flashBar>().needFlash);
        Run(6.1f);
        Assert.Equal(4500, gc.money);
        Assert.Equal("Money penalty: \n 500", gc.message.text);
        Assert.Equal(Color.red, gc.message.color);
        bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Run(0.2f);
        Assert.False(tm.stopSignal.GetComponent<flashBar>().needFlash);
        Assert.Equal(0, tm.fineFulles.fillAmount);
        Send("OnTriggerExit", garage);
        Assert.False(tm.stopSignal.activeSelf);

        // Below 500 nothing is taken.
        gc.money = 400;
        Send("OnTriggerEnter", garage);
        bus.GetComponent<Rigidbody>().velocity = new Vector3(20, 0, 0);
        Run(10.2f);
        Assert.Equal(400, gc.money);
    }

    [Fact]
    public void UpgradesPayRaiseApplyAndSaveALevel()
    {
        Play();
        var car = bus.GetComponent<RCCCarControllerV2>();
        // Each of the four upgrades costs 500 at level 0 and raises one stat to level 1. The fuel
        // raised from 10 shows the tank is refilled to the new maximum of 120, and health likewise
        // to 120.
        tm.truckContainer.fuelCurrent = 10;
        for (int i = 1; i <= 4; i++)
        {
            tm.Upgrade(i);
            Assert.Equal(5000 - 500 * i, gc.money);
            Assert.Equal(1, tm.truckContainer.plp[i - 1].lvlSusla);
        }
        Assert.Equal(120, tm.truckContainer.maxHealth);
        Assert.Equal(120, tm.truckContainer.currentHealth);
        Assert.Equal(120, tm.truckContainer.fuelMax);
        Assert.Equal(120, tm.truckContainer.fuelCurrent);
        Assert.Equal(105, car.maxspeed);
        Assert.Equal(750, car.engineTorque);
        Run(0.1f);
        // After a frame, only the first level marker of the health row shows the grade sprite.
        var grades = tm.truckContainer.plp[0];
        Assert.Same(grades.grade, grades.upgradeI[0].sprite);
        Assert.Null(grades.upgradeI[1].sprite);
        // Reloading without clearing saved progress shows the money and levels were saved.
        Load();
        Assert.Equal(3000, gc.money);
        Assert.Equal(new GControler.Stats { lvlHealth = 1, lvlFuel = 1, lvlSpeed = 1, lvlAcceleration = 1 }, gc.stats);
    }

    [Fact]
    public void UpgradesAreRefusedWithoutMoneyOrAtLevelTen()
    {
        Play();
        // The first upgrade costs 500, so 499 is refused. At level 10 the fuel upgrade is refused
        // even with plenty of money, and nothing is charged.
        gc.money = 499;
        tm.Upgrade(1);
        Assert.Equal(0, gc.stats.lvlHealth);
        gc.money = 100000;
        gc.stats.lvlFuel = 10;
        tm.Upgrade(2);
        Assert.Equal(10, gc.stats.lvlFuel);
        Assert.Equal(100000, gc.money);
    }

    [Fact]
    public void MissionSearchShowsTheNearestPointWithItsPassengers()
    {
        Play();
        // The search shows only the first mission point, records the mission id, aims the arrow at
        // the point and spawns a passenger group at its load point.
        tm.MissionSearch(2);
        Assert.True(tm.misCube[0].gameObject.activeSelf);
        Assert.False(tm.misCube[1].gameObject.activeSelf);
        Assert.False(tm.misCube[2].gameObject.activeSelf);
        Assert.Equal(2, tm.truckContainer.misId);
        Assert.Same(tm.misCube[0], tm.AL.target);
        var load = tm.misCube[0].GetComponent<missionGiverCargo>().LoadPoint;
        Assert.Equal(load.transform.position, GameObject.Find("Peoples(Clone)").transform.position);

        // From here the points lie nearer in city order 3, 2, 1.
        bus.transform.position = new Vector3(250, 0, 400);
        // Missions lists city entries. From this position the first two are shown and the third is
        // hidden.
        tm.MissionSearchSity(0);
        Assert.True(tm.Missions[0].activeSelf);
        Assert.True(tm.Missions[1].activeSelf);
        Assert.False(tm.Missions[2].activeSelf);
        tm.FinishSet(3);
        Assert.Equal(3, tm.finishCity);
    }

    [Fact]
    public void PassengersWalkInAndSetTheMission()
    {
        Play();
        tm.MissionSearch(1);
        tm.FinishSet(2);
        bus.transform.position = tm.misCube[0].position;
        // Entering the pickup point records the start city and offers the door button. The
        // passengers wait, with the animation stopped, until the doors open.
        Send("OnTriggerEnter", tm.misCube[0]);
        Assert.True(tm.OpenDoorBtn.activeSelf);
        Assert.Equal(1, tm.startCity);
        var one = GameObject.Find("People");
        var ppoint = GameObject.Find("ppoint").transform.position;
        float far = Vector3.Distance(one.transform.position, ppoint);
        Run(0.5f);
        Assert.Equal(0, one.GetComponent<Animator>().speed);
        Assert.Equal(far, Vector3.Distance(one.transform.position, ppoint), 3);
        // Opening the doors starts them walking at about 2 units per second toward ppoint: 1 unit
        // closer after 0.5 s.
        tm.OpenDoors();
        Run(0.5f);
        Assert.Equal(1, one.GetComponent<Animator>().speed);
        Assert.Equal(far - 1, Vector3.Distance(one.transform.position, ppoint), 3);
        // Once all have boarded, the pickup point hides, the destination point shows, the mission
        // is marked taken for city 2, the arrow retargets, and the shop and mission buttons are
        // locked.
        Run(4);
        Assert.Null(GameObject.Find("People"));
        Assert.False(tm.misCube[0].gameObject.activeSelf);
        Assert.True(tm.misCube[1].gameObject.activeSelf);
        Assert.True(tm.Edet);
        Assert.False(tm.doorisopened);
        Assert.True(tm.misManager[1].misTaked);
        Assert.Equal(2, tm.misManager[1].locationId);
        Assert.Equal("Passengers, route 2", tm.textConteiner.missionText.text);
        Assert.Same(tm.misCube[1], tm.AL.target);
        Assert.False(tm.imageConteiner.btnShop.interactable);
        Assert.False(tm.imageConteiner.btnMiss.interactable);
        Assert.True(tm.imageConteiner.cargoHealthBar.gameObject.activeInHierarchy);
        Send("OnTriggerExit", tm.misCube[0]);
        Assert.False(tm.OpenDoorBtn.activeSelf);
    }

    [Fact]
    public void DeliveringInTheDestinationPaysTheMission()
    {
        Play();
        Board();
        var city = tm.misCube[1];
        bus.transform.position = city.position;
        // Staying in the destination point with the doors open pays 1200 (5000 to 6200), gives 150
        // XP and shows one ad. It then clears the mission, hides the point and arrow target, and
        // spawns the arriving group at its load point. The reload shows the payment was saved.
        tm.OpenDoors();
        int ads = Ads;
        Send("OnTriggerStay", city);
        Assert.Equal(ads + 1, Ads);
        Assert.Equal(6200, gc.money);
        Assert.Equal(150, tm.truckContainer.xpCurrent);
        Assert.Equal(1, tm.truckContainer.movedCargo);
        Assert.False(tm.misManager[1].misTaked);
        Assert.False(city.gameObject.activeSelf);
        Assert.Equal("MISSION COMPLETE", gc.message.text);
        Assert.Equal(Color.green, gc.message.color);
        Assert.Equal("-", tm.textConteiner.missionText.text);
        Assert.Null(tm.AL.target);
        var load = city.GetComponent<missionGiverCargo>().LoadPoint;
        Assert.Equal(load.transform.position, GameObject.Find("Peopll2(Clone)").transform.position);
        Load();
        Assert.Equal(6200, gc.money);
    }

    [Fact]
    public void DeliveringInAnotherCityUsesTheFlagsAndPaysNothing()
    {
        Play();
        Board();
        // Opening the doors at the other city's point only resets the driving and door flags. No
        // payment is made and the mission stays taken.
        tm.OpenDoors();
        Send("OnTriggerStay", tm.misCube[2]);
        Assert.False(tm.Edet);
        Assert.False(tm.doorisopened);
        Assert.Equal(5000, gc.money);
        Assert.True(tm.misManager[1].misTaked);
    }

    [Fact]
    public void DismissClearsTheMission()
    {
        Play();
        Board();
        // One frame lets the UI catch up: the buttons unlock and the cargo health bar hides.
        tm.dissmis();
        Run(0.1f);
        Assert.False(tm.misManager[1].misTaked);
        Assert.False(tm.misCube[1].gameObject.activeSelf);
        Assert.Equal(0, tm.truckContainer.misId);
        Assert.True(tm.imageConteiner.btnShop.interactable);
        Assert.True(tm.imageConteiner.btnShop2.interactable);
        Assert.True(tm.imageConteiner.btnMiss.interactable);
        Assert.False(tm.imageConteiner.cargoHealthBar.gameObject.activeInHierarchy);
    }

    [Fact]
    public void PassengersBoardWhenTouchedAndFallWhenHit()
    {
        Play();
        tm.MissionSearch(0);
        Run(0.1f);
        var body = bus.GetComponent<Rigidbody>();
        var first = GameObject.Find("People");
        // A touch from a bus at rest boards the passenger: the object is destroyed, which Unity's
        // bool conversion reports as false, and the count goes to 1.
        first.SendMessage("OnCollisionEnter", new Collision { gameObject = bus, rigidbody = body });
        Assert.False(first);
        Assert.Equal(1, tm.PP);
        // The same touch at 10 units/s instead replaces the group with a ragdoll, zeroes health
        // and the passenger count, and hides the point. The death window follows on the next
        // frame.
        body.velocity = new Vector3(10, 0, 0);
        GameObject.Find("People").SendMessage("OnCollisionEnter", new Collision { gameObject = bus, rigidbody = body });
        Assert.NotNull(GameObject.Find("Doll(Clone)"));
        Assert.Null(GameObject.Find("Peoples(Clone)"));
        Assert.Equal(0, tm.truckContainer.currentHealth);
        Assert.Equal(0, tm.PP);
        Assert.False(tm.misCube[0].gameObject.activeSelf);
        Run(0.1f);
        Assert.True(tm.deathWindow.activeSelf);
    }

    [Fact]
    public void PeopleOpenKillsThePassenger()
    {
        Play();
        tm.MissionSearch(0);
        Run(0.1f);
        var one = GameObject.Find("People");
        // PeopleOpen takes the same fatal path directly, with no collision needed.
        one.GetComponent<peoples>().PeopleOpen();
        Assert.False(one);
        Assert.Equal(0, tm.truckContainer.currentHealth);
        Assert.NotNull(GameObject.Find("Doll(Clone)"));
    }

    [Fact]
    public void HeadlightsCycleOneAtATime()
    {
        Play();
        // Each call lights only the next of three lights, wrapping from index 2 back to 0.
        foreach (int on in new[] { 1, 2, 0 })
        {
            tm.LightsController();
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(i == on, tm.lights[i].activeSelf);
            }
        }
    }

    [Fact]
    public void CameraViewsCycleThroughThreePresets()
    {
        Play();
        var cam = GameObject.Find("Main Camera");
        var view = cam.GetComponent<RCCCarCamera>();
        // Each change moves to the next preset, read as height, height offset and distance.
        foreach (var preset in new[] { (32f, 6f, 9f), (10f, 8f, 5f), (12f, 6f, 20f) })
        {
            cam.GetComponent<camChanger>().CamChange();
            Assert.Equal(preset, (view.height, view.heightOffset, view.distance));
        }
    }

    [Fact]
    public void MouseLookTurnsAndTiltsWithinItsLimits()
    {
        Play();
        var cam = GameObject.Find("Main Camera");
        Assert.True(cam.GetComponent<Rigidbody>().freezeRotation);
        // One frame with X at 1 and Y at 10 gives yaw 15 and pitch 300, that is −60. With X only,
        // yaw adds 15 more. With Y only at −20, the pitch ends at 60. Pitch stops at ±60, and each
        // axis mode moves only its own angle.
        Input.axes["Mouse X"] = 1;
        Input.axes["Mouse Y"] = 10;
        Run(0.1f);
        Assert.Equal(new Vector3(300, 15, 0), cam.transform.localEulerAngles);
        var look = cam.GetComponent<MouseLook>();
        look.axes = MouseLook.RotationAxes.MouseX;
        Run(0.1f);
        Assert.Equal(new Vector3(300, 30, 0), cam.transform.localEulerAngles);
        look.axes = MouseLook.RotationAxes.MouseY;
        Input.axes["Mouse Y"] = -20;
        Run(0.1f);
        Assert.Equal(new Vector3(60, 30, 0), cam.transform.localEulerAngles);
    }

    [Fact]
    public void TruckShopArrowsWrapOverThreeEntries()
    {
        Play();
        var shop = tm.shop;
        // The shop opens on the first entry. Two steps right reach the third, a third step wraps
        // back to the first, and a step left wraps to the third.
        Assert.Equal("Bus 1:", shop.truckName.text);
        Assert.Equal("Price: 0", shop.Price.text);
        Assert.Equal("Max Speed: 100", shop.maxSpeed.text);
        Assert.Equal("Health: 100", shop.Health.text);
        Assert.Equal("Acceleration: 5", shop.accel.text);
        Assert.Same(shop.truckShop[0].truckImage, shop.truckImage.sprite);
        shop.arrowControl(true);
        shop.arrowControl(true);
        Assert.Equal("Bus 3:", shop.truckName.text);
        Assert.Equal("Price: 20000", shop.Price.text);
        shop.arrowControl(true);
        Assert.Equal("Bus 1:", shop.truckName.text);
        shop.arrowControl(false);
        Assert.Equal("Bus 3:", shop.truckName.text);
    }

    [Fact]
    public void TrafficSpawnsInTheRingDrivesOnAndLeaves()
    {
        Play();
        var spawner = GameObject.Find("Traffic").GetComponent<spawnbotonwp>();
        // One car spawns on the first frame, placed on its spawn waypoint and heading to that
        // waypoint's first next one. After five seconds there are three, and the first has moved
        // on. With the bus 1000 units away, every car is removed.
        Assert.Equal(1, spawner.currentCountBot);
        var car = GameObject.Find("TrafficCar(Clone)").GetComponent<Car>();
        Assert.InRange(car.agent.speed, 15, 22);
        Assert.Equal(car.pustWP.position, car.transform.position);
        var first = car.currentWP;
        Assert.Same(car.pustWP.GetComponent<WP>().next_wps[0], first);
        Run(5);
        Assert.Equal(3, spawner.currentCountBot);
        Assert.NotSame(first, car.currentWP);
        bus.transform.position = new Vector3(1000, 0, 0);
        Run(0.1f);
        Assert.Equal(0, spawner.currentCountBot);
        Assert.Null(GameObject.Find("TrafficCar(Clone)"));
    }

    [Fact]
    public void WaypointsDrawALineToEachNextWaypoint()
    {
        Play();
        var wp = GameObject.Find("WP0");
        // The added null entry must be skipped, so exactly one magenta line is drawn. Both of its
        // ends are at height 0.2.
        wp.GetComponent<WP>().next_wps.Add(null);
        Gizmos.lines.Clear();
        wp.SendMessage("OnDrawGizmos");
        var line = Assert.Single(Gizmos.lines);
        Assert.Equal((new Vector3(0, 0.2f, 60), new Vector3(40, 0.2f, 60), Color.magenta), line);
    }

    [Fact]
    public void LoadingHidesTheSteeringWheelUntilItEnds()
    {
        Play();
        var car = bus.GetComponent<RCCCarControllerV2>();
        // During loading the steering wheel is hidden. After three seconds the loading object is
        // gone and the wheel texture is GControler's.
        Assert.Null(car.steeringWheelTexture);
        Run(3);
        Assert.Same(gc.steer, car.steeringWheelTexture);
        Assert.Null(GameObject.Find("Loading"));
    }

    [Fact]
    public void MissionFailedBannerHoldsRisesAndHides()
    {
        Play();
        var banner = GameObject.Find("Canvas").transform.Find("MissionFailed").GetComponent<RectTransform>();
        // The banner stays at y = 0 for two seconds, is near 170 to 210 one second later, and
        // within three more is hidden and reset to 0. Enabling it again sets failed.
        banner.gameObject.SetActive(true);
        Run(2);
        Assert.Equal(0, banner.anchoredPosition.y);
        Run(1);
        Assert.InRange(banner.anchoredPosition.y, 170, 210);
        Run(3);
        Assert.False(banner.gameObject.activeSelf);
        Assert.Equal(0, banner.anchoredPosition.y);
        banner.gameObject.SetActive(true);
        Assert.True(banner.GetComponent<missFailed>().failed);
    }

    [Fact]
    public void DamageFlashFadesToTransparentRed()
    {
        Play();
        var flash = GameObject.Find("DamageFlash");
        // The flash starts red and fades over about a second: it is part-faded at 0.5 s, then
        // fully transparent red with the damage flag cleared.
        flash.GetComponent<fader>().damageShow();
        Run(0.5f);
        Assert.InRange(flash.GetComponent<Image>().color.a, 0.01f, 0.99f);
        Run(0.6f);
        Assert.Equal(new Color(1, 0, 0, 0), flash.GetComponent<Image>().color);
        Assert.False(flash.GetComponent<fader>().damage);
    }

    [Fact]
    public void HiddenButtonIsSwitchedOffButStaysActive()
    {
        Play();
        var hidden = GameObject.Find("HiddenButton");
        Assert.False(hidden.GetComponent<Image>().enabled);
        Assert.False(hidden.GetComponent<Button>().enabled);
        Assert.True(hidden.activeSelf);
    }

    [Fact]
    public void ArrowTurnsTowardItsTarget()
    {
        Play();
        // A target 90 degrees away turns the arrow's yaw to 90 within one frame. With no target
        // the arrow keeps the rotation it was given.
        tm.AL.target = tm.misCube[0];
        Run(0.1f);
        Assert.Equal(90, tm.AL.transform.rotation.eulerAngles.y, 3);
        tm.AL.target = null;
        tm.AL.transform.rotation = Quaternion.identity;
        Run(0.1f);
        Assert.Equal(0, tm.AL.transform.rotation.eulerAngles.y);
    }
}
