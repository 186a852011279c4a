/*
 * Raises a CanvasGroup's alpha to 1 at scene start, after first waiting delay seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeInOverlay : MonoBehaviour 
{
    public CanvasGroup img;

	public float time = 5.0f;
	public float delay = 1.0f;

	// Use this for initialization
	void Start ()
    {
	    StartCoroutine(FadeOverlayToOne(time, delay));
	}

    public IEnumerator FadeOverlayToOne(float t, float delay)
    {
		if(delay > 0.0f)
			yield return new WaitForSeconds (delay);

        // Each frame adds deltaTime / t, so the fade lasts about t seconds: with t = 5, one second
        // of frames adds 0.2.
        while (img.alpha < 1.0f)
        {
            img.alpha += Time.deltaTime / t;
            yield return null;
        }
    }
}
