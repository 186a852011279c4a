using UnityEngine;

public class Mansion : MonoBehaviour {

    private void Awake()
    {
        // Freezes the game on load; Mouse.Start sets timeScale back to 1. While it is 0, fades
        // driven by deltaTime do not advance.
        Time.timeScale = 0f;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
