/*
 * Recolors this object's UI Text when the pointer hovers, leaves or presses, and loads a scene
 * when clicked. The handlers are public so UI events can call them, and each one logs its own
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameOverMenu : MonoBehaviour 
{
    public Color normal;
    public Color hover;
    public Color click;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void HoverIn()
    {
        print("Hover In");
        this.GetComponent<Text>().color = this.hover;
    }

    public void HoverOut()
    {
        print("Hover Out");
        this.GetComponent<Text>().color = this.normal;
    }

    public void ClickIn()
    {
        print("Click In");
        this.GetComponent<Text>().color = this.click;
    }

    /// <summary>
    /// The scene name comes from the caller, such as an event's string argument, and goes to
    /// Utils.LoadScene unchanged.
    /// </summary>
    public void OnClick(string scene)
    {
        print("On Click");
        Utils.LoadScene(scene);
    }

    public static Dictionary<string, string> labelToScene = new Dictionary<string, string>();
}
