using UnityEngine;

// A truck's spawn point; it has no behaviour of its own.
public class Res_Car : MonoBehaviour
{
}
