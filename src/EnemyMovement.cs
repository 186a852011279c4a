/*
 * Moves the guard with a NavMeshAgent according to EnemyController's state. It loops through
 * waypoints at patrol speed, halts when alerted, wanders around its last destination when
 * searching and chases the player at target speed. Update issues destinations and stops or resumes
 * the agent on state changes, found by comparing currentState with prevState. FixedUpdate tests
 * whether a path exists to the current goal, and if none has been found for timeOutLength steps it
 * moves the current waypoint onto the nearest NavMesh edge.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyMovement : MonoBehaviour
{
    public EnemyController ec;
    public Transform playerPos;
    public Transform[] waypoints;
    /// <summary>
    /// This is assigned the same array object as waypoints in Start. Edge snapping moves the
    /// waypoint Transforms themselves, so restoring this array in Update does not undo moved
    /// positions.
    /// </summary>
    private Transform[] ORIGINAL_WAYPOINTS;

    private NavMeshAgent agent;

    [SerializeField] private int currentWaypoint;

    private Rigidbody rb;

    public float threshold = 1.0f;
    public float patrolSpeed;
    public float targetSpeed;
    private float searchDistance = 5.0f;

    /// <summary>
    /// This counts FixedUpdate steps, not seconds, dropping by 1 per step; 250 at the default 0.02
    /// s step is about 5 s without a path.
    /// </summary>
    public float timeOutCounter;
    public float timeOutLength = 250.0f;

    private NavMeshPath path;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();

        ec = GetComponent<EnemyController>();
        // Destroy takes effect at the end of the frame, so the rest of Start still runs.
        if (ec == null)
            Destroy(this.gameObject);

        playerPos = PlayerInput.S.transform;
        currentWaypoint = 0;
        // waypoints needs at least one entry, or this index throws.
        agent.SetDestination(waypoints[currentWaypoint].position);

        rb = gameObject.GetComponent<Rigidbody>();

        timeOutCounter = timeOutLength;

        ORIGINAL_WAYPOINTS = waypoints;
    }

    private void FixedUpdate()
    {
        if (!agent.enabled) { return; }

        NavMeshHit hit = new NavMeshHit();

        switch (ec.currentState)
        {
            case EnemyState.PATROLLING:
                // CalculatePath only fills path to test reachability; it does not change where the
                // agent is heading, which Update sets.
                bool patrolSuccess = agent.CalculatePath(waypoints[currentWaypoint].position, path);

                // Update timeoutCounter
                if (patrolSuccess)
                {
                    timeOutCounter = timeOutLength;
                }

                // If can't find a path, edit the path
                if ((timeOutCounter <= 0.0f) && (!patrolSuccess))
                {
                    // The counter restarts before the snap, so the next snap waits another full
                    // timeout.
                    timeOutCounter = timeOutLength;
                    // Find the closest edge to provided destination
                    if (NavMesh.FindClosestEdge(waypoints[currentWaypoint].position, out hit, agent.areaMask))
                    {
                        waypoints[currentWaypoint].position = hit.position;
                    }
                }

                break;
            case EnemyState.TARGETING:
                bool targetSuccess = agent.CalculatePath(playerPos.position, path);

                // Update timeoutCounter
                if (targetSuccess)
                {
                    timeOutCounter = timeOutLength;
                }

                // If can't find a path, edit the path
                if ((timeOutCounter <= 0.0f) && (!targetSuccess))
                {
                    timeOutCounter = timeOutLength;
                    // Find the closest edge to provided destination
                    if (NavMesh.FindClosestEdge(waypoints[currentWaypoint].position, out hit, agent.areaMask))
                    {
                        waypoints[currentWaypoint].position = hit.position;
                    }
                }

                break;
        }

        // This runs in every state, so the counter also falls while the guard is alerted or
        // searching.
        timeOutCounter--;
    }


    // Update is called once per frame
    void Update()
    {
        if (!agent.enabled) { return; }

        switch (ec.currentState)
        {
            case EnemyState.PATROLLING:
                agent.speed = patrolSpeed;
                // On the first patrol frame after another state, the agent resumes toward the
                // current waypoint instead of advancing to the next one.
                if (ec.prevState != EnemyState.PATROLLING)
                {
                    agent.Resume();
                    agent.SetDestination(waypoints[currentWaypoint].position);
                }
                else if (agent.remainingDistance <= agent.stoppingDistance + threshold)
                {
                    // threshold widens the arrival test: a stoppingDistance of 0.5 plus 1.0 counts
                    // as arrived within 1.5 units. The index then wraps, so with 4 waypoints it
                    // goes from 3 back to 0.
                    waypoints = ORIGINAL_WAYPOINTS;
                    currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
                    agent.SetDestination(waypoints[currentWaypoint].position);
                }
                break;
            case EnemyState.ALERTED:
                if (ec.prevState != EnemyState.ALERTED)
                {
                    // Stop halts the agent on its current path without clearing it; Resume in the
                    // other states continues along it.
                    agent.Stop();
                }
                break;
            case EnemyState.SEARCHING:
                if (ec.prevState != EnemyState.SEARCHING)
                {
                    agent.Resume();
                }
                // Each time the guard reaches its search point it picks a new one offset from that
                // point. The search therefore wanders as a random walk from the last destination,
                // the player's position when the chase ended.
                if (agent.remainingDistance <= agent.stoppingDistance + threshold)
                {
                    // Adds a random horizontal offset of up to ±5 on x and z.
                    Vector3 v = agent.destination;
                    v.x += Random.Range(-1.0f * searchDistance, searchDistance);
                    v.z += Random.Range(-1.0f * searchDistance, searchDistance);
                    agent.SetDestination(v);
                }
                break;
            case EnemyState.TARGETING:
                agent.speed = targetSpeed;
                if (ec.prevState != EnemyState.TARGETING)
                {
                    agent.Resume();
                }

                // The destination is re-set every frame, so the chase follows the player's current
                // position.
                agent.SetDestination(PlayerInput.S.transform.position);

                break;
            case EnemyState.ATTACKING:
                break;
        }
    }

    /// <summary>
    /// A kinematic rigidbody and a disabled agent stop both physics and pathing, and the early
    /// returns in both update methods keep this component idle until Unfreeze.
    /// </summary>
    public void Freeze()
    {
        rb.isKinematic = true;
        agent.enabled = false;
    }

    public void Unfreeze()
    {
        rb.isKinematic = false;
        agent.enabled = true;
    }
}
