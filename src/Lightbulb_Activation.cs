/*
 * Each frame sets this renderer's material to lightOn or lightOff, depending on whether the linked
 * Light is active and enabled.
 */
using UnityEngine;

public class Lightbulb_Activation : MonoBehaviour
{
    public Light l;
    Renderer r;
    public Material lightOn;
    public Material lightOff;
    void Start()
    {
        r = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (l.isActiveAndEnabled) {
            r.material = lightOn;
        } else {
            r.material = lightOff;
        }
    }
}
