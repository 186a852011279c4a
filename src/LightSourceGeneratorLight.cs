/*
 * One charge indicator. When its parent's charge falls to its threshold or below it takes the
 * inactive material, and above the threshold it takes the active one. The active flag limits
 * material swaps to changes: with threshold 20, charge 20 is dark and 21 is lit.
 */
using UnityEngine;

public class LightSourceGeneratorLight : MonoBehaviour
{
    public float blinkSpan;
    private Renderer rend;
    public Material active_mat;
    public Material inactive_mat;
    public LightSourceGeneratorLights parent;
    public int threshold;
    public bool active = true;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (parent.charge <= threshold && active) {
            Extinguish();
        } else if (parent.charge > threshold && !active) {
            Ignite();
        }
    }

    public void Extinguish() {
        rend.material = inactive_mat;
        active = false;
    }

    public void Ignite() {
        rend.material = active_mat;
        active = true;
    }

    private void Blink() {

    }
}
