using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a canvas group down to transparent after a delay.
/// </summary>
public class FadeOutOverlay : MonoBehaviour 
{
    public CanvasGroup img;

	public float time = 5.0f;
	public float delay = 1.0f;

	// Use this for initialization
	void Start ()
    {
	    StartCoroutine(FadeOverlayToZero(time, delay));
	}

    public IEnumerator FadeOverlayToZero(float t, float delay)
    {
		if(delay > 0.0f)
			yield return new WaitForSeconds (delay);

        while (img.alpha > 0.0f)
        {
            // Falls 1/t per second, reaching zero after about t seconds.
            img.alpha -= Time.deltaTime / t;
            yield return null;
        }
    }
}
