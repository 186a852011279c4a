/*
 * Each frame, gives this renderer the active material if the parent GeneratorGamma's charge has
 * reached chargeRequired, otherwise the inactive one.
 */
using UnityEngine;

public class GeneratorLightsGamma : MonoBehaviour {
    public int chargeRequired;
    private GeneratorGamma g;
    public Material active;
    public Material inactive;

	// Use this for initialization
	void Start () {
        g = gameObject.GetComponentInParent<GeneratorGamma>();
    }
	
	// Update is called once per frame
	void Update () {
        // With chargeRequired 2 and maxCharge 3, this light switches to active on the second hit,
        // before the generator is full.
        if (g.currentCharge >= chargeRequired)
        {
            gameObject.GetComponent<Renderer>().material = active;
        }
        else
        {
            gameObject.GetComponent<Renderer>().material = inactive;
        }
	}
}
