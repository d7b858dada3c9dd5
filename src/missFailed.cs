/*
 * Shows a failure panel: after two seconds enabled it slides up at 200 units per second until its
 * anchored y reaches 722, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class missFailed : MonoBehaviour {

    public bool failed;

    float timer;

	// Use this for initialization
	void Start () {
        timer = 2;
	}

    void OnEnable()
    {
        failed = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (GetComponent<RectTransform>().anchoredPosition.y >= 722)
        {
            failed = false;
            // Update still finishes this frame, so the else branch below resets the timer and
            // position before the object goes inactive.
            gameObject.SetActive(false);
        }

        if (failed == true)
        {
            gameObject.SetActive(true);
            if (timer <= 0)
            {
                transform.Translate(Vector3.down * 200 * -Time.deltaTime);
            }
            else
            {
                timer -= Time.deltaTime;
            }
        }
        else
        {
            timer = 2;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
	}
}
