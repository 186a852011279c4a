using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Keeps the NavMesh obstacle enabled only while the linked torch is lit.
/// </summary>
public class tempNavMeshController : MonoBehaviour {
	private NavMeshObstacle obstacle;
	public Torch torch;

	// Use this for initialization
	void Start () {
		obstacle = gameObject.GetComponent<NavMeshObstacle> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the obstacle follows the torch state without events.
		if (torch.lit) {
			obstacle.enabled = true;
		} else {
			obstacle.enabled = false;
		}
	}
}
