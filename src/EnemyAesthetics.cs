/*
 * Copies EnemyController's state into the Animator's EnemyState integer and handles freezing the
 * visuals. Freeze and Unfreeze are called from EnemyController; they pause or resume the animator,
 * hide or show both eye objects, and pause or play the audio source.
 */
using UnityEngine;

public class EnemyAesthetics : MonoBehaviour
{
    private EnemyController ec;
    private Animator anim;

    public GameObject leftEye;
    public GameObject rightEye;

    // Start is called before the first frame update
    void Start()
    {
        ec = this.gameObject.GetComponent<EnemyController>();
        anim =  this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // A change is seen only while prevState still differs from currentState. Whether that
        // holds depends on the order of this Update relative to EnemyController's, because
        // EnemyController copies currentState into prevState first thing.
        if (ec.prevState != ec.currentState)
        {
            if (ec.currentState == EnemyState.PATROLLING)
            {
                // ATTACKING has no branch, so the animator keeps whatever value it had before.
                anim.SetInteger("EnemyState", (int)EnemyState.PATROLLING);
            }
            else if (ec.currentState == EnemyState.TARGETING)
            {
                anim.SetInteger("EnemyState", (int)EnemyState.TARGETING);
            }
            else if (ec.currentState == EnemyState.SEARCHING)
            {
                anim.SetInteger("EnemyState", (int)EnemyState.SEARCHING);
            }
            else if (ec.currentState == EnemyState.ALERTED)
            {
                anim.SetInteger("EnemyState", (int)EnemyState.ALERTED);
            }
        }
    }

    public void Freeze()
    {
        // StartPlayback puts the Animator in playback mode, so it stops advancing on its own;
        // StopPlayback returns it to normal.
        anim.StartPlayback();
        leftEye.SetActive(false);
        rightEye.SetActive(false);
        this.GetComponent<AudioSource>().Pause();
    }

    public void Unfreeze()
    {
        anim.StopPlayback();
        leftEye.SetActive(true);
        rightEye.SetActive(true);
        this.GetComponent<AudioSource>().Play();
    }
}
