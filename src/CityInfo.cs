using UnityEngine;

// Which city a mission point belongs to, counted from 1.
public class CityInfo : MonoBehaviour
{
    public int cityId;
}
