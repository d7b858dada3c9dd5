/*
 * Runs one scripted session of the game with no player: it registers the two scenes, loads the
 * menu, calls START on its startGame, then steps frames of 0.02 s while standing in for both
 * player and physics. The steps keep their order. A mission is taken, passengers board, the bus
 * drives to the arrow's target and delivers, an upgrade is bought and the bus refuels, with a
 * printed line after each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part: loads the menu, clicks START, and plays one short session through the
/// scripts' own buttons, the frame loop and the physics messages the engine would deliver.
/// </summary>
public static class Program
{
    const float Step = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        GameObject.Find("Menu").GetComponent<startGame>().START();
        // This frame runs the pending Start methods, GControler's among them, before the truck's
        // values are read.
        SceneManager.RunFrame(Step);
        var bus = GameObject.Find("Bus_1");
        var tm = bus.GetComponent<TruckManager>();
        var car = bus.GetComponent<RCCCarControllerV2>();
        var gc = tm.GameManager;
        Say($"Truck set up: health {tm.truckContainer.currentHealth}/{tm.truckContainer.maxHealth}, fuel {tm.truckContainer.fuelCurrent}/{tm.truckContainer.fuelMax}, max speed {car.maxspeed}, torque {car.engineTorque}, money {gc.money}");

        tm.MissionSearch(0);
        tm.FinishSet(2);
        var start = tm.AL.target;
        Say($"Mission taken: point {start.GetComponent<CityInfo>().cityId}, destination city {tm.finishCity}");

        bus.transform.position = start.position;
        // Physics is not simulated, so entering the point's trigger is reported by hand;
        // SendMessage calls OnTriggerEnter on every MonoBehaviour of the bus.
        bus.SendMessage("OnTriggerEnter", start.GetComponent<Collider>());
        tm.OpenDoors();
        Say($"Parked at city {tm.startCity} with the doors open");
        // Capped at 500 frames, 10 s at this step, in case boarding never sets missionTaked.
        for (int i = 0; i < 500 && !tm.truckContainer.missionTaked; i++)
        {
            SceneManager.RunFrame(Step);
        }
        Say($"Four passengers aboard: mission \"{tm.textConteiner.missionText.text}\", arrow to city {tm.AL.target.GetComponent<CityInfo>().cityId}");

        var target = tm.AL.target;
        bus.SendMessage("OnTriggerExit", start.GetComponent<Collider>());
        Drive(bus, target.position);
        bus.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        tm.OpenDoors();
        bus.SendMessage("OnTriggerStay", target.GetComponent<Collider>());
        Say($"Delivered: \"{gc.message.text}\", money {gc.money}, experience {tm.truckContainer.xpCurrent}, fuel {tm.truckContainer.fuelCurrent:0.00}");

        tm.Upgrade(1);
        Say($"Health upgrade bought: level {gc.stats.lvlHealth}, max health {tm.truckContainer.maxHealth}, money {gc.money}");

        var fuel = GameObject.Find("FuelZone").GetComponent<Collider>();
        bus.SendMessage("OnTriggerEnter", fuel);
        tm.ReSpawn(true);
        // Uncapped: only the truck's own code ends this loop, by clearing isRefuels.
        while (tm.isRefuels)
        {
            SceneManager.RunFrame(Step);
        }
        bus.SendMessage("OnTriggerExit", fuel);
        Say($"Refuelled: fuel {tm.truckContainer.fuelCurrent:0.00}/{tm.truckContainer.fuelMax}, money {gc.money}");
    }

    // Drives straight to the point at 20 m/s, then stops.
    static void Drive(GameObject bus, Vector3 to)
    {
        var body = bus.GetComponent<Rigidbody>();
        // RunFrame moves the bus by velocity times deltaTime, 0.4 m per frame at timeScale 1. That
        // is shorter than the 1 m width of the 0.5 m stop zone, so a straight approach cannot step
        // past it.
        body.velocity = (to - bus.transform.position).normalized * 20;
        while (Vector3.Distance(bus.transform.position, to) > 0.5f)
        {
            SceneManager.RunFrame(Step);
        }
        body.velocity = new Vector3(0, 0, 0);
        // Snaps to the exact point, then one more frame runs Update with the bus at rest.
        bus.transform.position = to;
        SceneManager.RunFrame(Step);
    }

    static void Say(string line) => System.Console.WriteLine(line);
}
