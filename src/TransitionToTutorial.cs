/*
 * On the first Player entry, fades the canvas group in over two seconds and loads the tutorial
 * scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransitionToTutorial : MonoBehaviour {

    public CanvasGroup cg;
    private bool isCoroutineExecuting;

	// Use this for initialization
	void Start () {
        isCoroutineExecuting = false;
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && !isCoroutineExecuting)
        {
            isCoroutineExecuting = true;
            StartCoroutine(FadeOverlayToOne(2f));
            // The load is timed apart from the fade, so it happens after two seconds whether or
            // not alpha has reached 1.
            Invoke("LoadTutorial", 2f);
             
        }
    }

    void LoadTutorial()
    {
        Utils.LoadScene("tutorial");
    }

    public IEnumerator FadeOverlayToOne(float t)
    {
        while (cg.alpha < 1f)
        {
            cg.alpha += Time.deltaTime / t;
            yield return null;
        }
    }
}
