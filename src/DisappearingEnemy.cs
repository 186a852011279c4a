/*
 * Casts a ray from this object toward a guide object each frame and counts a four-second timer
 * down while the first thing hit is the player, resetting it when something else is hit. When the
 * timer runs out it flicks the light off and on, hides the sitting model, shows a jump-scare
 * object briefly and then destroys both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisappearingEnemy : MonoBehaviour
{
    private float timerValue = 4.0f;
    [SerializeField] private float timer;
    public Light l;
    public GameObject sitting;
    public GameObject jumpScare;
    public GameObject rayGuide;

    // Start is called before the first frame update
    void Start()
    {
        timer = timerValue;
    }

    void Update()
    {
        Debug.DrawRay(gameObject.transform.position, rayGuide.transform.position - gameObject.transform.position, Color.red, 0.5f);
        RaycastHit hit;
        // Only a hit on the player counts; if the ray hits nothing, the timer neither falls nor
        // resets.
        if (Physics.Raycast(gameObject.transform.position, rayGuide.transform.position - gameObject.transform.position, out hit))
        {
            if (hit.collider.tag == "Player")
            {
                Debug.Log("Player found");
                timer -= Time.deltaTime;
            }
            else
            {
                timer = timerValue;
            }

        }

        // The sequence starts once: disabling this script stops Update, not the coroutine.
        if (timer <= 0.0f)
        {
            Debug.Log("Beginning destroy sequence");
            var coroutine = DestroySequence();
            StartCoroutine(coroutine);
            enabled = false;
        }
    }

    /// <summary>
    /// The timing is a 0.05 s blackout, then 2 s with the seat empty, then the jump scare for 0.17
    /// s before the jump-scare object and this object are destroyed.
    /// </summary>
    private IEnumerator DestroySequence()
    {
        l.enabled = false;
        sitting.SetActive(false);
        yield return new WaitForSeconds(0.05f);
        l.enabled = true;
        yield return new WaitForSeconds(2.0f);
        jumpScare.SetActive(true);
        yield return new WaitForSeconds(0.17f);
        Destroy(jumpScare);
        Destroy(this.gameObject);
    }
}
