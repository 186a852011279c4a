/*
 * Moves a guide character along a list of waypoints with a NavMeshAgent while stepping through
 * dialogue clips. Each frame, if the player is more than threshold away, Update stops the agent,
 * turns it to the player and plays a random impatient line at most once every timeBetweenClips
 * seconds. When the player comes back within range the agent resumes. ContinueTut moves the
 * dialogue track and the waypoint forward together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DingleTurorialWalkThrough : MonoBehaviour
{

    public NavMeshAgent agent;
    public Transform[] waypoints;
    public Transform player;
    public Animator anim;
    public int currentWaypoint;

    public AudioClip[] clips;
    public List<AudioClip> impatient;
    private List<AudioClip> used;

    public AudioSource dialogue;
    public AudioSource impatientSource;

    public float timeBetweenClips = 5f;
    /// <summary>
    /// Starting at -1 delays the first impatient line until Time.time + 1 exceeds timeBetweenClips,
    /// which is after 4 s with the default of 5.
    /// </summary>
    public float lastTimePlayed = -1f;

    private int currentDialogueTrack;
    public float threshold = 3f;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponentInParent<NavMeshAgent>();
        currentWaypoint = 0;
        agent.SetDestination(waypoints[currentWaypoint].position);
        // The animator is looked up on the agent's object, which can be a parent of this one.
        anim = agent.gameObject.GetComponent<Animator>();

        currentDialogueTrack = 0;
        LoadClips();

        used = new List<AudioClip>();

        dialogue.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (!agent.enabled)
            return;

        if (Vector3.Distance(transform.position, player.position) > threshold)
        {

            agent.Stop();
            TurnToPlayer();
            anim.SetBool("talking", true);
            if (Time.time - lastTimePlayed > timeBetweenClips)
            {
                SelectImpatientClip();
                impatientSource.Play();
                lastTimePlayed = Time.time;
            }
        }
        else // This means we are close 
        {
            agent.Resume();
            anim.SetBool("talking", false);
            
        }

    }

    public void ContinueTut()
    {
        currentDialogueTrack++;
        LoadClips();
        anim.SetBool("talking", false);
        // Once the last waypoint is reached it is kept, while the dialogue track keeps advancing.
        if (currentWaypoint < waypoints.Length - 1)
        {
            currentWaypoint++;
            agent.SetDestination(waypoints[currentWaypoint].position);
        }
    }

    void LoadClips()
    {
        if (currentDialogueTrack < clips.Length)
        {
            dialogue.clip = clips[currentDialogueTrack];
            // Pausing leaves the new track loaded but silent until something plays it. A track
            // index past the end keeps the previous clip.
            dialogue.Pause();
        }
    }

    
    private void TurnToPlayer() {
        // Using this object's own height makes the facing vector horizontal, so the turn happens
        // only around the vertical axis.
        Vector3 playerPos = new Vector3(player.position.x, transform.position.y, player.position.z);
        transform.forward = playerPos - transform.position;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY; 
    }

    void SelectImpatientClip()
    {
        int count = impatient.Count;
        if (count == 0)
        {
            // Clips are drawn without repeats, and once every clip has been used, the used list
            // becomes the pool again.
            impatient = used;
            used = new List<AudioClip>();
            count = impatient.Count;
        }

        int rand = Random.Range(0, count);
        impatientSource.clip = impatient[rand];
        used.Add(impatient[rand]);
        impatient.RemoveAt(rand);
    }

}
