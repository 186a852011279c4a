/*
 * Keeps a single objectives list that pauses the game while its canvas is shown. Adding an
 * objective reveals its text entry and flashes that text on screen for a short time, while
 * completing one recolors it and appends a suffix.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objectives : MonoBehaviour {
    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static Objectives S;
    public Color complete;
    public Text[] objectives;
    string lastObjective;
    bool newObjective = false;

	public GUIStyle guistyle;
	float time=0.0f;

    void Start () {
        S = this;
    }

    /// <summary>
    /// Counts the banner time only while an objective is new.
    /// </summary>
    void Update () {
		if(newObjective){
			time += Time.deltaTime;
		}
		// For example, with deltaTime near 0.016 this takes about 157 frames. The timer does not
		// advance while Activate holds timeScale at 0, because deltaTime is then zero.
		if(time >= 2.5f){
			time=0.0f;
			newObjective=false;
		}
    }

    public void Activate () {
        Time.timeScale = 0;
        GetComponent<Canvas> ().enabled = true;
    }

    public void Deactivate () {
        Time.timeScale = 1;
        GetComponent<Canvas> ().enabled = false;
    }

    public void AddObjective (int index) {
        objectives [index].gameObject.SetActive (true);
        lastObjective = objectives [index].text;
        newObjective = true;
    }

    public void CompleteObjective (int index) {
        objectives [index].color = complete;
        // Each call appends the suffix again, so completing the same index twice adds it twice.
        objectives [index].text += " (Complete)";
    }

    void OnGUI()
	{
        if(lastObjective != null && newObjective)
        {
            GUI.Label(new Rect(0, 0, 300, 300), lastObjective, guistyle);
        }
    }
}
