using UnityEngine;

/// <summary>
/// Health and ammo holder; ammo is clamped each frame to the range zero to seven.
/// </summary>
public class PlayerState : MonoBehaviour {
    public static PlayerState S;

	public float health=0;
	public float ammo=0;

	void Awake() {
		S = this;
	}

	// Use this for initialization
	void Start () {
		// Start overwrites the inspector values, so these are the real starting amounts.
		health = 5;
		ammo = Utils.AMMO_MAX;
	}
	
	// Update is called once per frame
	void Update () {
		CheckBounds ();
	}

	void CheckBounds() {
		if (ammo < Utils.AMMO_MIN) {
			ammo = Utils.AMMO_MIN;
		}

		if (ammo > Utils.AMMO_MAX) {
			ammo = Utils.AMMO_MAX;
		}
	}
}
