/*
 * Handles the player's contact with enemies and light-source generators. Entering an enemy trigger
 * disables player movement and input, stops that enemy's movement, control and navigation, and
 * enables DeathSequence aimed at it. While the player stays in a generator trigger, a right-click
 * press with the object in camera view asks PlayerLightGun to take charge. The leftTrigger field
 * allows one take per press, until PlayerInput's flag drops.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerInteractions : MonoBehaviour 
{
    public static PlayerInteractions S;

	FirstPersonController fpc;
	PlayerInput pi;
	DeathSequence ds;
	public Camera cam;

    private int lightSourceGeneratorLayerMask;
    private int enemyLayerMask;

	public int lives = 3;
	public bool leftTrigger = false;

	public GameObject light_gun;
	public GameObject flashlight;
    public bool dieing= false;

    void Awake()
    {
        S = this;
    }

	void Start()
	{
        lightSourceGeneratorLayerMask = LayerMask.NameToLayer("LightSourceGenerator");
        enemyLayerMask = LayerMask.NameToLayer("Enemy");
		fpc = GetComponent<FirstPersonController> ();
		pi = GetComponent<PlayerInput> ();
		ds = GetComponentInChildren<DeathSequence> ();
	}

	void Update()
	{
		if(leftTrigger && !PlayerInput.S.IsLeftTrigger())
		{
			leftTrigger = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == enemyLayerMask)
		{
            fpc.enabled = false;
			pi.enabled = false;
			// enemyLoc is assigned later in this same callback, before DeathSequence's next Update
			// reads it.
			ds.enabled = true;
			other.gameObject.GetComponent<EnemyMovement> ().enabled = false;
			other.gameObject.GetComponent<EnemyController> ().enabled = false;
			other.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
			ds.enemyLoc = other.transform;
		}
	}

	void OnTriggerStay(Collider other)
	{
		bool isInView = Utils.CheckIfInFOV (cam, other.gameObject.transform.position);
		// This local shadows the field and means a fresh press: PlayerInput's one-frame flag is
		// up, no take has used this press yet, and the other object is in the camera's view.
		bool leftTrigger = PlayerInput.S.IsLeftTrigger() && !this.leftTrigger && isInView;
        // With no PlayerLightGun, both flags default to false.
        bool ammoMax = PlayerLightGun.S ? PlayerLightGun.S.IsAmmoMax() : false;
        bool extinguishing = PlayerLightGun.S ? PlayerLightGun.S.extinguishing : false;

		if(other.gameObject.layer == lightSourceGeneratorLayerMask && leftTrigger)
		{
		    // A take needs charge on the LightSourceGeneratorLights of the generator's first
		    // child, ammo below max, and no extinguishing bullet in flight; at full ammo it
		    // returns here.
		    bool legalTake = (other.transform.GetChild(0).GetComponent<LightSourceGeneratorLights>()).charge > 0 && (!ammoMax && !extinguishing);
		    if(!legalTake)
					return;
		        
			LightSourceGenerator gen = other.gameObject.GetComponent<LightSourceGenerator>();
            PlayerLightGun.S.TakeCharge(gen);
		    // Marks this press as used; Update clears the mark once PlayerInput's flag is down.
		    this.leftTrigger = true;
		}

	}

    void OnCollisionEnter(Collision col)
    {
    }
}
