/*
 * Spawns a lightBullet at this object's position, launches it along this object's forward axis at
 * bulletSpeed, and plays the gunshot sound.
 */
using UnityEngine;

public class FireRandomly : MonoBehaviour {
		public GameObject lightBullet;
		public float bulletSpeed = 0f;

		/// <summary>
		/// Fires this instance.
		/// </summary>
		public void Fire() {
				GameObject instance = Instantiate (lightBullet);

				instance.transform.position = gameObject.transform.position;
				instance.GetComponent<Rigidbody> ().velocity = gameObject.transform.forward * bulletSpeed;

				PlayerAudio.S.PlayGunShot ();
		}
}
