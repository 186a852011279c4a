/*
 * Holds the player's light ammo and the two actions that use it. Fire spends one round to launch a
 * lightBullet from the first child, or plays a click when ammo is at or below the minimum.
 * TakeCharge calls the generator's TakeCharge and spawns an extinguishing bullet at its power orb,
 * which homes in on the player. When that bullet enters this object's trigger, it is destroyed,
 * extinguishing clears, and one round is added. Update clamps ammo into the Utils range each
 * frame.
 */
using UnityEngine;

public class PlayerLightGun : MonoBehaviour 
{
	public static PlayerLightGun S;

	public int ammo = 0;
	public int generatorTakeCharge = 0;
    public bool igniting = false;
    /// <summary>
    /// True from TakeCharge until the extinguishing bullet arrives; PlayerInteractions refuses new
    /// takes while it is set.
    /// </summary>
    public bool extinguishing = false;

	public GameObject lightBullet;
	public GameObject extinguishBulletPrefab;
	public GameObject extinguishBullet;
    public Torch extinguishedTorch;
    /// <summary>
    /// A layer index from NameToLayer, compared with gameObject.layer.
    /// </summary>
    public int extinguishBulletLayerMask;

	public float bulletSpeed = 2f;

	void Awake()
	{
		S = this;
	}

    void Start()
    {
        extinguishBulletLayerMask = LayerMask.NameToLayer("ExtinguishBullet");
    }

	void Update()
	{
		CheckAmmo ();
	}

	public void Fire(Vector3 direction)
	{
		if(ammo <= Utils.AMMO_MIN)
        {
            PlayerAudio.S.PlayGunClick();
			return;
        }

		GameObject instance = Instantiate (lightBullet);

		instance.transform.position = transform.GetChild (0).position;
		// Speed is the length of direction times bulletSpeed; PlayerInput passes a transform's
		// forward vector, whose length is 1.
		instance.GetComponent<Rigidbody> ().velocity = direction * bulletSpeed;

        PlayerAudio.S.PlayGunShot();
		UseAmmo ();
	}

	public void TakeCharge(LightSourceGenerator g)
	{
		extinguishBullet = Instantiate (extinguishBulletPrefab);
        // The target is set right after Instantiate, so it is in place before the bullet's first
        // FixedUpdate.
        extinguishBullet.GetComponent<ExtinguishingBullet>().SetTarget(transform);
        extinguishBullet.transform.position = g.powerOrb.transform.position;
        extinguishing = true;
		g.TakeCharge ();
        PlayerAudio.S.PlayLightAbsorb();

	}

	void CheckAmmo()
	{
		// UseAmmo and ReplenishAmmo don't clamp; this pass each frame restores the range, so a
		// replenish at max leaves ammo one over until the next Update.
		if(ammo < Utils.AMMO_MIN)
			ammo = Utils.AMMO_MIN;

		if(ammo > Utils.AMMO_MAX)
			ammo = Utils.AMMO_MAX;
	}

	public void UseAmmo()
	{
		ammo--;
	}

	public void ReplenishAmmo()
	{
		ammo++;
	}

	public bool IsAmmoMax()
	{
		return ammo == Utils.AMMO_MAX;
	}

    public bool IsAmmoMin()
    {
        return ammo == Utils.AMMO_MIN;
    }

    /// <summary>
    /// extinguishing clears only when the bullet reaches this trigger, so a bullet that never
    /// arrives keeps further takes blocked.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (extinguishBulletLayerMask == other.gameObject.layer)
        {
            extinguishing = false;
            Destroy(other.gameObject);
            ReplenishAmmo();
        }
    }
}
