/*
 * Plays the credits. It starts a full-screen image transparent, fades in the developers, music and
 * thank-you texts (each with its child texts) over two seconds each on a timed sequence, then
 * fades the image to opaque and loads MainMenuGamma.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Credits_Controls : MonoBehaviour 
{
    public GameObject developers;
    public GameObject music_collab;
    public GameObject thank_you;
    public GameObject fadeout;
    
    void Start()
    {
        Debug.Log("Start fade in ");
        // Starting the image at alpha 0 makes the later CrossFadeAlpha to 1 a fade in from
        // transparent.
        this.fadeout.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);

        StartCoroutine(MainLoop());
    }

    void Update()
    {
    }
    
    /// <summary>
    /// Timeline from start: developers at 0.3 s, music at 2.0 s, thank you at 3.7 s, image fade at
    /// 6.7 s, scene load at 8.2 s.
    /// </summary>
    IEnumerator MainLoop()
    {
        yield return new WaitForSeconds(0.3f);
        this.FadeInText(this.developers);

        yield return new WaitForSeconds(1.7f);
        this.FadeInText(this.music_collab);

        yield return new WaitForSeconds(1.7f);
        this.FadeInText(this.thank_you);

        yield return new WaitForSeconds(3.0f);

        // The fade takes 1 s and ignores time scale; the 1.5 s wait after it lets it finish before
        // the scene loads.
        this.fadeout.GetComponent<Image>().CrossFadeAlpha(1.0f, 1.0f, true);

        yield return new WaitForSeconds(1.5f);

        Utils.LoadScene("MainMenuGamma");

        yield return null;
    }

    private void FadeInText(GameObject text)
    {
        StartCoroutine(Utils.FadeTextToOne(2.0f, text.GetComponent<Text>(), 0.0f));

        // GetComponentsInChildren also returns a Text on the object itself, so that Text is passed
        // to FadeTextToOne a second time.
        foreach(Text t in text.GetComponentsInChildren<Text>())
        {
            StartCoroutine(Utils.FadeTextToOne(2.0f, t, 0.0f));
        }
    }
}
