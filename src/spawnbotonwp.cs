using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class spawnbotonwp : MonoBehaviour {

    public GameObject[] carPrefs;
    private WP[] WayPoints;
    public int maxCountBot;
    public int currentCountBot;
    public int maxDistanse;
    public int minDistanse;
    public GameObject car;

    private Transform wpForCar;

    void Awake()
    {
        WayPoints = GetComponentsInChildren<WP>();
    }
	
	// Update is called once per frame
	void Update () {
        if (car)
        {
            // Only one random waypoint is tried per frame, so spawns are spread over several
            // frames.
            wpForCar = WayPoints[Random.Range(0, WayPoints.Length)].transform;
            var next = wpForCar.GetComponent<WP>().next_wps;

            // A bot spawns only within the ring between minDistanse and maxDistanse from the car,
            // only while under maxCountBot, and only at a waypoint with a first successor.
            if (Vector3.Distance(car.transform.position, wpForCar.position) < maxDistanse && Vector3.Distance(car.transform.position, wpForCar.position) > minDistanse && currentCountBot < maxCountBot && next.Count > 0 && next[0] != null)
            {
                var _car = Instantiate(carPrefs[Random.Range(0, carPrefs.Length)], wpForCar.position, Quaternion.identity) as GameObject;

                _car.GetComponent<Car>().pustWP = wpForCar;
                // The bot starts driving toward the first successor of its spawn waypoint.
                _car.GetComponent<Car>().currentWP = wpForCar.GetComponent<WP>().next_wps[0].transform;
                _car.GetComponent<Car>().spawner = this;
                // The integer overload returns 15 through 22.
                _car.GetComponent<Car>().agent.speed = Random.Range(15, 23);

                currentCountBot++;
            }
        }
    }
}
