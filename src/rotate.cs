using UnityEngine;

public class rotate : MonoBehaviour {
	public float turnSpeed = 15;

	//Makes Items listed on Items page rotate in place
	void Update () {
		// Scaling by deltaTime makes turnSpeed degrees per second, whatever the frame rate.
		transform.Rotate (Vector3.up, turnSpeed * Time.deltaTime);
	}
}
