using UnityEngine;
using UnityEngine.UI;

public class fader : MonoBehaviour
{
    public bool damage;

    float fadeTime;

    Image thisImage;

    void Start()
    {
        thisImage = GetComponent<Image>();
    }


    void Update()
    {

        if (damage)
        {
            fadeTime -= Time.deltaTime;
            if (fadeTime <= 0)
            {
                damage = false;

            }
            // Runs every frame while the flash is active; the image blends toward transparent red
            // with a weight that grows from 0 toward 1 as fadeTime drops from 1 to 0.
            thisImage.color = Color.Lerp(thisImage.color, new Color(1, 0, 0, 0), fadeTime * -1 + 1);
        }
    }

    /// <summary>
    /// Restarts a one-second flash, even if one is already running.
    /// </summary>
    public void damageShow()
    {
        fadeTime = 1;
        damage = true;
    }
}
