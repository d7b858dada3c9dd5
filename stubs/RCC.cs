// Stand-in for the car controller package (RCC): only the members the game's scripts use. No
// vehicle physics: the car's speed is read off its own Rigidbody each frame.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed;
    public float engineTorque;
    public float speed;
    public Texture2D steeringWheelTexture;

    void Update()
    {
        // km/h from metres a second.
        speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
    }
}

// One pedal of the on-screen controls; input is how far it is pressed.
public class RCCUIController : MonoBehaviour
{
    public float input;
}

public class RCCCarCamera : MonoBehaviour
{
    public float height;
    public float heightOffset;
    public float distance;
}
