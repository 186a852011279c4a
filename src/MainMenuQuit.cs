using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu text that turns yellow on hover and returns to originalColor on exit. Clicking it quits the
/// application, which has no effect inside the editor.
/// </summary>
public class MainMenuQuit : MonoBehaviour {
    private Text t;
    public Color originalColor;
    void Start() 
	{
        t = GetComponent<Text>();
    }

    public void Hover()
    {
        t.color = Color.yellow;
    }

    public void Exit()
    {
        t.color = originalColor;
    }

    public void Click()
    {
        Application.Quit();
    }
}
