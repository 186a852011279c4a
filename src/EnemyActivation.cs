/*
 * Wakes a dormant enemy. Start caches its components, and Activate turns on animation, navigation,
 * audio and the three enemy behaviour scripts, frees the rigidbody and retags the object as Enemy.
 * Activate has to run after Start, because before that the cached references are still null.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyActivation : MonoBehaviour
{
    private Animator anim;
    private NavMeshAgent agent;
    private AudioSource a;
    private Rigidbody rb;

    private EnemyController ec;
    private EnemyMovement em;
    private EnemyAesthetics ea;

    // Start is called before the first frame update
    void Start()
    {
        GameObject mygo = this.gameObject;
        anim = mygo.GetComponent<Animator>();
        agent = mygo.GetComponent<NavMeshAgent>();
        a = mygo.GetComponent<AudioSource>();
        rb = mygo.GetComponent<Rigidbody>();

        ec = mygo.GetComponent<EnemyController>();
        em = mygo.GetComponent<EnemyMovement>();
        ea = mygo.GetComponent<EnemyAesthetics>();
    }

    public void Activate()
    {
        anim.enabled = true;
        agent.enabled = true;
        a.enabled = true;
        // None clears every position and rotation lock, so physics can move and turn the body.
        rb.constraints = RigidbodyConstraints.None;

        ec.enabled = true;
        em.enabled = true;
        ea.enabled = true;

        this.gameObject.tag = "Enemy";
    }
}
