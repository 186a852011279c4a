/*
 * Drives the FirstPersonController's stamina. Each physics step while the controller is enabled,
 * stamina drops by STAMINA_DELTA when m_IsWalking is false, and otherwise rises by the same amount
 * unless CatchBreath is running. Each frame the value is capped at the maximum, and falling below
 * the minimum starts CatchBreath, which waits and then restores full stamina.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerStamina : MonoBehaviour {
    public static PlayerStamina S;
	public bool isCatchingBreath = false;
	void Awake(){
		S = this;
	}
	void Update() {
		CheckBounds ();
	}

	void FixedUpdate() {
		// The drain branch doesn't check isCatchingBreath, so stamina can keep falling during the
		// wait; only refilling pauses.
		if(!FirstPersonController.S.m_IsWalking && GetComponent<FirstPersonController>().enabled){
			DrainStamina ();
		} else if (!isCatchingBreath && GetComponent<FirstPersonController>().enabled) {
			ReplenishStamina();
		}
	}

	void DrainStamina() {
		FirstPersonController.S.stamina -= Utils.STAMINA_DELTA;
	}

	void ReplenishStamina() {
		FirstPersonController.S.stamina += Utils.STAMINA_DELTA;
	}

	void CheckBounds() {
		if (FirstPersonController.S.stamina > Utils.STAMINA_MAX) {
			FirstPersonController.S.stamina = Utils.STAMINA_MAX;
		}

		// One CatchBreath at a time; it resets stamina after four seconds.
		if (FirstPersonController.S.stamina < Utils.STAMINA_MIN && !isCatchingBreath) {
			StartCoroutine (CatchBreath ());
		}
	}

	IEnumerator CatchBreath() {
		// Set before the wait, so CheckBounds can't start a second coroutine while this one runs.
		isCatchingBreath = true;
		yield return new WaitForSeconds (Utils.STAMINA_DRAINED_WAIT_TIME);
		// At the end of the wait stamina jumps to the maximum, however far it fell during it.
		FirstPersonController.S.stamina = Utils.STAMINA_MAX;
		isCatchingBreath = false;
	}

}
