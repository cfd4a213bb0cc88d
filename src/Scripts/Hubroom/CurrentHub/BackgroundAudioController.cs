using UnityEngine;
using UnityEngine.SceneManagement;

public class BackgroundAudioController : MonoBehaviour
{
    public DataController dc;
    public static BackgroundAudioController bac;
    private void Awake()
    {
        // The first instance survives scene loads, and any later copy destroys itself. Only one
        // music source plays.
        if (bac == null)
        {
            DontDestroyOnLoad(gameObject);
            bac = this;
        }
        else if (bac != this)
        {
            Destroy(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
        // Music is either full volume or silent, never in between.
        gameObject.GetComponent<AudioSource>().volume = dc.music ? 1 : 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
