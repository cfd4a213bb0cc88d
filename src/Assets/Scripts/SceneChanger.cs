/*
 * Fades a full-screen panel image in when a scene starts and out before loading the next scene,
 * using coroutines that change the image alpha each frame. Alpha moves 2 per second, so a full
 * fade from opaque takes about 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{

	public DataController dc;
    public GameObject fadeTransitionPanel;

    private Image fadeTransitionImage;
    private float fadeFactor = 2f;

    // Start is called before the first frame update
    void Start()
    {
		dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();

		fadeTransitionPanel.SetActive(true);
		fadeTransitionImage = fadeTransitionPanel.GetComponent<Image>();
		StartCoroutine("FadeIn");
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    public void resetScene() {
		// Reloads the current scene by name, using the same fade-out.
		StartCoroutine("FadeOut", SceneManager.GetActiveScene().name);
	}

    public void doFadeOut(string nextScene) {
		StartCoroutine("FadeOut", nextScene);
	}

    public void doFadePartial() {
		StartCoroutine("FadePartial");
	}

	IEnumerator FadeIn() {
		Color c = fadeTransitionImage.color;

		// The loop exits only once alpha drops below 0, so the final alpha is slightly negative.
		while (c.a >= 0) {
            c.a -= (Time.deltaTime * fadeFactor);
			fadeTransitionImage.color = c;
			yield return null;
		}
		yield return null;
	}

    IEnumerator FadeOut(string nextScene) {
		Color c = fadeTransitionImage.color;

		while (c.a <= 1f) {
			c.a += (Time.deltaTime * fadeFactor);
			fadeTransitionImage.color = c;
			yield return null;
		}

        // The scene loads only after the panel is opaque, which hides the switch.
        SceneManager.LoadScene(nextScene);
		yield return null;
	}

    IEnumerator FadePartial() {
		Color c = fadeTransitionImage.color;

		// Stops once alpha passes 0.3, dimming the screen without loading anything.
		while (c.a <= 0.3f) {
			c.a += (Time.deltaTime * fadeFactor);
			fadeTransitionImage.color = c;
			yield return null;
		}
		yield return null;
	}

    public void setCurrLevel(int level) {
		dc.currLevel = level;
	}
}
