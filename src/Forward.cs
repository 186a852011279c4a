using UnityEngine;

public class Forward : MonoBehaviour {

	public int speed;
	public Rigidbody rigid;
	public float angle;

	// Use this for initialization
	void Start () {
		rigid = GetComponent<Rigidbody> ();

		// Turns forward by angle degrees about world up, so 90 gives +X.
		Vector3 direc = Quaternion.AngleAxis (angle, Vector3.up) * Vector3.forward;
		rigid.velocity = direc * speed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
