using UnityEngine;

/// <summary>
/// Completes the objective at objectiveIndex each time the player enters the trigger.
/// </summary>
public class CompleteObjective : MonoBehaviour {
	public int objectiveIndex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player") {
			Objectives.S.CompleteObjective (objectiveIndex);
		}
	}
}
