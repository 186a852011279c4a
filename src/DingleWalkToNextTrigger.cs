/*
 * Pauses a tutorial guide when it walks into this trigger, holds it in place facing a look-at
 * point while it talks, and then sends it on. OnTriggerEnter freezes the body and starts a timer
 * coroutine. Update pins the pose each frame and, once both waited and completeTutorial are true,
 * restores movement, calls ContinueTut and destroys the trigger. Other components in the project
 * clear completeTutorial in their Start and set it again when their task is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DingleWalkToNextTrigger : MonoBehaviour {
    public DingleTurorialWalkThrough johnDingle;
    public float SetTimeoutSecs;
    /// <summary>
    /// Defaults to true, so with no gating component the guide moves on as soon as the timeout
    /// ends.
    /// </summary>
    public bool completeTutorial = true;
    public GameObject DinglesBody;
    public Transform LineOfSight;
    IEnumerator coroutine;
    private bool lineOfSightEnabled;
    private float angleBetween;
    private RigidbodyConstraints constr;
    private Vector3 tempPos;
    private Vector3 pausedPos;
    private bool waited;
    public Animator anim;
    public AudioSource audio;

    // Use this for initialization
    void Awake()
    {
        waited = false;
    }

    void Start () {
        DinglesBody = (transform.root.GetComponentInChildren<DingleTurorialWalkThrough>()).gameObject;
        constr = johnDingle.gameObject.GetComponent<Rigidbody>().constraints;
        anim = DinglesBody.gameObject.GetComponent<Animator>();
        audio = DinglesBody.gameObject.GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        print(other.gameObject);
        if (other.tag == "JohnDingle")
        {
            anim.SetBool("talking", true);
            audio.Play();
            print("trig");
            lineOfSightEnabled = true;
            johnDingle.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            pausedPos = DinglesBody.transform.position;
            johnDingle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            coroutine = PlayAndContinue();
            StartCoroutine(coroutine);
            // Disabling the collider keeps the guide from entering again and restarting the pause.
            gameObject.GetComponent<BoxCollider>().enabled = false;
       }
    }

    // Update is called once per frame
    void Update () {

        if(lineOfSightEnabled)
        {
            // The y is taken from the body so the facing vector stays level: a look-at point at
            // (3,5,4) and a body at (0,1,0) give forward (3,0,4).
            tempPos = new Vector3(LineOfSight.position.x, DinglesBody.transform.position.y, LineOfSight.position.z);

            DinglesBody.transform.forward = tempPos - DinglesBody.transform.position;
            johnDingle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            DinglesBody.transform.position = pausedPos;
        }
        if (waited)
        {
            if (completeTutorial)
            {
                johnDingle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
                johnDingle.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                lineOfSightEnabled = false;
                johnDingle.ContinueTut();
                
                // Destroying this object also stops the coroutine, so the handover runs only once.
                Destroy(gameObject);
            }
        }
    }

    IEnumerator PlayAndContinue()
    {
        while (true) { 
        yield return new WaitForSeconds(SetTimeoutSecs);
        waited = true;
        }
    }

}
