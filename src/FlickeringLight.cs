/*
 * Blinks a light forever. A coroutine turns the light on and gives the sphere the active material,
 * then waits a random time between minFlickerSpeed and maxFlickerSpeed. It then turns the light
 * off with the inactive material, waits again and starts itself anew.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class FlickeringLight : MonoBehaviour
{
    private Light l;
    public Material active;
    public Material inactive;
    public Renderer sphere;
    public float minFlickerSpeed = 1f;
    public float maxFlickerSpeed = 3f;

    void Start()
    {
        l = GetComponent<Light>();
        // Replaces any inspector value with the renderer found on this object or a parent; the
        // null checks cover finding none.
        sphere = GetComponentInParent<Renderer>();
        StartCoroutine(Flicker());
    }

    void Update()
    {
    }

    IEnumerator Flicker()
    {
        l.enabled = true;
        if (sphere)
        {
            sphere.material = active;
        }
        yield return new WaitForSeconds(UnityEngine.Random.Range(minFlickerSpeed, maxFlickerSpeed));
        l.enabled = false;
        if (sphere)
        {
            sphere.material = inactive;
        }
        yield return new WaitForSeconds(UnityEngine.Random.Range(minFlickerSpeed, maxFlickerSpeed));
        StartCoroutine(Flicker());
    }
}
