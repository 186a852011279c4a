using UnityEngine;

//A script to create the gui for a crosshair image in the center of the screen
//To disable just disable this script

public class Crosshair : MonoBehaviour {
	
	public Texture2D crosshairImage; //image for your crosshair
	
	/// <summary>
	/// Draws the crosshair texture each GUI pass.
	/// </summary>
	void OnGUI() {
		
		//get the position of the screen center, less half the image so that it is centred there
		float xMin = (Screen.width / 2) - (crosshairImage.width / 2);
		float yMin = (Screen.height / 2) - (crosshairImage.height / 2);
		
		//create the gui texture
		GUI.DrawTexture(new Rect(xMin, yMin, crosshairImage.width, crosshairImage.height), crosshairImage);
		
		
	}
	
}//end of crosshair
