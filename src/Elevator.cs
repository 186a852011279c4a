/*
 * Opens a pair of sliding doors and then loads the next scene. OpenDoors sets opening; Update then
 * drives the door bodies apart along the elevator's forward axis for just over one second, stops
 * them and hides the barrier. A player entering the trigger starts a clock, and once the doors are
 * open and three seconds have passed since then, nextLevel is loaded.
 */
using UnityEngine;
using UnityStandardAssets.Effects;

public class Elevator : MonoBehaviour
{
    public GameObject leftDoor;
    public GameObject rightDoor;
    public GameObject barrier;
    public string nextLevel;
    public bool opened;
    public bool opening;
    public bool transitioning;

    public static Elevator S;
    /// <summary>
    /// -1 means no timing is under way; the timed steps in Update test for it.
    /// </summary>
    public float timeOpening = -1;

    void Start()
    {
        S = this;
    }

    void Update()
    {
        if (!opened && opening && timeOpening == -1)
        {
            Rigidbody left = leftDoor.GetComponent<Rigidbody>();
            Rigidbody right = rightDoor.GetComponent<Rigidbody>();
            left.velocity = -transform.forward;
            right.velocity = transform.forward;
            timeOpening = Time.time;
        }

        if (!opened && opening && (Time.time - timeOpening) > 1)
        {
            Rigidbody left = leftDoor.GetComponent<Rigidbody>();
            Rigidbody right = rightDoor.GetComponent<Rigidbody>();
            left.velocity = Vector3.zero;
            right.velocity = Vector3.zero;
            opening = false;
            opened = true;
            barrier.SetActive(false);
            timeOpening = -1;
        }

        if (opened && timeOpening != -1 && (Time.time - timeOpening) > 3)
        {
            Transition();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            timeOpening = Time.time;
        }
    }

    public void OpenDoors()
    {
        opening = true;
    }

    void Transition()
    {
        Utils.LoadScene(nextLevel);
    }
}
