/*
 * Holds the DingleWalkToNextTrigger on this object incomplete at start, then marks it complete
 * once the assigned light gun's ammo equals Utils.AMMO_MAX.
 */
using UnityEngine;

/*
     .----.
   _/__/|   |
  /___//|   |
  |   ||/    |
  |___|/     |
*/

public class ExtraTutStep1 : MonoBehaviour {
    public DingleWalkToNextTrigger tutorialStep;
    public PlayerLightGun LG;


	// Use this for initialization
	void Start () {
        tutorialStep = gameObject.GetComponent<DingleWalkToNextTrigger>();
        tutorialStep.completeTutorial = false;
	}
	
	// Update is called once per frame
	void Update () {
	// Nothing here sets the flag back to false, so a single full reload completes the step.
	if(LG.ammo == Utils.AMMO_MAX)
        {
            tutorialStep.completeTutorial = true;
        }
	}
}
