/*
 * Shows the canvas while the player stands in the trigger and hides it when they leave.
 */
using UnityEngine;

public class LightGunPickup : MonoBehaviour
{
    public Canvas canvas;

    void Awake()
    {
    }

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            canvas.enabled = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            canvas.enabled = false;
        }
    }
}
