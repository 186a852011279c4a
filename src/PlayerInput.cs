/*
 * Reads the keyboard and mouse each frame and passes the results on. Escape toggles Objectives
 * according to time scale, left click fires PlayerLightGun, right click raises leftTrigger for one
 * frame, and F toggles the flashlight. An E press is carried into the next physics step, where
 * OnTriggerStay activates the movable, pickup or interactible object the player is inside. Other
 * scripts reach this instance through S and read the triggers through IsLeftTrigger and
 * IsRightTrigger.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it is ready for other scripts' Start; if there are several instances, the
	/// last one to wake is kept.
	/// </summary>
	public static PlayerInput S;

	public Transform bulletOrigin;
	public Rigidbody rigid;
	public bool rightTrigger = false;
    public bool leftTrigger = false;

    private int movableObjectLayerMask;
    private int interactibleObjectLayerMask;

    // E is read in Update, where its key-down frame is never missed, and held for the next physics
    // step, where OnTriggerStay runs.
    private bool ePressed, eQueued;


	void Awake()
	{
		S = this;
	}

	// Use this for initialization
	void Start () 
	{
		rightTrigger = false;
        leftTrigger = false;
		rigid = transform.GetComponent<Rigidbody> ();

        movableObjectLayerMask = LayerMask.NameToLayer("MovableObject");
        interactibleObjectLayerMask = LayerMask.NameToLayer("InteractibleObject");
	}

	void Update()
	{
        if (Objectives.S != null)
        {
            // A time scale of 0 counts as paused, and Escape then calls Deactivate; at 1 it calls
            // Activate; at any other scale Escape does nothing.
            if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale == 0.0f)
            {
                Objectives.S.Deactivate();
            }
            else if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale == 1.0f)
            {
                Objectives.S.Activate();
            }
        }

        if (PlayerLightGun.S != null)
	    {
		    // Left click sets rightTrigger only in the frame of the press, and the next frame
		    // clears it. The shot's direction is bulletOrigin's forward.
		    if(Input.GetMouseButtonDown(0) && !rightTrigger)
		    {
			    rightTrigger = true;
			    PlayerLightGun.S.Fire (bulletOrigin.gameObject.transform.forward);
		    }
		    else
		    {
			    rightTrigger = false;
		    }


		    // Right click raises leftTrigger for one frame; PlayerInteractions polls it to take
		    // charge from a generator.
		    if(Input.GetMouseButtonDown(1) && !leftTrigger)
		    {
			    leftTrigger = true;
		    }
            else
            {
                leftTrigger = false;
            }
	    }

	    if(PlayerFlashlight.S != null)
	    {
		    if(Input.GetKeyDown(KeyCode.F))
		    {
			    // Toggles the light and plays the sound on every F press, whether the light turns
			    // on or off.
			    PlayerFlashlight.S.flashlight.enabled = !PlayerFlashlight.S.flashlight.enabled;
                PlayerAudio.S.PlayFlashlight();
		    }
	    }

	    if(Input.GetKeyDown(KeyCode.E))
	    {
		    // The key-down is latched here and cleared only by FixedUpdate, so frames without a
		    // physics step don't lose it.
		    eQueued = true;
	    }
	}

	void FixedUpdate()
	{
		// Only the first physics step after a press sees ePressed: E down in one frame sets
		// eQueued, the next FixedUpdate copies it, OnTriggerStay in that step acts on it, and the
		// following FixedUpdate clears it.
		ePressed = eQueued;
		eQueued = false;
	}

    void OnTriggerStay(Collider other)
    {
        // The tests run in order (layer, tag, layer), so an object on the MovableObject layer that
        // is also tagged LightGunPickup is handled only as movable.
        if (other.gameObject.layer == movableObjectLayerMask)
        {
            if (ePressed)
            {
                // Sets the flag on the movableObject found on the collider's object or its
                // parents.
                other.gameObject.GetComponentInParent<movableObject>().activating = true;
            }
           
        }
        else if(other.gameObject.tag == "LightGunPickup")
        {
            if(ePressed)
            {
                other.gameObject.GetComponent<Interactible>().Activate();
            }
        }
        else if(other.gameObject.layer == interactibleObjectLayerMask)
        {
            if(ePressed)
            {
                other.gameObject.GetComponent<Interactible>().Activate();
            }
        }
    }

	public bool IsLeftTrigger()
	{
		return leftTrigger;
	}

	public bool IsRightTrigger()
	{
		return rightTrigger;
	}
}
