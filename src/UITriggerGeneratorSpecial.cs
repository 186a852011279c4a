/*
 * While the player stays in this trigger, switches the attached UITrigger to its secondary group
 * once the generator is fully charged.
 */
using UnityEngine;

public class UITriggerGeneratorSpecial : MonoBehaviour {
    public GeneratorGamma gen;
    public UITrigger trigger;
	void Start () {
        trigger = GetComponent<UITrigger>();
	}
	
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag != "Player")
        {
            return;
        }
        // The switched flag stops the swap from repeating on every physics step.
        if(gen.currentCharge == gen.maxCharge && !trigger.switched)
        {
            trigger.Switch();
        }
    }
}
