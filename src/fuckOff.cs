using UnityEngine;
using UnityEngine.UI;

public class fuckOff : MonoBehaviour
{ public int lvlSusla;
    public Image[] upgradeI = new Image[10];
    public Sprite grade;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Sets the first lvlSusla images to grade each frame; lvlSusla must not exceed
        // upgradeI.Length.
        for (int i=0;i<=lvlSusla-1;i++)
        {
            upgradeI[i].sprite = grade;
        }
    }
}
