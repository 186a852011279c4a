using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu text that turns yellow on hover, returns to originalColor on exit, and loads the Playtest
/// scene when clicked.
/// </summary>
public class MainMenuPlaytest : MonoBehaviour {
	private Text t;
	public Color originalColor;
	void Start () 
	{
		t = GetComponent<Text> ();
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
        Utils.LoadScene("Playtest");
	}
}
