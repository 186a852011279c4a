/*
 * Bobs the object around its starting height on a sine wave, with y = y0 + amplitude · sin(speed ·
 * time). Its x and z follow any other movement.
 */
using UnityEngine;

public class Hover : MonoBehaviour
{
	private float y0;
	public float amplitude;
	public float speed;
	public bool active = false;

	void Start()
	{
        y0 = transform.position.y;
	}

	void Update()
	{
		Vector3 currentPosition = transform.position;
		currentPosition.y = y0 + amplitude * Mathf.Sin(speed * Time.time);
		transform.position = currentPosition;
	}
}
