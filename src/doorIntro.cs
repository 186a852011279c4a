/*
 * A door that opens and closes by animation, and whose parent can also slide vertically. Activate,
 * unless the door is locked, starts the animation through the Activating and Completed parameters
 * and plays the open or close clip. AnimationEnded resets those parameters and flips opened.
 * Descend moves the parent along local y each physics step until it reaches destination.
 * OnTriggerStay sets InteractUI's alpha while the player is inside.
 */
using UnityEngine;

public class DoorIntro : Interactible 
{
    public bool      locked=false;
    public bool      opened=false;
    public bool      descend = false;
    public bool      descended = false;
    public Animator  anim;
    /// <summary>
    /// Target local y of the parent.
    /// </summary>
    public float     destination;
    public float     speed;
    /// <summary>
    /// Its sign sets the direction of travel: with speed 2 and multiplier -1 at the default 0.02 s
    /// physics step, the parent drops 0.04 per step.
    /// </summary>
    public float     multiplier;
    public AudioClip openAudio;
    public AudioClip closeAudio;
    public Transform parent;

	void Start () 
    {
        anim = GetComponent<Animator>();
        parent = transform.parent;
    }
	
	void FixedUpdate()
    {
        if(descend)
        {
            Vector3 pos = parent.localPosition;
            pos.y += Time.deltaTime * speed * multiplier;
            parent.localPosition = pos;

            // Positive moves up until y reaches destination or more. Zero or negative takes the
            // else branch, so with zero the parent never moves and stops only if it already sits
            // at or below destination.
            if(multiplier > 0.0f) 
            {
                if(pos.y >= destination)
                    descend=false;
            }
            else
            {
                if(pos.y <= destination)
                {
                    descend=false;
                    // descended is set only when a downward move finishes.
                    descended=true;
                }
            }
        }
    }

    public override void Activate()
    {
        if(locked)
            return;

        anim.SetBool("Activating", true);
        anim.SetBool("Completed", false);

        // opened still holds the state from before this action, because AnimationEnded flips it
        // later, so a closed door plays the open clip.
        if(!opened)
            AudioSource.PlayClipAtPoint(openAudio, transform.position);
        else
            AudioSource.PlayClipAtPoint(closeAudio, transform.position);
    }

    public void Lock()
    {
        locked = true;
    }

    public void Unlock()
    {
        locked = false;
    }

    public void AnimationEnded()
    {
        anim.SetBool("Completed", true);
        anim.SetBool("Activating", false);
        opened = !opened;
    }

    public void Descend()
    {
        descend = true;
    }

    public override void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Completed stays true after AnimationEnded, so once a cycle has finished the alpha is
            // set to 0 here.
            if(!locked && !anim.GetBool("Completed") && !anim.GetBool("Activating"))
            {
                InteractUI.S.cg.alpha = 1.0f;
            }
            else
            {
                // Alpha changes only while the player stays inside; nothing here resets it when
                // the player leaves.
                InteractUI.S.cg.alpha = 0.0f;
            }        
        }
    }
}
