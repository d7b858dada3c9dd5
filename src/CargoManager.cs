using UnityEngine;

// The truck's cargo; it has no behaviour of its own.
public class CargoManager : MonoBehaviour
{
}
