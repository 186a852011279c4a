/*
 * Holds a lightBullet prefab, chargeFired and bulletSpeed, and publishes the instance through S,
 * which is set in Awake.
 */
using UnityEngine;

public class PlayerLightOrigin : MonoBehaviour {
		public static PlayerLightOrigin S;
		public GameObject lightBullet;
		public float chargeFired;
		public float bulletSpeed = 2f;

		void Awake(){
				S = this;
		}
}
