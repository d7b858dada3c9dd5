using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as their scene files would set them up: build index 0 is
/// the menu, 1 the game.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register run more than once; each scene's place in the list is its
        // build index.
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(Menu);
        SceneManager.scenes.Add(Game);
    }

    public static void Menu()
    {
        Obj("Menu").AddComponent<startGame>();
    }

    public static void Game()
    {
        var gc = Obj("GameControler").AddComponent<GControler>();
        // A starting value only: GControler.Awake replaces it with a saved "money" entry when one
        // exists.
        gc.money = 5000;
        gc.steer = new Texture2D();
        gc.message = Txt("Message");
        Obj("GBNHZshow").AddComponent<GBNHZshow>();

        // Prefabs are kept under an inactive root.
        var prefabs = Obj("Prefabs").transform;
        // Under an inactive root the prefabs never count as active, so Find misses them, frames
        // skip them and they are never woken; Instantiate activates and wakes each clone instead.
        prefabs.gameObject.SetActive(false);
        var doll = Obj("Doll", prefabs);
        var peoples = Obj("Peoples", prefabs);
        for (int i = 0; i < 4; i++)
        {
            // i % 2 and i / 2 set the four people on a 2 by 2 grid, at offsets (0,0), (1,0), (0,1)
            // and (1,1) in x and z from Peoples.
            var one = Obj("People", peoples.transform, i % 2, i / 2).AddComponent<peoples>();
            one.gameObject.AddComponent<Animator>();
            one.doll = doll;
        }
        var trafficCar = Obj("TrafficCar", prefabs);
        trafficCar.tag = "car";
        trafficCar.AddComponent<Rigidbody>();
        trafficCar.AddComponent<NavMeshAgent>();
        trafficCar.AddComponent<Car>();

        var bus = Obj("Bus_1");
        bus.tag = "Player";
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<RCCCarControllerV2>();
        var tm = bus.AddComponent<TruckManager>();
        Obj("ppoint", bus.transform, 2, 0);
        gc.truckChanger = new[] { bus };
        tm.nameTruck = "City bus";
        tm.GameManager = gc;
        tm.once = true;
        tm.Peopll2 = Obj("Peopll2", prefabs);
        // plp holds four entries, one for each Grades object filled below.
        tm.truckContainer = new TruckManager.TruckInfo { startAcceleration = 5, startSpeed = 100, startHealth = 100, startFuel = 100, level = 1, xpMax = 1000, plp = new fuckOff[4] };
        for (int i = 0; i < 4; i++)
        {
            var grades = tm.truckContainer.plp[i] = Obj("Grades" + (i + 1)).AddComponent<fuckOff>();
            grades.grade = new Sprite();
            for (int k = 0; k < 10; k++)
            {
                grades.upgradeI[k] = Img("Grade");
            }
        }
        // An empty prefix names each Text object after its field alone, so the field missionText
        // gives an object named "missionText".
        tm.textConteiner = Texts<TruckManager.TextManager>("");
        var cargoPanel = Obj("CargoPanel");
        // Inactive, so its CargoHealthBar child stays hidden until the panel is switched on.
        cargoPanel.SetActive(false);
        tm.imageConteiner = new TruckManager.ImageContainer
        {
            healthBar = Bar("HealthBar"),
            fuelBar = Bar("FuelBar"),
            cargoHealthBar = Obj("CargoHealthBar", cargoPanel.transform).AddComponent<Image>(),
            xpBar = Img("XpBar"),
            btnMiss = Btn("BtnMiss"),
            btnShop = Btn("BtnShop"),
            btnShop2 = Btn("BtnShop2")
        };
        tm.stopSignal = Bar("StopSignal").gameObject;
        tm.stopSignal.SetActive(false);
        tm.fineFulles = Img("FineFill");
        // Hidden objects start inactive; switching one on later with SetActive(true) runs Awake
        // and OnEnable on it and its children at that moment.
        tm.btnRefuels = Hidden("BtnRefuel");
        tm.btnRepair = Hidden("BtnRepair");
        tm.stop = Hidden("Stop");
        tm.OpenDoorBtn = Hidden("OpenDoorBtn");
        tm.deathWindow = Hidden("DeathWindow");
        tm.gas = Obj("Gas");
        tm.gas.AddComponent<RCCUIController>();
        tm.brake = Obj("Brake");
        tm.brake.AddComponent<RCCUIController>();
        tm.lights = new[] { Obj("Light0"), Hidden("Light1"), Hidden("Light2") };
        tm.AL = Obj("Arrow", bus.transform, 0, 0).AddComponent<ArrowLook>();

        // Mission points in city order; each city's destination entry starts hidden.
        float[] x = { 20, 300, 0 }, z = { 0, 0, 600 };
        tm.misCube = new Transform[3];
        tm.Missions = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var slot = Texts<TruckManager.MissionManager>("Slot" + i);
            slot.nameMission = "Passengers, route " + (i + 1);
            // Rewards grow with each route: 800, 1200 and 1600 money, and 100, 150 and 200
            // experience.
            slot.moneyForMission = 800 + 400 * i;
            slot.xpForMission = 100 + 50 * i;
            tm.misManager[i] = slot;

            var point = Hidden("City" + (i + 1));
            // The point is placed before its LoadPoint is made, because Obj copies the parent's
            // position when it creates the child; LoadPoint lands 8 m along x from the point.
            point.transform.position = new Vector3(x[i], 0, z[i]);
            point.tag = "missionTaker";
            point.AddComponent<Collider>();
            point.AddComponent<CityInfo>().cityId = i + 1;
            var giver = point.AddComponent<missionGiverCargo>();
            giver.LoadPoint = Obj("LoadPoint", point.transform, 8, 0);
            giver.Peoples = peoples;
            tm.misCube[i] = point.transform;
            tm.Missions[i] = Hidden("Mission" + (i + 1));
        }
        // All three zones share (0,0,-100); only their tags tell them apart.
        Zone("FuelZone", "fuel");
        Zone("RepairZone", "repair");
        Zone("GarageZone", "garage");

        // Traffic: a loop of four waypoints inside the ring around the bus.
        var traffic = Obj("Traffic").AddComponent<spawnbotonwp>();
        traffic.carPrefs = new[] { trafficCar };
        traffic.car = bus;
        traffic.minDistanse = 30;
        traffic.maxDistanse = 200;
        traffic.maxCountBot = 3;
        var wps = new WP[4];
        for (int i = 0; i < 4; i++)
        {
            // Under Traffic at the origin, the four waypoints form a 40 m square at (0,60),
            // (40,60), (40,100) and (0,100) in x and z.
            wps[i] = Obj("WP" + i, traffic.transform, i == 1 || i == 2 ? 40 : 0, i < 2 ? 60 : 100).AddComponent<WP>();
        }
        for (int i = 0; i < 4; i++)
        {
            // next is i+1 and prev is i+3, which is i-1 wrapped round, so WP0 leads to WP1 and is
            // reached from WP3.
            wps[i].next_wps = new List<Transform> { wps[(i + 1) % 4].transform };
            wps[i].prev_wps = wps[(i + 3) % 4].transform;
        }

        var cam = Obj("Main Camera", null, 0, -10);
        tm.cam = cam.AddComponent<Camera>();
        cam.AddComponent<Rigidbody>();
        var view = cam.AddComponent<RCCCarCamera>();
        view.height = 12;
        view.heightOffset = 6;
        view.distance = 20;
        cam.AddComponent<camChanger>();
        cam.AddComponent<MouseLook>();

        var shop = tm.shop = Obj("TruckShop").AddComponent<truckShopManager>();
        shop.gameObject.AddComponent<Image>();
        shop.truckName = Txt("ShopName");
        shop.Price = Txt("ShopPrice");
        shop.maxSpeed = Txt("ShopSpeed");
        shop.Health = Txt("ShopHealth");
        shop.accel = Txt("ShopAccel");
        for (int i = 0; i < 3; i++)
        {
            // Bus 1 costs 0, Bus 2 10000 and Bus 3 20000; speed, health and acceleration rise with
            // each bus too.
            shop.truckShop[i] = new truckShopManager.truckId { truckName = "Bus " + (i + 1), Price = 10000 * i, maxSpeed = 100 + 10 * i, Health = 100 + 50 * i, accel = 5 + i, truckImage = new Sprite() };
        }

        Obj("Loading").AddComponent<loadingTimer>().timer = 3;
        // Made without Obj because the RectTransform must replace the Transform before the object
        // gets a parent; the banner is parented next and hidden last.
        var banner = new GameObject("MissionFailed");
        banner.AddComponent<RectTransform>();
        banner.AddComponent<missFailed>();
        banner.transform.parent = Obj("Canvas").transform;
        banner.SetActive(false);
        Img("DamageFlash").gameObject.AddComponent<fader>();
        var hidden = Img("HiddenButton").gameObject;
        hidden.AddComponent<Button>();
        hidden.AddComponent<hideme>();
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float z = 0)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            // The child starts at the parent's position and only then gets its parent, so the x
            // and z offsets below are relative to the parent, and moving the parent later moves
            // the child along.
            g.transform.position = parent.position;
            g.transform.parent = parent;
        }
        g.transform.position += new Vector3(x, 0, z);
        return g;
    }

    static GameObject Hidden(string name)
    {
        var g = Obj(name);
        g.SetActive(false);
        return g;
    }

    static Text Txt(string name) => Obj(name).AddComponent<Text>();

    static Image Img(string name) => Obj(name).AddComponent<Image>();

    static Button Btn(string name) => Obj(name).AddComponent<Button>();

    static Image Bar(string name)
    {
        var bar = Img(name);
        bar.gameObject.AddComponent<flashBar>().colorFlash = Color.red;
        return bar;
    }

    static void Zone(string name, string tag)
    {
        var zone = Obj(name, null, 0, -100);
        zone.tag = tag;
        zone.AddComponent<Collider>();
    }

    // A struct of Texts with each Text on its own object, named after its field.
    static T Texts<T>(string prefix) where T : struct
    {
        // Boxed first: SetValue on a struct variable would change only a copy, whereas here every
        // field is set on the one boxed value that is unboxed at the end.
        object box = new T();
        foreach (var f in typeof(T).GetFields())
        {
            // Fields of any other type keep their defaults.
            if (f.FieldType == typeof(Text))
            {
                f.SetValue(box, Txt(prefix + f.Name));
            }
        }
        return (T)box;
    }
}
