using UnityEngine;

/// <summary>
/// Calls Action when the player presses E inside the trigger with this object in the middle half of
/// the view.
/// </summary>
public class InteractiveObject : MonoBehaviour
{
    void OnTriggerStay(Collider col) {
        if(col.gameObject.tag == "Player")
        {
            Vector3 screenPos = Camera.main.WorldToViewportPoint(gameObject.transform.position);
            if(screenPos.x > .25 && screenPos.x < .75 && screenPos.y > .25 && screenPos.y < .75 && Input.GetKeyDown(KeyCode.E))
            {
                Action();
            }
        } 
    }

    public virtual void Action() {
        Debug.Log("Perform Action");
    }
}
