using UnityEngine;

public class LevelTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Called from UI events. The scene name must be in the build settings.
    /// </summary>
    public void LoadLevel(string levelName)
    {
        Utils.LoadScene(levelName);
    }

    public void Quit()
    {
        // Application.Quit does nothing in the editor.
        Application.Quit();
    }
}
