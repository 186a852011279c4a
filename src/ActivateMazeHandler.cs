/*
 * Lights a row of torches two at a time after a one-second delay, playing a quieter sound at each
 * step, then sets the charge of every listed generator to 100. Activate starts the coroutine, and
 * Start fills the Lever field from the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateMazeHandler : MonoBehaviour
{
    public Torch[] lights;
    public LightSourceGeneratorLights[] generators;
    public AudioClip lightAudio;

    public Lever l;

    // Start is called before the first frame update
    void Start()
    {
        l = GetComponent<Lever>();
    }

    public void Activate()
    {
        StartCoroutine(ActivateMaze());
    }
    
    IEnumerator ActivateMaze()
    {
        yield return new WaitForSeconds(1.0f);
        // Torches are lit in pairs by index, so with 6 torches i runs 0 to 2 and lights 0-1, 2-3
        // and 4-5, while an odd last torch is left unchanged. Volume is 0.25*(3-i): 0.75, then
        // 0.5, then 0.25.
        for (int i = 0; i < lights.Length / 2; i++)
        {
            lights[i * 2].ChangeState(true);
            lights[(i * 2) + 1].ChangeState(true);
            AudioSource.PlayClipAtPoint(lightAudio, transform.position, 0.25f*(3-i));
            yield return new WaitForSeconds(1.5f);
        }

        foreach (LightSourceGeneratorLights genLights in generators)
        {
            genLights.charge = 100;
        }
    }
}
