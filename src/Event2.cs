/*
 * Once Event3 is complete, the player's first entry shows a hide prompt in the Text on canv's
 * object and sets complete, which Event4 waits for; each exit after that clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event2 : MonoBehaviour
{
    public bool complete;
    public Event3 prior;
    public Canvas canv;

    void Start()
    {
        complete = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && prior.complete && !complete)
        {
            canv.GetComponent<UnityEngine.UI.Text>().text = "Hide!";
            complete = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player" && prior.complete && complete)
        {
            canv.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
    }
}
