/*
 * Destroys the topmost object of this hierarchy when the player enters the trigger.
 */
using UnityEngine;

public class TriggerDisappear : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Destroy(this.transform.parent.root.gameObject);
        }
    }
}
