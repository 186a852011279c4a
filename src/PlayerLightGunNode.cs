using UnityEngine;

/// <summary>
/// One ammo indicator node, lit while ammo is at least its ammoSetting.
/// </summary>
public class PlayerLightGunNode : MonoBehaviour {
	public int ammoSetting;
	public Material active;
	public Material inactive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerLightGun.S.ammo >= ammoSetting) {
			GetComponent<Renderer> ().material = active;
		} else {
			GetComponent<Renderer> ().material = inactive;
		}
	}
}
