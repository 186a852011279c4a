/*
 * Records the player's first entry after Event1 is complete, which opens the way for Event2.
 */
using UnityEngine;

public class Event3 : MonoBehaviour
{
    public bool complete;
    public Event1 prior;

    void Start()
    {
        complete = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && prior.complete && !complete)
        {
            complete = true;
        }
    }
}
