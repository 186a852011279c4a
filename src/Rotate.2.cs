/*
 * Orbits this transform around center about the world up axis at degreesPerSecond. Its yaw turns
 * by the same angle, so it keeps its heading relative to the center. The cursor is kept free each
 * frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Transform center;

	private Vector3 v;

	public float degreesPerSecond = 1;
	// Use this for initialization
	void Start () {
		v = transform.position - center.position;
	}
	
	// Update is called once per frame
	void Update () {
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;


		v = Quaternion.AngleAxis(
			degreesPerSecond * Time.deltaTime,
			Vector3.up) * v;
		
		Vector3 euler = transform.rotation.eulerAngles;
			transform.rotation = Quaternion.Euler (
				new Vector3 (euler.x, euler.y + degreesPerSecond * Time.deltaTime, euler.z));	
		
		transform.position = center.position + v;
	}
} 
