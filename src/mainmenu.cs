/*
 * Drives a menu: pointer events pick a child text by index to highlight, and a click fades the
 * overlay in and the text groups out over duration seconds, then loads the named scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public CanvasGroup img;
    public CanvasGroup[] texts;

    public Color selectedColor, normal;

    private Text[] children;
    private Dictionary<string, string> buttonsToLevels;
    private int currentlySelected = -1;
    public float duration = 3f;

    // Use this for initialization
    void Start () {
        // Only active child Text components are collected, in hierarchy order; the indexes passed
        // to OptionPointerEnter refer to this array.
        children = transform.GetComponentsInChildren<Text>(false);
        buttonsToLevels = new Dictionary<string, string>();
        buttonsToLevels["PlayAgain"] = "IntroSequencePt1";
    }
	
	// Update is called once per frame
	void Update () {
        if (currentlySelected != -1) {
            children[currentlySelected].color = selectedColor;
        }
    }

    public void OptionPointerEnter(int currentlySelected_in)
    {
        currentlySelected = currentlySelected_in;
    }

    public void OptionPointerExit()
    {
       children[currentlySelected].color = normal;
            currentlySelected = -1;
    }

    public void OptionPointerClick(string scene)
    {

        StartCoroutine(FadeOverlayToOne(scene));
    }

    public IEnumerator FadeOverlayToOne(string scene)
    {
        // Each frame moves alpha by deltaTime/duration, so with duration 3 the swap takes about
        // three seconds, and the scene loads once the overlay reaches 1.
        while (img.alpha < 1f)
        {
            img.alpha += Time.deltaTime / duration;
            foreach (CanvasGroup cg in texts)
            {
                cg.alpha -= Time.deltaTime / duration;
            }
            yield return null;
        }

        Utils.LoadScene(scene);
    }
}
