/*
 * Counts down a timer each frame, hiding the current truck's steering-wheel texture until it
 * expires, then restoring the controller's steer texture and deactivating itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingTimer : MonoBehaviour {

    public float timer;

    public GControler gc;

	// Use this for initialization
	void Start () {
        gc = GameObject.Find("GameControler").GetComponent<GControler>();
    }
	
	// Update is called once per frame
	void Update () {

        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            gc.truckChanger[gc.idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = gc.steer;
            // Deactivating stops Update, so the restore runs once per activation.
            gameObject.SetActive(false);
        }
        else
        {
            gc.truckChanger[gc.idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
        }
	}
}
