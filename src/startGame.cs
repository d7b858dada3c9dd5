using UnityEngine;

public class startGame : MonoBehaviour
{

    public GameObject map;

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Loads the scene at build index 1.
    /// </summary>
    public void START()
    {
        Application.LoadLevel(1);
    }
}
