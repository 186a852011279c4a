using UnityEngine;

public class Maintenance : MonoBehaviour {

	public Vector3 targetPos;
	public Transform relative;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset is added in local space each frame, so it only lines up when both objects
		// share a parent.
		transform.localPosition = relative.localPosition + targetPos;
	}
}
