/*
 * Shows one of two canvas groups while the player is inside this trigger, starting with the main
 * group. Switch and Revert swap the group and make the new one visible at once.
 */
using UnityEngine;

public class UITrigger : MonoBehaviour {
    public CanvasGroup main;
    public CanvasGroup secondary;
    public CanvasGroup selected;
    public bool switched = false;

    void Start () {
        selected = main;
	}
	
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        // Only the collider tagged Player shows or hides the group.
        if(other.gameObject.tag == "Player")
        {
            selected.alpha = 1;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            selected.alpha = 0;
        }
    }

    /// <summary>
    /// Makes the secondary group visible even when the player is outside the trigger.
    /// </summary>
    public void Switch()
    {
        selected.alpha = 0;
        selected = secondary;
        selected.alpha = 1;
        switched = true;
    }

    public void Revert()
    {
        selected.alpha = 0;
        selected = main;
        selected.alpha = 1;
        switched = false;
    }
}
