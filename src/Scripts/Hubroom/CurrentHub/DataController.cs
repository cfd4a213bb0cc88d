/*
 * Keeps one set of player settings and progress that lasts across scenes, stored as JSON in a file
 * under the persistent data path. Awake keeps the first instance alive, fills in defaults with
 * Reset, then overwrites them with Load. Save copies the fields into PlayerData and writes them
 * back when the app quits, pauses or loses focus. Other scripts find the instance by its "Data"
 * tag and read or change its public fields directly.
 */
using UnityEngine;
using System.IO;

public partial class DataController : MonoBehaviour
{
    public bool music = true;
    public bool sfx = true;
    public int currLevel;
    public int highestLevel;
    public int money;
    public int topScore;
    string saveTo = "/endless.dat";
    public static DataController control;
    void Awake()
    {
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }
        // Defaults come first, so a missing or unreadable file leaves the values Reset set.
        Reset();
        Load();
    }
    private void OnApplicationQuit()
    {
        Save();
    }
    private void OnApplicationPause()
    {
        Save();
    }
    private void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            Debug.Log("heyya");
            Save();
        }
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.U))
        {
            Save();
            Debug.Log("saved");
        }
        if(Input.GetKeyDown(KeyCode.J))
        {
            Load();
            Debug.Log("Loaded");
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            money++;
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            money--;
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            topScore++;
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            topScore--;
        }
        if(Input.GetKeyDown(KeyCode.H))
        {
            Debug.Log(Application.persistentDataPath);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            Reset();
            Debug.Log("destroyed");
            if (File.Exists(Application.persistentDataPath + saveTo))
            {
                File.Delete(Application.persistentDataPath + saveTo);
            }
        }
    }
    public void Reset()
    {
        music = true;
        sfx = true;
        currLevel = 1;
        highestLevel = 0;
        money = 10;
        topScore = 0;
    }
    public void Save()
    {
        PlayerData data = new PlayerData();
        data.music = music;
        data.sfx = sfx;
        data.currLevel = currLevel;
        data.highestLevel = highestLevel;
        data.money = money;
        data.topScore = topScore;
        File.WriteAllText(Application.persistentDataPath + saveTo, JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + saveTo))
        {
            PlayerData data = null;
            try
            {
                // JsonUtility throws ArgumentException on malformed JSON; the catch leaves data
                // null, so the early return keeps the current values.
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + saveTo));
            }
            catch (System.ArgumentException)
            {
                Debug.Log("file couldn't be read");
            }
            if (data == null)
            {
                return;
            }
            music = data.music;
            sfx = data.sfx;
            currLevel = data.currLevel;
            highestLevel = data.highestLevel;
            money = data.money;
            topScore = data.topScore;
        }
        else
        {
            Debug.Log("file doesn't exist");
        }
    }
}

/// <summary>
/// Field names become the JSON keys, so renaming one stops older save files from restoring that
/// value.
/// </summary>
[System.Serializable]
class PlayerData
{
    public bool music;
    public bool sfx;
    public int currLevel;
    public int highestLevel;
    public int money;
    public int topScore;
}
