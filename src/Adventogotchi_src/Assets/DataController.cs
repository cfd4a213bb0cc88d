using UnityEngine;

public class DataController : MonoBehaviour
{
    public static DataController instance;

    public int currLevel;
    public int highestLevel;
    public int startLvl;

    private void Awake()
    {
        if (instance)
            DestroyImmediate(gameObject);
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
