using UnityEngine;

public class PullLeverToContinue : MonoBehaviour {

    public DingleWalkToNextTrigger dingle;
    public Lever objective;

	// Use this for initialization
	void Start () {
        // A sibling trigger must exist. It is held until the lever reports activated.
        dingle = gameObject.GetComponent<DingleWalkToNextTrigger>();
        dingle.completeTutorial = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(objective.activated)
        {
            dingle.completeTutorial = true;
        }
	}
}
