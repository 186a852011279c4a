using UnityEngine;

public class FIllUpLightSourceTOContinue : MonoBehaviour {

    public DingleWalkToNextTrigger dingle;
    public LightSourceGeneratorLights LSG;
 

    // Use this for initialization
    void Start () {
        // Unlike the other tutorial gates, this one also searches children, so the trigger may sit
        // below this object.
        dingle = gameObject.GetComponentInChildren<DingleWalkToNextTrigger>();
        dingle.completeTutorial = false;
    }
	
	// Update is called once per frame
	void Update () {
		// Any nonzero charge, even a small one, lets the guide continue.
		if(LSG.charge != 0)
        {
            dingle.completeTutorial = true;
        }
	}
}
