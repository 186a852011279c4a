/*
 * Drives torches from the charge of a LightSourceGeneratorLights source. While charge sits between
 * zero and threshold, randomList's torches flicker one after another. When the source is fully
 * extinguished, or charge climbs back above threshold, flickering stops on all of allLights and
 * ChangeLightStates acts on the torches whose lit flag matches the requested state.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Cameras;

public class ChooseRandomChildFlicker : MonoBehaviour
{
    public List<GameObject> randomList = new List<GameObject>();
    public List<GameObject> allLights = new List<GameObject>();
    
    private Torch t;
    public LightSourceGeneratorLights source;
    public int index;

    public bool isCoroutineExecuting;
    public bool lightsActive = true;
    public int threshold = 10;

    public float randMin;
    public float randMax;

    private bool turnedOnLights = true;

    void Start()
    {
        // Starting empty marks the lights as not turned on, so the third branch of Update runs
        // once charge passes threshold.
        if (source.charge == 0) {
            turnedOnLights = false;
        }
    }

    void Update() {
        if (source.fully_extinguished && lightsActive) {
            ChangeLightStates(true);
            lightsActive = false;
        } else if (source.charge > 0 && source.charge <= threshold && !isCoroutineExecuting) {
            StartCoroutine("StartFlicker");
            // The flag stays set after the coroutine finishes, so the flicker plays once per dip;
            // only ChangeLightStates clears it. With threshold 10, charge 10 starts it and 9 does
            // not restart it.
            isCoroutineExecuting = true;
            lightsActive = true;
            turnedOnLights = false;
        } else if (source.charge > threshold && !turnedOnLights) {
            ChangeLightStates(false);
            lightsActive = true;
        }
    }

    IEnumerator StartFlicker() {
        foreach (GameObject light in randomList) {
            Torch t = light.GetComponentInChildren<Torch>();
            float randTime = Random.Range(randMin, randMax);
            t.Flicker();
            yield return new WaitForSeconds(randTime);
        }
    }

    void ChangeLightStates(bool state) {
        StopAllCoroutines();
        isCoroutineExecuting = false;
        index = 0;

        foreach (GameObject l in allLights) {
            Torch t = l.GetComponentInChildren<Torch>();
            t.StopFlickering();
            if (t.lit == state) {
                t.ChangeState(t.lit);
            }
        }
    }
}
