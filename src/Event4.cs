/*
 * Once Event2 is complete, the player's first entry marks this step complete and unlocks door dr.
 */
using UnityEngine;

public class Event4 : MonoBehaviour
{
    public bool complete;
    public Event2 prior;
    public Door dr;

    void Start()
    {
        complete = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && prior.complete && !complete)
        {
            complete = true;
            dr.unlocked = true;
        }
    }
}
