using UnityEngine;

// Points the arrow at the current mission target, while there is one.
public class ArrowLook : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target)
        {
            transform.LookAt(target.position);
        }
    }
}
