/*
 * Plays a one-time ghost sequence along a line of lights once the player enters this trigger. Each
 * cycle blacks out every light and hides the ghost, then places the ghost at the next light's x
 * and z at its own height, and turns everything back on. Waits shorten for the last four
 * positions, and the object destroys itself after the ghost passes the final light.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ghost1_Encounter : MonoBehaviour
{

    public Light[] lights;
    public GameObject ghost;
    public GameObject backstop;
    int ghostPosition = 0;

    bool playerInRange;
    IEnumerator coroutine;

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            playerInRange = true;
            // The coroutine keeps running after this component is disabled.
            StartCoroutine("MainLoop");
            this.enabled = false;
        }
    }

    IEnumerator MainLoop()
    {
        // while in range, flick lights and ghost form
        while (playerInRange)
        {
            backstop.SetActive(true);

            foreach (Light l in lights)
            {
                l.enabled = false;
            }
            ghost.SetActive(false);

            // Lower wait times once near light cave
            if (ghostPosition > lights.Length - 5)
            {
                yield return new WaitForSeconds(0.1f);
            } else
            {
                yield return new WaitForSeconds(0.4f);
            }

            // The ghost starts at index 1, so light 0 never hosts it. With 10 lights, positions 1
            // to 5 show for 1.2 s, 6 to 8 for 0.1 s and 9 for 0.3 s. The blackout before each is
            // 0.4 s up to position 6 and 0.1 s after that, and the increment to 10 ends the loop.
            ghostPosition++;

            // Once ghost is done, encounter is done
            if (ghostPosition == lights.Length)
            {
                break;
            }

            // Loop around, end at last position
            if (ghostPosition > (lights.Length - 1))
            {
                ghostPosition = lights.Length - 1;
            }

            Vector3 newPos = lights[ghostPosition].transform.position;
            // The ghost keeps its own height, so only x and z follow the light.
            newPos.y = ghost.transform.position.y;
            ghost.transform.position = newPos;
            foreach (Light l in lights)
            {
                l.enabled = true;
            }
            ghost.SetActive(true);

            // End, shorter wait time at end
            if (ghostPosition == lights.Length - 1)
            {
                yield return new WaitForSeconds(0.3f);
            }
            // Within light cave, quicker wait time
            else if (ghostPosition > lights.Length - 5)
            {
                yield return new WaitForSeconds(0.1f);
            } else
            {
                yield return new WaitForSeconds(1.2f);
            }

        }
        // Destroying the whole encounter object also ends this coroutine.
        Destroy(this.gameObject);
    }


    IEnumerator TurnOffLights(float timer)
    {
        foreach (Light l in lights)
        {
            l.enabled = false;
        }

        yield return new WaitForSeconds(timer);
    }

    IEnumerator TurnOnLights(float timer)
    {
        foreach (Light l in lights)
        {
            l.enabled = true;
        }

        yield return new WaitForSeconds(timer);
    }
}
