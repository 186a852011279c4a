/*
 * A lever the player pulls unless it is locked. Activate starts the animation, plays a sound and
 * passes the activation to an ActivateMazeHandler on the same object if there is one.
 * AnimationEnded then activates each dependent Interactible, unlocks each DoorIntro in doors and,
 * if set, stops the spawn point's scheduled invokes. OnTriggerStay shows the interact prompt while
 * the lever is usable, hides it once pulled, and shows the powerup notice when locked.
 */
using UnityEngine;

public class Lever : Interactible
{
    public bool activated;
    public bool locked;
    public AudioClip moveAudio;
    public GameObject[] dependents;
    public GameObject[] doors;
    public GameObject spawnPoints;
    public CanvasGroup powerupRequired;
    public ActivateMazeHandler am;

    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Overwrites any inspector value with this object's own handler, which may be absent;
        // Activate checks for that.
        am = GetComponent<ActivateMazeHandler>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Activate()
    {
        if (locked) return;
        activated = true;
        anim.SetBool("Activated", true);
        AudioSource.PlayClipAtPoint(moveAudio, transform.position);
        if (am)
        {
            am.Activate();
        }
    }

    public void AnimationEnded()
    {
        anim.SetBool("Completed", true);
        foreach (GameObject go in dependents)
        {
            go.GetComponent<Interactible>().Activate();
        }
        foreach (GameObject door in doors)
        {
            door.GetComponent<DoorIntro>().Unlock();
        }

        if (spawnPoints != null)
        {
            // CancelInvoke with no arguments stops every pending invoke on that ChooseRandomChild
            // component.
            spawnPoints.GetComponent<ChooseRandomChild>().CancelInvoke();
        }
    }

    public override void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && !activated && !locked)
        {
            InteractUI.S.cg.alpha = 1;
        }
        else if (other.gameObject.tag == "Player" && activated && !locked)
        {
            InteractUI.S.cg.alpha = 0;
        }
        else if (other.gameObject.tag == "Player" && locked)
        {
            powerupRequired.alpha = 1;
        }
    }

    public override void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            InteractUI.S.cg.alpha = 0;
            powerupRequired.alpha = 0;
        }
    }
}
