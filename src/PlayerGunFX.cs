/*
 * Each frame blends this renderer's material between noAmmo and FullAmmo by ammo / 7, so 3 rounds
 * gives about 0.43.
 */
using UnityEngine;

public class PlayerGunFX : MonoBehaviour
{
    public Material noAmmo;
    public Material FullAmmo;
    public Renderer rend;

	void Start ()
    {
        rend = GetComponent<Renderer>();
	}
	
	void Update ()
    {
        rend.material.Lerp(noAmmo, FullAmmo, PlayerLightGun.S.ammo / 7.0f);
	}
}
