/*
 * While needFlash is set, pulses this Image between its starting colour and colorFlash; when the
 * flag clears, it restores the starting colour once.
 */
using UnityEngine;
using UnityEngine.UI;

public class flashBar : MonoBehaviour
{
    private Image thisIm;

    public bool needFlash;
    private float timer;
    private bool up;
    private Color startColor;

    private bool colorOne;
    public Color colorFlash;
    // Use this for initialization
    void Start()
    {
        thisIm = GetComponent<Image>();
        timer = 0;
        // Captured once, so colours set on the Image after Start are replaced on restore.
        startColor = thisIm.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (needFlash)
        {
            colorOne = true;
            // timer ramps to 0.6 s and back down, so one full pulse takes about 1.2 s; up starts
            // false, so the first frame only flips it.
            if (up)
            {
                timer += Time.deltaTime;
                thisIm.color = Color.Lerp(startColor, colorFlash, timer / 0.6f);
                if (timer >= 0.6f)
                {
                    up = false;
                }
            }
            else
            {
                timer -= Time.deltaTime;
                thisIm.color = Color.Lerp(startColor, colorFlash, timer / 0.6f);
                if (timer <= 0)
                {
                    up = true;
                }

            }
        }
        else
        {
            // colorOne makes the restore run once per flash rather than every frame.
            if (colorOne)
            {
                thisIm.color = startColor;
                colorOne = false;
            }
        }
    }
}
