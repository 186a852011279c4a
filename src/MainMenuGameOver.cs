using UnityEngine;
using UnityEngine.UI;
/// <summary>	
/// Test Script For Sprint3
/// </summary>
public class MainMenuGameOver : MonoBehaviour {
	private Text t; //for changing the color of the text, found on the object this script is attached to
	public Color originalColor; //color of the Title without hover, plus used to reset title back to this color

	// Use this for initialization
	void Start () {
		// Needs a Text on this object; otherwise Hover and Exit throw.
		t = GetComponent<Text> ();
	}
		
	//Colors Title Yellow
	public void Hover()
	{
		t.color = Color.yellow;
	}

	//Sets Color back to original color
	public void Exit()
	{
		// The default Color is transparent black, so originalColor must be set in the inspector.
		t.color = originalColor;
	}

	//method for button use
	public void Click()
	{
		Utils.LoadScene("MainMenuGamma");
	}
}
