/*
 * Menu text that turns yellow on hover, goes back to the inspector-set color on exit, and loads
 * the tutorial scene on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuTutorial : MonoBehaviour {
    Text t;
    public Color originalColor;

    /// <summary>
    /// Caches the Text component; Hover and Exit need it to have run first.
    /// </summary>
    void Start () {
        t = GetComponent<Text> ();
    }

    public void Hover () {
        t.color = Color.yellow;
    }

    public void Exit () {
        t.color = originalColor;
    }
    
    public void Click () {
        Utils.LoadScene ("tutorial");
    }
}
