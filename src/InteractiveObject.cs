using UnityEngine;

/// <summary>
/// Calls Action when the player presses E inside the trigger with this object in the middle half of
/// the view.
/// </summary>
public class InteractiveObject : MonoBehaviour
{
    // E is read in Update, where its key-down frame is never missed, and held for the next physics
    // step, where OnTriggerStay runs.
    private bool ePressed, eQueued;

    void Update() {
        if(Input.GetKeyDown(KeyCode.E))
            eQueued = true;
    }

    void FixedUpdate() {
        ePressed = eQueued;
        eQueued = false;
    }

    void OnTriggerStay(Collider col) {
        if(col.gameObject.tag == "Player")
        {
            Vector3 screenPos = Camera.main.WorldToViewportPoint(gameObject.transform.position);
            if(screenPos.x > .25 && screenPos.x < .75 && screenPos.y > .25 && screenPos.y < .75 && ePressed)
            {
                Action();
            }
        } 
    }

    public virtual void Action() {
        Debug.Log("Perform Action");
    }
}
