using UnityEngine;

//A script to create the gui for a crosshair image in the center of the screen
//To disable just disable this script

public class Crosshair : MonoBehaviour {
	
	public Texture2D crosshairImage; //image for your crosshair
	
	/// <summary>
	/// Draws the crosshair texture each GUI pass.
	/// </summary>
	void OnGUI() {
		
		//get the position of the screen center
		float xMin = (Screen.width / 2);
		// The rect's top-left corner sits at screen centre, so the image is drawn offset down and
		// right by its own size.
		float yMin = (Screen.height / 2);
		
		//create the gui texture
		GUI.DrawTexture(new Rect(xMin, yMin, crosshairImage.width, crosshairImage.height), crosshairImage);
		
		
	}
	
}//end of crosshair
