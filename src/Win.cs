using UnityEngine;
using UnityEngine.UI;

public class Win : MonoBehaviour {

    public Text[] texts;

    // Use this for initialization
    void Start () {

        foreach (Text i in texts)
        {
            // Every text starts transparent, waits 7 seconds, then all fade in together over 5
            // seconds.
            StartCoroutine(Utils.FadeTextToOne(5f, i, 7f));
        }
    }
	
	// Update is called once per frame
	void Update () {
        
		
	}
}
