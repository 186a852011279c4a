/*
 * Runs a guard's awareness state machine through PATROLLING, ALERTED, SEARCHING and TARGETING,
 * driven by a ray toward the player and by the player standing in or leaving this object's
 * trigger. Update records prevState, checks line of sight and then ticks the timer of the current
 * state. ALERTED counts alertTimer down back to PATROLLING, and SEARCHING counts searchTimer down
 * to ALERTED. EnemyMovement and EnemyAesthetics read currentState and prevState to react to
 * transitions.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public EnemyState currentState;
    public EnemyState prevState;
    public float visionRange;

    private PlayerInput ps;

    [SerializeField] private float alertTimer;
    public float initialAlertTimer = 3.0f;

    [SerializeField] private float searchTimer;
    public float initialSearchTimer = 10.0f;

    /// <summary>
    /// Sight can pull a guard that is not targeting into TARGETING only once per this many seconds;
    /// timeSinceLastSearch counts down to the next such check.
    /// </summary>
    public float timedSearchesFloat = 1.0f;
    private float timeSinceLastSearch;

    private Transform detectedPos;

    private int lightBulletExplosionLayerMask;

    // Start is called before the first frame update
    void Start()
    {
        currentState = EnemyState.PATROLLING;
        prevState = EnemyState.PATROLLING;
        ps = PlayerInput.S;


        lightBulletExplosionLayerMask = LayerMask.NameToLayer("LightBulletExplosion");

    }

    // Update is called once per frame
    void Update()
    {
        // prevState is recorded before any change, so anything reading it later in this frame can
        // compare against it.
        prevState = currentState;
        timeSinceLastSearch -= Time.deltaTime;

        if (PlayerInVision())
        {
            // Once the guard is targeting, sight keeps it there every frame. From any other state
            // it switches only on a frame where the interval has elapsed, so with a 1 s interval
            // the guard may see the player for up to a second before reacting.
            if (currentState == EnemyState.TARGETING)
            {
                alertTimer = 0.0f;
                searchTimer = 0.0f;
                currentState = EnemyState.TARGETING;
            } else if (timeSinceLastSearch <= 0.0f)
            {
                alertTimer = 0.0f;
                searchTimer = 0.0f;
                currentState = EnemyState.TARGETING;
            }
        }

        // The interval is reset after the sight check, so that check still saw it as elapsed.
        if (timeSinceLastSearch <= 0.0f)
        {
            timeSinceLastSearch = timedSearchesFloat;
        }

        switch (currentState)
        {
            case EnemyState.PATROLLING:
            {
                break;
            }
            case EnemyState.ALERTED:
            {
                // alertTimer only falls here, so a trigger that sets it to 3 s returns the guard
                // to PATROLLING about 3 s later, unless sight or the trigger moves it on first.
                if (alertTimer <= 0.0f)
                {
                    alertTimer = 0.0f;
                    currentState = EnemyState.PATROLLING;
                } else
                {
                    alertTimer -= Time.deltaTime;
                }
                break;
            }
            case EnemyState.SEARCHING:
            {
                // On expiry the guard drops to ALERTED with a fresh alertTimer. Losing contact
                // therefore runs 10 s of SEARCHING, then 3 s of ALERTED, then PATROLLING, with the
                // defaults.
                if (searchTimer <= 0.0f)
                {
                    searchTimer = 0.0f;
                    alertTimer = initialAlertTimer;
                    currentState = EnemyState.ALERTED;
                }
                else
                {
                    searchTimer -= Time.deltaTime;
                }
                break;
            }
            case EnemyState.TARGETING:
            {
                // Check for player in vision
                if (!PlayerInVision())
                {
                    // A fresh raycast decides this, so losing sight starts a full search in the
                    // same frame.
                    searchTimer = initialSearchTimer;
                    currentState = EnemyState.SEARCHING;
                }
                break;
            }
            case EnemyState.ATTACKING:
            {
                break;
            }
        }
    }

    /// <summary>
    /// A player standing in the trigger escalates the guard. PATROLLING goes to ALERTED with a full
    /// alertTimer, and an ALERTED guard whose timer has fallen below 2.5 goes to SEARCHING. With
    /// the default 3 s, that happens about 0.5 s after entering.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            switch (currentState)
            {
                case EnemyState.PATROLLING:
                    alertTimer = initialAlertTimer;
                    prevState = currentState;
                    currentState = EnemyState.ALERTED;
                    break;
                case EnemyState.ALERTED:
                    // This way the guard is surprised by the player already looking at them
                    if (alertTimer < 2.5 && alertTimer > 0.0f)
                    {
                        alertTimer = 0.0f;
                        searchTimer = initialSearchTimer;
                        prevState = currentState;
                        currentState = EnemyState.SEARCHING;
                    }
                        
                    break;
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            switch (currentState)
            {
                case EnemyState.TARGETING:
                    // SEARCHING runs on searchTimer, so leaving gives a full search.
                    searchTimer = initialSearchTimer;
                    prevState = currentState;
                    currentState = EnemyState.SEARCHING;
                    break;
            }
        }
    }

    private bool PlayerInVision()
    {
        // Check visionRange raycast for player
        RaycastHit hit;
        // The direction is not normalized; the ray uses only its direction, and visionRange caps
        // its length. Anything nearer on that line, a wall for example, hides the player.
        Vector3 v = ps.transform.position - transform.position;
        if (Physics.Raycast(transform.position, v, out hit, visionRange))
        {

            if (hit.collider.tag == "Player")
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// EnemyAesthetics is optional, but BoxCollider and EnemyMovement must be present or these
    /// calls throw. Disabling the box collider and the agent stops this guard from being touched or
    /// moving until Unfreeze.
    /// </summary>
    public void Freeze()
    {
        if (this.gameObject.GetComponent<EnemyAesthetics>() != null)
            this.gameObject.GetComponent<EnemyAesthetics>().Freeze();
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        this.gameObject.GetComponent<EnemyMovement>().Freeze();
    }

    public void Unfreeze()
    {
        if (this.gameObject.GetComponent<EnemyAesthetics>() != null)
            this.gameObject.GetComponent<EnemyAesthetics>().Unfreeze();
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.GetComponent<EnemyMovement>().Unfreeze();
    }
}
