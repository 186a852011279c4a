/*
 * Drives a navigation agent toward the player's current position every frame and sets the animator
 * to the targeting state once at start.
 */
using UnityEngine;
using UnityEngine.AI;

public class EndGameEnemy : MonoBehaviour
{
    public GameObject player;
    private NavMeshAgent agent;
    private Animator anim;

    void Start()
    {
        agent = this.gameObject.GetComponent<NavMeshAgent>();
        anim = this.gameObject.GetComponent<Animator>();
        anim.SetInteger("EnemyState", (int)EnemyState.TARGETING);
    }

    void Update()
    {
        agent.destination = player.transform.position;
    }
}
