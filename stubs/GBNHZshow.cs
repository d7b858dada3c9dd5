// Stand-in for the ad display GBNHZshow: it reaches no ad network, it logs each show and counts it.
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
    public int shown;

    public void ShowNow()
    {
        shown++;
        Debug.Log("GBNHZshow: ad " + shown);
    }
}
