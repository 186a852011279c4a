/*
 * Each frame casts a 1.5-unit ray forward from the second child's position against the Objective
 * layer; when it hits and X_P1 is pressed, it calls Complete on the hit object's Objective
 * component.
 */
using UnityEngine;

public class ObjectiveOriginal : MonoBehaviour {

    public bool objective;

    private int objectivePhysicsLayerMask;
    private RaycastHit hit;

	// Use this for initialization
	void Start () {
        objective = false;
        objectivePhysicsLayerMask = LayerMask.GetMask(Utils.LAYER_OBJECTIVE);

    }
	
	// Update is called once per frame
	void Update () {

        objective = DetermineObjectiveCollision();

        if (objective && Input.GetButtonDown("X_P1"))
        {
            // hit was filled by the raycast made earlier in this same frame.
            hit.transform.gameObject.GetComponent<Objective>().Complete();

        }
	}

    private bool DetermineObjectiveCollision()
    {
        GameObject canvas = this.transform.GetChild(1).gameObject;
        Vector3 start = canvas.transform.position;

        return Physics.Raycast(start, canvas.transform.forward, out hit, 1.5f, objectivePhysicsLayerMask);      
    }
}
