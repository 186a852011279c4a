/*
 * Fades a camera's overlay image out after delay_fadeOut, keeps it clear for duration_show, then
 * fades it back in after delay_fadeIn. Reset returns the transform to orig. GetTime sums the
 * timings so CameraPan knows when to switch.
 */
using UnityEngine;
using System.Collections;

public class CameraPanChild : MonoBehaviour {

	public Vector3 orig;
	public CanvasGroup img;
	public float delay_fadeIn;
	public float duration_fadeIn;
	public float duration_show;
	public float delay_fadeOut;
	public float duration_fadeOut;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

	public void Reset() {
		transform.localPosition = orig;
	}

	public void CommenceMovement() {
		StartCoroutine (FadeOverlayToZero ());
	}

	public IEnumerator FadeOverlayToZero() {
		if (delay_fadeOut > 0)
			yield return new WaitForSeconds (delay_fadeOut);

		while (img.alpha > 0.0f)
        {
            img.alpha -= Time.deltaTime / duration_fadeOut;
			yield return null;
		}

		yield return new WaitForSeconds (duration_show);
		StartCoroutine (FadeOverlayToOne ());
	}

	public IEnumerator FadeOverlayToOne() {
		if (delay_fadeIn > 0)
			yield return new WaitForSeconds (delay_fadeIn);

        while (img.alpha < 1.0f)
        {
            img.alpha += Time.deltaTime / duration_fadeIn;
			yield return null;
		}
	}

	public float GetTime() {
		// Example: 1 + 2 + 3 + 0.5 + 2 gives 8.5 seconds, and CameraPan adds its interval on top.
		return delay_fadeIn + duration_fadeIn + duration_show + delay_fadeOut + duration_fadeOut;
	}
}
