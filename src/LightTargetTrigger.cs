/*
 * Records whether the player is inside this trigger and, while the player is there, logs when the
 * player faces roughly toward this object.
 */
using UnityEngine;

public class LightTargetTrigger : MonoBehaviour {
    public bool triggered;
    public GameObject player;

    void Update() {
        if (triggered && shouldHighlight()) {
            Debug.Log("target is in front of me");
        }
    }

    private bool shouldHighlight() {
        Vector3 targetDir = player.transform.position - transform.position;
        // targetDir points from here to the player, so facing straight at this object gives 180°.
        // The 140–160 band accepts a view 20–40° off center.
        float angle = Vector3.Angle(player.transform.forward,targetDir);
        return Mathf.Abs(angle) > 140 && Mathf.Abs(angle) < 160;
    }
    private void OnTriggerEnter(Collider col) {
        if(col.gameObject.tag == "Player") {
            triggered = true;
        }
    }

    private void OnTriggerExit(Collider col) {
        if(col.gameObject.tag == "Player") {
            triggered = false;
        }
    }
}
