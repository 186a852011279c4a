/*
 * When the player triggers it, lights the candle's particles and light, plays clip a at its
 * position, creates a freeze zone there and destroys the linked wall.
 */
using UnityEngine;

public class Candle : InteractiveObject
{
    public AudioClip a;
    public GameObject wall;

    public override void Action() {
        Debug.Log("Light Candle");
        Utils.CreateFreezeZone(transform.position, 8f, 10f, false);
        ParticleSystem.EmissionModule em = gameObject.GetComponent<ParticleSystem>().emission;
        em.enabled = true;
        gameObject.GetComponent<Light>().enabled = true;
        AudioSource.PlayClipAtPoint(a, transform.position);
        Destroy(wall);
    }
}
