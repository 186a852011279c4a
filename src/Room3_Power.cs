/*
 * On full generator charge, makes the map effect objects visible and then reveals the eye groups
 * one every half second, destroying the component when done. Revealing only enables renderers, so
 * the objects must already be active with their renderers off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Room3_Power : MonoBehaviour
{
    public GeneratorGamma gen;
    public Image img;
    public GameObject[] eye_groups;

    public GameObject[] mapEffects;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gen.currentCharge == gen.maxCharge) 
        {
            StartCoroutine("MainLoop");
            this.enabled = false;
        }
    }

    IEnumerator MainLoop()
    {
        foreach (GameObject g in mapEffects)
        {
            // Each map effect needs a Renderer on its root, or this line throws. The following
            // loop covers the root again along with its children.
            g.GetComponent<Renderer>().enabled = true;
            foreach (Renderer r in g.GetComponentsInChildren<Renderer>())
            {
                r.enabled = true;
            }
        }

        foreach (GameObject eyes in eye_groups)
        {

            EnableMeshRenderers(eyes);
            // Groups appear 0.5 s apart, so 4 groups take 2 s.
            yield return new WaitForSeconds(0.5f);

        }
        Destroy(this);
        yield return null;
    }

    private void EnableMeshRenderers(GameObject objectGroup)
    {
        Renderer[] rs = objectGroup.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs)
        {
            r.enabled = true;
        }
    }
}
