/*
 * Moves a passenger toward the point named ppoint and boards it onto a bus, or swaps it for a
 * doll. Each frame it looks up the point and the first bus found among three names. It walks only
 * while within 15 units, with the bus nearly stopped and its door open. Boarding destroys the
 * passenger and raises the bus manager's PP count; a hard hit zeroes container health instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class peoples : MonoBehaviour {

    private Animator animator;
    public Transform p;
    public GameObject car;
    public GameObject doll;
    public TruckManager TM;

    public GameObject door;
    // Use this for initialization
    public void Start () {
        animator = GetComponent<Animator>();
        animator.speed = 1;
	}
	
	// Update is called once per frame
	void Update () {

        p = GameObject.Find("ppoint").transform;
        if (GameObject.Find("Bus_1") != null)
        {
            car = GameObject.Find("Bus_1");
        }
        else if (GameObject.Find("Bus_2") != null)
        {
            car = GameObject.Find("Bus_2");
        }
        else if (GameObject.Find("Bus_3") != null)
        {
            car = GameObject.Find("Bus_3");
        }
        TM = car.GetComponent<TruckManager>();
        float distance = (p.position - transform.position).magnitude;
        if (distance < 15 && car.GetComponent<Rigidbody>().velocity.magnitude < 1 && TM.doorisopened == true)
        {
            animator.speed = 1;
            transform.LookAt(p.position);
            Vector3 angles = transform.rotation.eulerAngles;
            // Keeps only the yaw from LookAt, so the passenger stays upright while facing the
            // point.
            transform.rotation = Quaternion.Euler(new Vector3(0, angles.y, 0));
                transform.position += 2 * transform.forward * Time.deltaTime;
            if (distance < 2.5)
            {
                // Destroy is deferred to the end of the frame, so the count below still increases.
                Destroy(this.gameObject);
                TM.PP++;
            }
        }
        else
        {
            animator.speed = 0;
        }
	}

    public void PeopleOpen()
    {
        TM.truckContainer.currentHealth = 0;

        Instantiate(doll, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

	private void OnCollisionEnter(Collision coll)
	{
        if (coll.gameObject.tag == "Player")
        {
            // A player moving under 1 boards the passenger; between 1 and 5 nothing happens.
            if (coll.rigidbody.velocity.magnitude < 1)
            {
                Destroy(this.gameObject);
                TM.PP++;
            }
            if (coll.rigidbody.velocity.magnitude > 5)
            {
                if (doll != null)
                {
                    Instantiate(doll, transform.position, transform.rotation);
                    // Removes the parent object along with this one.
                    Destroy(transform.parent.gameObject);
                    TM.truckContainer.currentHealth = 0;
                    TM.PP = 0;

                    // Expects misCube to hold at least three entries.
                    for (var i = 0; i < 3; i++)
                    {
                        TM.misCube[i].gameObject.SetActive(false);
                    }
            }
            }


        }
	}
}
