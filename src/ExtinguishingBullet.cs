/*
 * Moves toward target every physics step at bulletSpeed units per second. PlayerLightGun calls
 * SetTarget right after spawning it, because FixedUpdate reads target with no null check.
 */
using UnityEngine;

public class ExtinguishingBullet : MonoBehaviour {
    public Transform target;
    public int bulletSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
        transform.position = Vector3.MoveTowards(transform.position, target.position, bulletSpeed * Time.deltaTime);
	}

    public void SetTarget(Transform t)
    {
        target = t;
    }
}
