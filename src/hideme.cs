using UnityEngine;
using UnityEngine.UI;

public class hideme : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        // The object stays active; only its image and clicks are switched off.
        GetComponent<Image>().enabled = false;
        GetComponent<Button>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
