/*
 * On start, begins fading the overlay image to opaque and loads the Mansion scene after ten
 * seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IntroSequencePt2 : MonoBehaviour {
    public Image img;

	// Use this for initialization
	void Start () {
		StartCoroutine (NextLevel ());
        StartCoroutine(Utils.FadeOverlayToOne(3.0f, img, 6.5f));
	}

	IEnumerator NextLevel()
	{
        yield return new WaitForSeconds(10);

		Utils.LoadScene("Mansion");
		
		yield break;
	}
} 
