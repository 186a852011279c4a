/*
 * Runs the game-over screen. The game-over overlay fades in, and then the main camera is switched
 * off. After that, the cameras array cycles forever while the play-again and main-menu groups fade
 * in alongside it. Each step resets and hides the current child, then shows the next one and
 * starts its fades.
 */
using UnityEngine;
using System.Collections;

public class CameraPan : MonoBehaviour {

	public GameObject[] cameras;
	public CanvasGroup gameOver, playAgain, mainMenu;
	public int current;
	public float fadeTime;
	public float interval;

	// Use this for initialization
	void Start () {
		StartCoroutine (FadeOverlayToOne(fadeTime));
		// Starting at the last index makes MainLoop's first step wrap around to camera 0.
		current = cameras.Length - 1;
	}
	
	// Update is called once per frame
	void Update () {
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}

	public IEnumerator FadeOverlayToOne(float t) {
        while (gameOver.alpha < 1.0f)
        {
            gameOver.alpha += Time.deltaTime / t;
			yield return null;
		}
        Camera.main.gameObject.SetActive(false);
        StartCoroutine(MainLoop());
        while (playAgain.alpha < 1.0f)
        {
            playAgain.alpha += Time.deltaTime / t;
            mainMenu.alpha += Time.deltaTime / t;
            yield return null;
        }
    }

    IEnumerator MainLoop() {
		while (true) {
			cameras[current].GetComponent<CameraPanChild>().Reset();
			cameras[current].SetActive(false);
			current++;
			if (current == cameras.Length)	current = 0;
			cameras[current].SetActive(true);
			cameras[current].GetComponent<CameraPanChild>().CommenceMovement();
			// Each camera stays for its child's summed fade timings plus interval.
			yield return new WaitForSeconds(cameras[current].GetComponent<CameraPanChild>().GetTime() + interval);
		}
	}
}
