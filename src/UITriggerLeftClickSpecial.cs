/*
 * While the player stays in this trigger, shows the secondary group when the light generator has
 * charge, and the main group once charge drops to zero.
 */
using UnityEngine;

public class UITriggerLeftClickSpecial : MonoBehaviour {
    public UITrigger trigger;
    public LightSourceGeneratorLights gen;
	
	void Start () {
        trigger = GetComponent<UITrigger>();
	}
	
	void Update () {
	
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag != "Player")
        {
            return;
        }
        // Only exact zero reverts, so a negative charge leaves the group unchanged.
        if (gen.charge > 0 && !trigger.switched)
        {
            trigger.Switch();
        } else if (gen.charge == 0 && trigger.switched)
        {
            trigger.Revert();
        }
    }
}
