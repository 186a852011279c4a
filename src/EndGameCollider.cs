/*
 * Ends the game when the player enters this trigger: it makes the overlay image opaque, fades the
 * canvas group in, and then loads the Credits scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndGameCollider : MonoBehaviour {

    public CanvasGroup cg;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            Color col = cg.gameObject.GetComponent<Image>().color;
            col.a = 1f;
            cg.gameObject.GetComponent<Image>().color = col;

            StartCoroutine(FadeOverlayToOne(2f));

        }
    }

    public IEnumerator FadeOverlayToOne(float t)
    {
        // Each frame adds deltaTime/t, so from alpha 0 with t = 2 the fade takes about two
        // seconds; if alpha is already 1 or more, the scene loads at once.
        while (cg.alpha < 1f)
        {
            cg.alpha += Time.deltaTime / t;
            yield return null;
        }

        LoadWinScene();
    }

    void LoadWinScene()
    {
        Utils.LoadScene("Credits");
    }
}
