/*
 * Runs the player truck's gameplay state. Each frame it drains fuel while the truck moves, carries
 * out paid refuelling and repair, fines speeding inside garage zones, ends the run when health or
 * fuel reaches zero, and refreshes the UI text and bars. Trigger callbacks on tagged colliders
 * switch the refuel, repair, door and fine flags that Update then acts on. A mission is chosen
 * through MissionSearch, FinishSet and MissionSet (reached once PP hits 4), delivered in
 * OnTriggerStay, and paid out by MissionComplite. Upgrade levels stored in GameManager.stats feed
 * the truck limits computed in OnEnable, SetVariables and Upgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckManager : MonoBehaviour

{
    /// <summary>
    /// Per-truck data: the start* values are base stats that upgrade levels add to, and the
    /// current/max pairs drive the UI bars in ImageControler.
    /// </summary>
    [System.Serializable]
    public struct TruckInfo
    {
        /// <summary>
        /// Index into misManager for the pending mission; written by MissionSearch, read by
        /// MissionSet and reset to 0 by dissmis.
        /// </summary>
        public int misId;


        /// <summary>
        /// Base for engineTorque, multiplied by 100 before 250 per acceleration level is added.
        /// </summary>
        public int startAcceleration;
        public int startSpeed;
        public int startHealth;
        public int startFuel;

        /// <summary>
        /// Only displayed, through levelText.
        /// </summary>
        public int level;
        /// <summary>
        /// Divisor for the XP bar fill (xpCurrent / xpMax).
        /// </summary>
        public int xpMax;
        /// <summary>
        /// Raised by xpForMission of each taken slot in MissionComplite.
        /// </summary>
        public float xpCurrent;
        public int maxHealth;
        /// <summary>
        /// Lowered by collision impulses and raised by repair; reaching 0 or below ends the run.
        /// </summary>
        public float currentHealth;
        public int fuelMax;
        /// <summary>
        /// Drained while driving and refilled at 6 units per second during a refuel; reaching 0 or
        /// below ends the run.
        /// </summary>
        public float fuelCurrent;
        /// <summary>
        /// Copied into GameManager.idTruck every frame.
        /// </summary>
        public int idTruck;
        public int movedCargo;
        /// <summary>
        /// True while a mission is active; it disables both shop buttons and shows the cargo panel.
        /// </summary>
        public bool missionTaked;
        /// <summary>
        /// Upgrade writes the new level into plp[0] to plp[3] for health, fuel, speed and
        /// acceleration in that order, so four entries are needed.
        /// </summary>
        public  fuckOff[] plp;
    }
    /// <summary>
    /// One offered mission slot; TextControler copies its name, money and XP into its three Text
    /// labels every frame.
    /// </summary>
    [System.Serializable]
    public struct MissionManager
    {
        /// <summary>
        /// Set by missionGiver and cleared by MissionComplite and dissmis.
        /// </summary>
        public bool misTaked;
        /// <summary>
        /// Written by missionGiver with the finish city id.
        /// </summary>
        public int locationId;
        public string nameMission;
        public int moneyForMission;
        public int xpForMission;
        public int id;
        public Text nameMissionTEXT;
        public Text moneyForMissionTEXT;
        public Text xpForMissionTEXT;
    }
    /// <summary>
    /// UI labels: count* show the next upgrade price or MAX, and info* show the current stats.
    /// </summary>
    [System.Serializable]
    public struct TextManager
    {
        public Text missionText;
        public Text moneyForMissionText;
        public Text xpForMissionText;
        public Text truckNameText;
        public Text levelText;
        public Text moneyCurrentText;

        public Text countHealth;
        public Text countFuel;
        public Text countSpeed;
        public Text countAccel;

        public Text infoHealth;
        public Text infoFuel;
        public Text infoSpeed;
        public Text infoAccel;
    }
    /// <summary>
    /// Bars whose fillAmount is set every frame from current/max ratios, plus buttons gated by
    /// mission state.
    /// </summary>
    [System.Serializable]
    public struct ImageContainer
    {
        public Image healthBar;
        /// <summary>
        /// Only the parent object of this bar is toggled here, to show or hide the cargo panel.
        /// </summary>
        public Image cargoHealthBar;
        public Image fuelBar;
        public Image xpBar;
        /// <summary>
        /// Disabled while a mission is active and re-enabled on completion or when the cargo panel
        /// hides.
        /// </summary>
        public Button btnMiss;
        public Button btnShop,btnShop2;
    }
    public string nameTruck;
    public Camera cam;
    public GameObject[] trailers;
    /// <summary>
    /// startCity comes from the CityInfo of an entered missionTaker trigger; finishCity comes from
    /// FinishSet, is compared with cityId at delivery, and is used 1-based to index misCube.
    /// </summary>
    public int startCity, finishCity;

    /// <summary>
    /// Shown inside garage zones and made to flash while the truck speeds there.
    /// </summary>
    public GameObject stopSignal;
    /// <summary>
    /// Fill shows progress toward the next fine as 1 − timer/10; for example, timer 7.5 gives 0.25.
    /// </summary>
    public Image fineFulles;
    /// <summary>
    /// While true, Update zeroes the pedal inputs and adds fuel until the tank is full.
    /// </summary>
    public bool isRefuels;
    public bool isRepair;
    /// <summary>
    /// Blocks starting a second paid refuel or repair until the current one finishes.
    /// </summary>
    private bool iPressed;
    /// <summary>
    /// Counts hits on objects tagged car: hits one to three raise it to 3, and the fourth resets it
    /// to 0 and calls ShowNow.
    /// </summary>
    public int CollAds;
    /// <summary>
    /// stop is shown and hidden together with the refuel and repair buttons inside their zones.
    /// </summary>
    public GameObject btnRefuels, btnRepair,stop;
    /// <summary>
    /// Toggled by OpenDoors; delivery in OnTriggerStay needs it true and clears it.
    /// </summary>
    public bool doorisopened;
    /// <summary>
    /// Arms a single delivery check; set in the PP branch of Update and cleared by the first check
    /// in OnTriggerStay.
    /// </summary>
    public bool Edet;
    public GameObject OpenDoorBtn;
    /// <summary>
    /// Polled by Update; a value of 4 or more assigns the pending mission and resets it to 0.
    /// </summary>
    public int PP;
    /// <summary>
    /// Indexed by cityId − 1 in MissionSearchSity.
    /// </summary>
    public GameObject[] Missions;
    public GameObject Peopll;
    /// <summary>
    /// Spawned at the load point of the destination on delivery.
    /// </summary>
    public GameObject Peopll2;
    /// <summary>
    /// Its target follows the active mission marker and is cleared on completion.
    /// </summary>
    public ArrowLook AL;
    public TruckInfo truckContainer;
    /// <summary>
    /// Countdown to the next speeding fine; set to 10 on entering or leaving a garage and after
    /// each fine.
    /// </summary>
    private float timer = 5, fineTimer;
    /// <summary>
    /// True while the truck is inside a garage trigger.
    /// </summary>
    private bool fineBool;

    /// <summary>
    /// Three slots; TextControler and the marker loops index 0 to 2.
    /// </summary>
    public MissionManager[] misManager = new MissionManager[3];
    /// <summary>
    /// One marker per city, indexed by cityId − 1 in MissionSet; the search loops read exactly
    /// three.
    /// </summary>
    public Transform[] misCube;
    /// <summary>
    /// Running minimum distance for the nearest-marker searches, reset to a large value before each
    /// search.
    /// </summary>
    private float distToCube;

    public TextManager textConteiner;
    public ImageContainer imageConteiner;

    /// <summary>
    /// Cycled by LightsController, which needs at least three entries.
    /// </summary>
    public GameObject[] lights;
    private int lightId;

    public GameObject city_1;
    public GameObject city_2;
    public GameObject city_3;
    /// <summary>
    /// Their RCCUIController input is forced to 0 at death and during service, and reduced on
    /// collisions.
    /// </summary>
    public  GameObject gas;
    public GameObject brake;
    private CargoManager carg;

    public truckShopManager shop;

    /// <summary>
    /// Holds money, upgrade levels and saving; must be set before OnEnable reads its stats.
    /// </summary>
    public GControler GameManager;

    public GameObject deathWindow;
    public Res_Car mySpawnPoint;
    /// <summary>
    /// Must start true for the death window to appear; it is cleared after the first death
    /// handling.
    /// </summary>
    public bool once;
    private GameObject colledObj;

    /// <summary>
    /// Large value so the first distance compared in a search always wins.
    /// </summary>
    private void Awake()
    {
        distToCube = 999999999.0f;
    }
    /// <summary>
    /// Recomputes fuelMax, maxspeed and engineTorque from the levels; for example, startFuel 100
    /// with lvlFuel 3 gives 160, and startAcceleration 5 with lvlAcceleration 2 gives 500 + 500 =
    /// 1000. Current values and maxHealth are left alone; SetVariables sets those.
    /// </summary>
    private void OnEnable()
    {
        truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
        gameObject.GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;
        gameObject.GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * GameManager.stats.lvlAcceleration;
    }
    /// <summary>
    /// Order per frame: mission assignment, shop buttons, fuel drain, death checks, service, fines,
    /// then the UI refresh, so the UI shows this frame's values.
    /// </summary>
    private void Update()
    {

        // Hides all three markers through RealInvis, arms delivery and closes the doors, then
        // MissionSet shows the finish marker.
        if (PP>=4)
        {
            for (int i = 0; i < 3; i++)
            {
                misCube[i].GetComponent<missionGiverCargo>().RealInvis();
                Edet = true;
                doorisopened = false;
            }
            MissionSet();
            PP = 0;
        }

        // The shop can be used only while no mission is active.
        if (truckContainer.missionTaked)
        {
            imageConteiner.btnShop.interactable = false;
            imageConteiner.btnShop2.interactable = false;
        }
        else
        {
            imageConteiner.btnShop.interactable = true;
            imageConteiner.btnShop2.interactable = true;
        }
        GameManager.idTruck = truckContainer.idTruck;

        // Fuel drains only above speed 1 and outside service; deltaTime/12 is one unit per 12
        // seconds of driving.
        if (truckContainer.fuelCurrent > 0 && gameObject.GetComponent<RCCCarControllerV2>().speed>1)
        {
            if (!isRefuels&&!isRepair)
            {
                truckContainer.fuelCurrent -= (Time.deltaTime / 12);
            }
        }
        // once limits this and the empty tank below to a single run; it must be set true again before
        // the death window can reappear.
        if (truckContainer.currentHealth <= 0&once)
        {
            // Locks the pedals, shows the death window, calls ShowNow, removes the steering wheel
            // texture and freezes time through timeScale 0.
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            deathWindow.SetActive(true);
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            gameObject.GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
            Time.timeScale = 0;
           once = false;
        }
        // Because the health branch clears once first, a frame with both health and fuel at zero
        // runs only the health branch.
        if (truckContainer.fuelCurrent <= 0&once)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            deathWindow.SetActive(true);
            Time.timeScale = 0;
            once = false;
        }
        // Pedals are held at 0 every frame so the truck stays put; at 6 per second, going from 40
        // to 160 fuel takes 20 seconds.
        if (isRefuels)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            truckContainer.fuelCurrent += Time.deltaTime * 6;
            imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = true;
            // Ends the refuel: hides the button, stops the flashing and frees iPressed for the
            // next paid service.
            if (truckContainer.fuelCurrent >= truckContainer.fuelMax)
            {
                isRefuels = false;
                btnRefuels.SetActive(false);
                imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = false;
                iPressed = false;
            }
        }
        // Same as refuelling, at 10 health per second.
        if (isRepair)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;
            truckContainer.currentHealth += Time.deltaTime * 10 ;
            imageConteiner.healthBar.GetComponent<flashBar>().needFlash = true;
            if (truckContainer.currentHealth >= truckContainer.maxHealth)
            {
                isRepair = false;
                btnRepair.SetActive(false);
                imageConteiner.healthBar.GetComponent<flashBar>().needFlash = false;
                iPressed = false;
            }
        }
        if (fineBool)
        {
            fineFulles.fillAmount = ((timer / 10) * -1) + 1;
            // At speed 61 or above the timer counts down, and every 10 seconds of steady speeding
            // deducts 500 if affordable; below 61 the timer resets to 10 and the flashing stops.
            if (gameObject.GetComponent<RCCCarControllerV2>().speed >= 61)
            {
                timer -= Time.deltaTime;
                stopSignal.GetComponent<flashBar>().needFlash = true;
                if (timer <= 0)
                {
                    timer = 10;
                    // With less than 500 money no fine is taken, but the timer still restarts at
                    // 10.
                    if (GameManager.money >= 500)
                    {
                        GameManager.money -= 500;
                        GameManager.TextShow("Money penalty: \n 500", Color.red);
                    }
                }
            }
            else
            {
                stopSignal.GetComponent<flashBar>().needFlash = false;
                timer = 10;
            }
        }
        TextControler();
        ImageControler();
    }
    /// <summary>
    /// Each tag is checked on its own, so one collider could trigger several branches.
    /// </summary>
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("garage"))
        {
            stopSignal.SetActive(true);
            fineBool = true;
            timer = 10;
        }
        if (coll.CompareTag("fuel"))
        {
            // With a full tank no refuel button appears on entry.
            if (truckContainer.fuelCurrent < truckContainer.fuelMax)
            {
                btnRefuels.SetActive(true);
                stop.SetActive(true);

            }
        }
        if (coll.CompareTag("repair"))
        {
            if(truckContainer.currentHealth < truckContainer.maxHealth)
            {
                btnRepair.SetActive(true);
                stop.SetActive(true);

            }
        }
        if (coll.CompareTag("missionTaker"))
        {
            OpenDoorBtn.SetActive(true);
            // Reads cityId from the entered trigger's CityInfo.
            startCity = coll.GetComponent<CityInfo>().cityId;
        }
    }
    /// <summary>
    /// Delivery needs a missionTaker trigger, doors open and Edet set. Both flags are cleared
    /// before the city check, so opening the doors at another city uses up Edet without completing
    /// the mission.
    /// </summary>
    private void OnTriggerStay(Collider coll)
    {
        if (coll.CompareTag("missionTaker"))
        {
            if(doorisopened)
    {
        if (Edet)
        {
        	Edet = false;
            doorisopened = false;
            if (finishCity == coll.GetComponent<CityInfo>().cityId)
            {
                MissionComplite();
                // Spawns at the LoadPoint of this collider's missionGiverCargo.
                Instantiate(Peopll2,coll.GetComponent<missionGiverCargo>().LoadPoint.transform.position,coll.GetComponent<missionGiverCargo>().LoadPoint.transform.rotation );
            }
        }

    }
        }

    }
    public void OpenDoors()
    {
        // A second press closes the doors again.
        doorisopened = !doorisopened;
    }
    /// <summary>
    /// Each zone hides the UI it showed on entry; leaving a garage stops fines.
    /// </summary>
    private void OnTriggerExit(Collider coll)
    {
        if (coll.CompareTag("garage"))
        {
            stopSignal.SetActive(false);
            fineBool = false;
            timer = 10;
        }
        if (coll.CompareTag("fuel"))

        {
            btnRefuels.SetActive(false);
            stop.SetActive(false);

        }
        if (coll.CompareTag("repair"))

        {
            btnRepair.SetActive(false);
            stop.SetActive(false);

        }
        if (coll.CompareTag("missionTaker"))
        {
            OpenDoorBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Damage is half the relative speed; for example, magnitude 8 costs 4 health, and each
    /// positive pedal input loses 8/200 = 0.04.
    /// </summary>
    private void OnCollisionEnter(Collision coll)
    {
        truckContainer.currentHealth -= coll.relativeVelocity.magnitude / 2;
        if(gas.GetComponent<RCCUIController>().input> 0)
        {
            gas.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 200;
          
        }
        if(brake.GetComponent<RCCUIController>().input> 0)
        {
            brake.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 200;

        }
        if (coll.gameObject.CompareTag("car"))
        {
            if (CollAds<=2)
            {
                CollAds++;
            }
            else
            {
                CollAds = 0;
                GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            }
        }
    }

    /// <summary>
    /// Any id below 4 shows that slot's texts; MissionComplite passes 4 to show placeholder dashes.
    /// </summary>
    private void TextMission(int id)
    {
        if (id < 4)
        {
            textConteiner.missionText.text = misManager[id].nameMission;
            textConteiner.moneyForMissionText.text = misManager[id].moneyForMission.ToString();
            textConteiner.xpForMissionText.text = "Experience: " + misManager[id].xpForMission.ToString();
        }
        else
        {
            textConteiner.missionText.text = "-";
            textConteiner.moneyForMissionText.text = "Money: -";
            textConteiner.xpForMissionText.text = "Experience: -";
        }
    }
    /// <summary>
    /// Upgrade prices are 500 + 500 × level (level 2 gives 1500), and level 10 or higher shows MAX,
    /// matching the cap in Upgrade.
    /// </summary>
    private void TextControler()
    {
        for(int i = 0; i < 3; i++)
        {
            misManager[i].nameMissionTEXT.text = misManager[i].nameMission;
            misManager[i].moneyForMissionTEXT.text = "Salary: " + misManager[i].moneyForMission.ToString();
            misManager[i].xpForMissionTEXT.text = "Experience: " + misManager[i].xpForMission.ToString();
        }
        if (GameManager.stats.lvlHealth < 10)
        {
            textConteiner.countHealth.text = (500 + 500 * GameManager.stats.lvlHealth).ToString();
        }
        else
        {
            textConteiner.countHealth.text = "MAX";

        }
        if (GameManager.stats.lvlFuel < 10)
        {
            textConteiner.countFuel.text = (500 + 500 * GameManager.stats.lvlFuel).ToString();
        }
        else
        {
            textConteiner.countFuel.text = "MAX";

        }
        if (GameManager.stats.lvlSpeed < 10)
        {
            textConteiner.countSpeed.text = (500 + 500 * GameManager.stats.lvlSpeed).ToString();
        }
        else
        {
            textConteiner.countSpeed.text = "MAX";

        }
        if (GameManager.stats.lvlAcceleration < 10)
        {
            textConteiner.countAccel.text = (500 + 500 * GameManager.stats.lvlAcceleration).ToString();
        }
        else
        {
            textConteiner.countAccel.text = "MAX";

        }

        textConteiner.infoHealth.text = "Health: " + truckContainer.maxHealth.ToString();
        textConteiner.infoFuel.text = "Fuel: " + truckContainer.fuelMax.ToString();
        textConteiner.infoSpeed.text = "Max Speed: " + gameObject.GetComponent<RCCCarControllerV2>().maxspeed.ToString();
        // Dividing by 100 reverses the ×100 applied to startAcceleration.
        textConteiner.infoAccel.text = "Acceleration: " + (gameObject.GetComponent<RCCCarControllerV2>().engineTorque / 100).ToString();

        textConteiner.levelText.text = truckContainer.level.ToString();
        textConteiner.moneyCurrentText.text = GameManager.money.ToString();

    }
    /// <summary>
    /// The cargo panel is toggled only when its active state differs, so SetActive and btnMiss are
    /// not touched every frame.
    /// </summary>
    private void ImageControler()
    {
        imageConteiner.healthBar.fillAmount = truckContainer.currentHealth / truckContainer.maxHealth;
        imageConteiner.fuelBar.fillAmount = truckContainer.fuelCurrent / truckContainer.fuelMax;
        imageConteiner.xpBar.fillAmount = truckContainer.xpCurrent / truckContainer.xpMax;
        if (truckContainer.missionTaked)
        {
            if (!imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.activeInHierarchy)
            {
                imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.SetActive(true);
                imageConteiner.btnMiss.interactable = false;
            }

        }
        else if (imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            imageConteiner.cargoHealthBar.gameObject.transform.parent.gameObject.SetActive(false);
            imageConteiner.btnMiss.interactable = true;
        }
    }
    
    /// <summary>
    /// For each taken slot it adds XP, money and one moved cargo and blanks the mission texts; it
    /// then clears every slot, hides all markers, re-enables btnMiss, clears the arrow target and
    /// saves.
    /// </summary>
    private void MissionComplite()
    {
        GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();

        for (int i = 0; i < misManager.Length; i++)
        {
            if (misManager[i].misTaked)
            {
                truckContainer.xpCurrent += misManager[i].xpForMission;
                GameManager.money += misManager[i].moneyForMission;
                truckContainer.movedCargo++;
                TextMission(4);
                misManager[i].misTaked = false;
            }
            misManager[i].misTaked = false;
        }
        foreach (Transform miss in misCube)
        {
            miss.gameObject.SetActive(false);
        }
        GameManager.TextShow("MISSION COMPLETE", Color.green);
        imageConteiner.btnMiss.interactable = true;
        AL.target = null;

        // Saved after the payout so the new money persists.
        GameManager.SavePlayerPrefs();


    }
    /// <summary>
    /// mission indexes misManager (0 to 2); the slot's location is set to city, and the mission
    /// texts show that slot.
    /// </summary>
    public void missionGiver(int mission, int city)
    {
        misManager[mission].misTaked = true;
        misManager[mission].locationId = city;
        truckContainer.missionTaked = true;
        TextMission(mission);
    }

    /// <summary>
    /// Same formulas as OnEnable, and also sets maxHealth and refills health and fuel; for example,
    /// startHealth 100 with lvlHealth 4 gives 180.
    /// </summary>
    public void SetVariables()
    {
        truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth;
        truckContainer.currentHealth = truckContainer.maxHealth;
        truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
        truckContainer.fuelCurrent = truckContainer.fuelMax;
        gameObject.GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;
        gameObject.GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * GameManager.stats.lvlAcceleration;
    }

    /// <summary>
    /// Abandons the mission: clears all slots, hides markers and clears missionTaked, so the next
    /// Update re-enables the shop buttons.
    /// </summary>
    public void dissmis()
    {
        for (int i = 0; i < misManager.Length; i++)
        {
            misManager[i].misTaked = false;
        }
        foreach (Transform miss in misCube)
        {
            miss.gameObject.SetActive(false);
        }
        truckContainer.misId = 0;
        truckContainer.missionTaked = false;
    }
    /// <summary>
    /// true buys a refuel for 1000 and false a repair for 1500; the call does nothing while
    /// iPressed is set or money is short. Money is taken up front, and Update does the filling.
    /// </summary>
    public void ReSpawn(bool fuel)
    {
        if (fuel)
        {
            if (!iPressed)
            {

                if (GameManager.money >= 1000)
                {
                    GameManager.money -= 1000;
                    isRefuels = true;
                    iPressed = true;

                }
            }
        }
        else
        {
            if(!iPressed)
            {

                if (GameManager.money >= 1500)
                {
                    GameManager.money -= 1500;
                    isRepair = true;
                    iPressed = true;

                }
            }
        }
    }
    /// <summary>
    /// i from 1 to 4 selects health, fuel, speed or acceleration; other values do nothing. The
    /// price 500 + 500 × current level is charged before the level rises (level 0 costs 500, level
    /// 9 costs 5000), and health and fuel upgrades also refill.
    /// </summary>
    public void Upgrade(int i)
    {
        if (i==1)
        {

            if (GameManager.money >= 500 + 500 * GameManager.stats.lvlHealth)
            {

                if (GameManager.stats.lvlHealth < 10)
                {
                    GameManager.money -= 500 + 500 * GameManager.stats.lvlHealth;
                    GameManager.stats.lvlHealth++;
                    truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth;
                    truckContainer.currentHealth = truckContainer.maxHealth;
                    GameManager.SavePlayerPrefs();
                   truckContainer.plp[0].lvlSusla = GameManager.stats.lvlHealth;

                }
            }
        }
        if (i==2)
        {

            if (GameManager.money >= 500 + 500 * GameManager.stats.lvlFuel)
            {

                if (GameManager.stats.lvlFuel < 10)
                {
                    GameManager.money -= 500 + 500 * GameManager.stats.lvlFuel;
                    GameManager.stats.lvlFuel++;
                    truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
                    truckContainer.fuelCurrent = truckContainer.fuelMax;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[1].lvlSusla = GameManager.stats.lvlFuel;


                }
            }

        }
        if (i==3)
        {

            if (GameManager.money >= 500 + 500 * GameManager.stats.lvlSpeed)
            {

                if (GameManager.stats.lvlSpeed < 10)
                {
                GameManager.money -= 500 + 500 * GameManager.stats.lvlSpeed;
                GameManager.stats.lvlSpeed++;
                gameObject.GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[2].lvlSusla = GameManager.stats.lvlSpeed;


                }
            }

        }
        if (i==4)
        {

            if (GameManager.money >= 500 + 500 * GameManager.stats.lvlAcceleration)
            {

                if (GameManager.stats.lvlAcceleration < 10)
                {
                    GameManager.money -= 500 + 500 * GameManager.stats.lvlAcceleration;
                    GameManager.stats.lvlAcceleration++;
                    gameObject.GetComponent<RCCCarControllerV2>().engineTorque = truckContainer.startAcceleration * 100 + 250 * GameManager.stats.lvlAcceleration;
                    GameManager.SavePlayerPrefs();
                    truckContainer.plp[3].lvlSusla = GameManager.stats.lvlAcceleration;


                }
            }

        }
    }
    /// <summary>
    /// Shows exactly one light and steps 0→1→2→0; since lightId starts at 0, the first call shows
    /// index 1.
    /// </summary>
    public void LightsController()
    {
        foreach (GameObject one in lights)
        {
            one.SetActive(false);
        }
        lightId++;
        if (lightId > 2)
        {
            lightId = 0;
        }
        lights[lightId].SetActive(true);
    }
    /// <summary>
    /// Each strictly closer marker hides all markers, shows itself through Invis, stores id and
    /// retargets AL, so the nearest marker ends up shown; on a tie the earlier index stays.
    /// </summary>
    public void MissionSearch(int id)
    {
        distToCube = 999999999.0f;
        for (int i = 0; i < 3; i++)
        {
            if (Vector3.Distance(transform.position, misCube[i].position) < distToCube)
            {
                distToCube = Vector3.Distance(transform.position, misCube[i].position);
                foreach (Transform miss in misCube)
                {
                    miss.gameObject.SetActive(false);
                }
                misCube[i].gameObject.SetActive(true);

                misCube[i].GetComponent<missionGiverCargo>().Invis();

                truckContainer.misId = id;
                AL.target = misCube[i].transform;
            }
        }
    }
    /// <summary>
    /// Activates the Missions entry of each successively closer marker's city, then deactivates the
    /// nearest one's. With distances 30, 10, 20 city 0's panel stays on; with 10, 20, 30 nothing
    /// stays on.
    /// </summary>
    public void MissionSearchSity(int id)
    {
        distToCube = 999999999.0f;
        int nearest = 0;
        for (int i = 0; i < 3; i++)
        {
            if (Vector3.Distance(transform.position, misCube[i].position) < distToCube)
            {
                distToCube = Vector3.Distance(transform.position, misCube[i].position);
               Missions[misCube[i].GetComponent<CityInfo>().cityId-1].SetActive(true);
              nearest=i;
            }



        }
         Missions[misCube[nearest].GetComponent<CityInfo>().cityId - 1].SetActive(false);

        Debug.Log(misCube[nearest].GetComponent<CityInfo>().cityId + "CityID");

    }
    public void FinishSet(int city)
    {
        finishCity = city;
    }
    /// <summary>
    /// Gives the pending misId slot to finishCity, then shows and targets marker finishCity − 1, so
    /// finishCity must lie between 1 and misCube.Length.
    /// </summary>
    public void MissionSet()
    {
        missionGiver(truckContainer.misId, finishCity);
        misCube[finishCity-1].gameObject.SetActive(true);
        AL.target =  misCube[finishCity-1].transform;
    }
}
