/*
 * The player's first entry activates the four enemy objects and sets complete, which Event3 waits
 * for.
 */
using UnityEngine;

public class Event1 : MonoBehaviour
{
    public GameObject enem1;
    public GameObject enem2;
    public GameObject enem3;
    public GameObject enem4;

    public bool complete;

    void Start()
    {
        complete = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && !complete)
        {
            enem1.SetActive(true);
            enem2.SetActive(true);
            enem3.SetActive(true);
            enem4.SetActive(true);
            // complete blocks a rerun, since trigger messages still reach a disabled behaviour.
            complete = true;
            this.enabled = false;
        }
    }
}
