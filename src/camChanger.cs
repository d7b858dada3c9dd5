/*
 * Steps the RCCCarCamera on this object through three fixed presets of height, height offset and
 * distance.
 */
using UnityEngine;

public class camChanger : MonoBehaviour {
    private int idCam;
    public void CamChange()
    {
        // idCam goes 1, 2, 0, …, so the first call selects preset 1 (height 32, distance 9).
        idCam++;
        if(idCam>2)
        {
            idCam = 0;
        }
        if (idCam==0)
        {
            GetComponent<RCCCarCamera>().height = 12f;
            GetComponent<RCCCarCamera>().heightOffset = 6;
            GetComponent<RCCCarCamera>().distance = 20;
        }
        else if(idCam == 1)
        {
            GetComponent<RCCCarCamera>().height = 32;
            GetComponent<RCCCarCamera>().heightOffset = 6;
            GetComponent<RCCCarCamera>().distance = 9f;
        }
        else if (idCam == 2)
        {
            GetComponent<RCCCarCamera>().height = 10;
            GetComponent<RCCCarCamera>().heightOffset = 8f;
            GetComponent<RCCCarCamera>().distance = 5f;
        }
    }
}
