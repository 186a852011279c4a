/*
 * Fades a set of audio sources in while the player is inside this trigger and out after they
 * leave, then stops them once they are silent. Entering starts playback and sets the flag, and
 * Update then moves the volume every frame by deltaTime times intensity.
 */
using UnityEngine;

public class AmbientAudioTrigger : MonoBehaviour
{
    public float maxVolume = 1.0f;
    public float intensity = 1.0f;

    public AudioSource[] clips;
    private bool playerInZone;

    void Awake()
    {
        playerInZone = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInZone)
        {
            // Only the first source's volume is checked, and all sources move by the same step, so
            // clips needs at least one entry and its first source leads the others.
            if (clips[0].volume < maxVolume)
            {
                foreach (AudioSource audio in clips)
                {
                    // At intensity 1 a fade from 0 to 1 takes about one second, and the last step
                    // can pass maxVolume by up to one frame's increment.
                    audio.volume += Time.deltaTime * intensity;
                }
            }
        }
        else
        {
            if (clips[0].volume > 0.0f)
            {
                foreach (AudioSource audio in clips)
                {
                    audio.volume -= Time.deltaTime * intensity;
                }
            }
        }

        // Once the lead source reaches zero every source is stopped, so a later entry has to call
        // Play again, which OnTriggerEnter does.
        if (clips[0].volume <= 0.0f)
        {
            foreach (AudioSource audio in clips)
            {
                audio.Stop();
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Player in ambient zone");
            playerInZone = true;

            foreach (AudioSource audio in clips)
            {
                audio.Play();
            }

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Player not in ambient zone");
            playerInZone = false;
        }
    }
}
