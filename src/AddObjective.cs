using UnityEngine;

/// <summary>
/// Adds the objective at objectiveIndex each time the player enters the trigger.
/// </summary>
public class AddObjective : MonoBehaviour {
	public int objectiveIndex = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			Objectives.S.AddObjective (objectiveIndex);
		}
	}
}
