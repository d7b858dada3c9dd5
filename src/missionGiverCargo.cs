using UnityEngine;

public class missionGiverCargo : MonoBehaviour {


    public GameObject LoadPoint;

    public GameObject Peoples;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Spawns one Peoples object at LoadPoint's position and rotation each time it is called.
    /// </summary>
    public void Invis()
    {
        Instantiate(Peoples, LoadPoint.transform.position, LoadPoint.transform.rotation);
    }

    public void RealInvis()
    {
        gameObject.SetActive(false);
    }
}
