/*
 * Shop carousel: arrowControl moves the index i, and setItemId copies that truckShop entry's name,
 * price, stats and sprite into the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class truckShopManager : MonoBehaviour {
    [System.Serializable]
    public struct truckId
    {
        public string truckName;
        public int Price;
        public int maxSpeed;
        public int Health;
        public int accel;
        public Sprite truckImage;
    }

    public Text truckName, Price, maxSpeed, Health, accel;
    public truckId[] truckShop = new truckId[5];
    public Image truckImage;
    public  int i;
    
	// Use this for initialization
	void Start () {
        // Replaces any assigned truckImage with the Image on this object before the first display.
        truckImage = GetComponent<Image>();
        setItemId();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void setItemId()
    {
        truckName.text = truckShop[i].truckName+":";
        Price.text = "Price: " +truckShop[i].Price.ToString();
        maxSpeed.text = "Max Speed: " + truckShop[i].maxSpeed.ToString();
        Health.text = "Health: " + truckShop[i].Health.ToString();
        accel.text = "Acceleration: " + truckShop[i].accel.ToString();
        truckImage.sprite = truckShop[i].truckImage;
    }
    public void arrowControl(bool right)
    {
        if (right)
        {
            i++;
        }
        else
        {
            i--;
        }
        // Wraps within 0 to 2, so only the first three entries are reachable; for example,
        // stepping left from 0 gives 2.
        if(i>2)
        {
            i = 0;
        }
        if (i < 0 )
        {
            i = 2;
        }
        setItemId();
    }
}
