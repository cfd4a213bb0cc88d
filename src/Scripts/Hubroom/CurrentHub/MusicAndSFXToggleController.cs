/*
 * Shows and flips the music and sound-effect switches kept on DataController, swapping each
 * button's on or off sprite to match. A change takes effect at once: music by silencing or
 * restoring the background AudioSource, effects through SFXController's static volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicAndSFXToggleController : MonoBehaviour
{
    public DataController dc;
    public GameObject musicObj;
    public GameObject sfxObj;
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite sfxOn;
    public Sprite sfxOff;

    private Image musicImg;
    private Image sfxImg;
    // Start is called before the first frame update
    void Start()
    {
        dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
        musicImg = musicObj.GetComponent<Image>();
        sfxImg = sfxObj.GetComponent<Image>();
        setSprites();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void setSprites()
    {
        musicImg.sprite = dc.music? musicOn : musicOff;
        sfxImg.sprite = dc.sfx ? sfxOn : sfxOff;
    }
    /// <summary>
    /// The flag changes only in memory here; it reaches the file on DataController's next Save.
    /// </summary>
    public void toggleMusic()
    {
        dc.music = !dc.music;
        GameObject.FindGameObjectWithTag("Background Music").GetComponent<AudioSource>().volume = dc.music ? 1 : 0;
        setSprites();
    }
    public void toggleSFX()
    {
        dc.sfx = !dc.sfx;
        SFXController.sfxVolume = dc.sfx ? 1f : 0;
        setSprites();
    }
}
