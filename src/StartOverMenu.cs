using UnityEngine;
using UnityEngine.UI;
/*.-------.
  | Title |
  |.-----.|
  ||     |o|
  |'-----'-|
  |StartOver|
  '---------'
  scene gallavio is list in build index, until automated
  */
public class StartOverMenu : MonoBehaviour {
	private Text t; //for changing the color of the text, found on the object this script is attached to
	/// <summary>
	/// Left at its default, this is transparent, and Exit would hide the text.
	/// </summary>
	public Color originalColor; //color of the Button without hover, plus used to reset title back to this color

	// Use this for initialization
	void Start () {
		// Needs a Text on the same object, or Hover and Exit fail.
		t = GetComponent<Text> ();
	}
	
	//Colors Button Yellow
	public void Hover()
	{
		t.color = Color.yellow;
	}

	//Sets Color back to original color
	public void Exit()
	{
		t.color = originalColor;
	}

	//method for button use
	public void Click()
	{
		// The scene must be listed in the build settings to load.
		Utils.LoadScene("Gallavio");
	}
}
