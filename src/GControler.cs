using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the player's money and upgrade levels across sessions, knows the trucks and shows short
/// messages. Sits on the object "GameControler".
/// </summary>
public class GControler : MonoBehaviour
{
    [System.Serializable]
    public struct Stats
    {
        public int lvlHealth;
        public int lvlFuel;
        public int lvlSpeed;
        public int lvlAcceleration;
    }

    public Stats stats;
    public int money;
    public int idTruck;
    public GameObject[] truckChanger;
    public Texture2D steer;
    public Text message;

    void Awake()
    {
        // Saved progress wins over the scene's starting money.
        money = PlayerPrefs.GetInt("money", money);
        stats.lvlHealth = PlayerPrefs.GetInt("lvlHealth");
        stats.lvlFuel = PlayerPrefs.GetInt("lvlFuel");
        stats.lvlSpeed = PlayerPrefs.GetInt("lvlSpeed");
        stats.lvlAcceleration = PlayerPrefs.GetInt("lvlAcceleration");
    }

    void Start()
    {
        // Fills the current truck's health and fuel from the levels.
        truckChanger[idTruck].GetComponent<TruckManager>().SetVariables();
    }

    public void TextShow(string text, Color color)
    {
        message.text = text;
        message.color = color;
    }

    public void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("lvlHealth", stats.lvlHealth);
        PlayerPrefs.SetInt("lvlFuel", stats.lvlFuel);
        PlayerPrefs.SetInt("lvlSpeed", stats.lvlSpeed);
        PlayerPrefs.SetInt("lvlAcceleration", stats.lvlAcceleration);
        PlayerPrefs.Save();
    }
}
