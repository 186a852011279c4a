/*
 * Once the generator is full, reveals groups of handprints by turning on their renderers at
 * shrinking intervals. It then calls Utils.FadeOverlayToOne, waits three seconds, destroys every
 * group and calls Utils.FadeOverlayToZero. Update starts the sequence once and disables itself,
 * and the component destroys itself at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Room2_Power : MonoBehaviour
{
    public GeneratorGamma gen;
    public Image img;
    public GameObject[] handprint_groups;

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
        // The intervals shrink: 2 s before the first group, then 1.5, 1 and 0.5 s, and 0.1 s
        // between groups from index 3 on.
        yield return new WaitForSeconds(2);

        // Indexes 0 to 2 are used directly, so handprint_groups needs at least three entries.
        EnableMeshRenderers(handprint_groups[0]);
        yield return new WaitForSeconds(1.5f);

        EnableMeshRenderers(handprint_groups[1]);
        yield return new WaitForSeconds(1);

        EnableMeshRenderers(handprint_groups[2]);
        yield return new WaitForSeconds(0.5f);

        for (int i = 3; i < handprint_groups.Length; i++)
        {
            EnableMeshRenderers(handprint_groups[i]);
            yield return new WaitForSeconds(0.1f);
        }

        yield return Utils.FadeOverlayToOne(0.2f, img, 0f);

        yield return new WaitForSeconds(3.0f);

        foreach (GameObject g in handprint_groups)
            Destroy(g);

        yield return Utils.FadeOverlayToZero(0.2f, img, 0f);

        Destroy(this);
    }

    private void EnableMeshRenderers(GameObject objectGroup)
    {
        // This covers the group's own renderer and those on active children; renderers on inactive
        // children are skipped.
        Renderer[] rs = objectGroup.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs)
        {
            r.enabled = true;
        }
    }
}
