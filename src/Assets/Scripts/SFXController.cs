/*
 * Plays one-shot sound effects for game events through this object's AudioSource. Start finds the
 * tagged Data object and sets the volume to full or silent from its sfx flag. The volume is
 * static, so every instance shares the last value set. The play methods rely on Start having run
 * first.
 */
using UnityEngine;

public class SFXController : MonoBehaviour {

	public DataController dc;
	public static float sfxVolume;

	public AudioClip Selection;
	public AudioClip Jump;
	public AudioClip CollectFood;
	public AudioClip Land;
	public AudioClip Success;
	public AudioClip Death;
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
		// The sfx flag is a bool, so effects play either at volume 1 or muted at 0, with no level
		// in between.
		sfxVolume = dc.sfx ? 1 : 0;
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void buttonSelected() {
		audioSource.PlayOneShot(Selection, sfxVolume);
	}

	public void playCollectedFood() {
		audioSource.PlayOneShot(CollectFood, sfxVolume);
	}

	public void playJump() {
		audioSource.PlayOneShot(Jump, sfxVolume);
	}

	public void playLand() {
		audioSource.PlayOneShot(Land, sfxVolume);
	}

	public void playSuccess() {
		audioSource.PlayOneShot(Success, sfxVolume);
	}

	public void playDeath() {
		audioSource.PlayOneShot(Death, sfxVolume);
	}
}
