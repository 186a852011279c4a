/*
 * Base for interactible objects with empty virtual hooks; the default OnTriggerExit hides the
 * shared interact prompt when the player leaves, and an override drops that unless it calls base.
 */
using UnityEngine;

public class Interactible : MonoBehaviour {

    protected bool _interactible;

    virtual public void Activate()
    {
    }

    virtual public void SetInteractible()
    {
    }

    virtual public void OnTriggerStay(Collider other)
    {
    }

    virtual public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            InteractUI.S.cg.alpha = 0;
        }
    }
}
