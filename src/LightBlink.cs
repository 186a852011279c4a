using UnityEngine;

/// <summary>
/// Toggles all lights blinkAmount times, then stops.
/// </summary>
public class LightBlink : MonoBehaviour
{
    public float delayMax;
    public float delayMin;
    public float blinkMax;
    public float blinkMin;
    public Light[] lights;
    public int blinkAmount = 20; // Number of times light should blink, 20 by default

    // Start is called before the first frame update
    void Start()
    {
        // Start delay and interval are picked once, so blinking keeps an even rhythm.
        InvokeRepeating("Blink", Random.Range(delayMax, delayMin), Random.Range(blinkMin, blinkMax));
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Blink()
    {
        // An odd count leaves the lights in the opposite state to where they began.
        if(blinkAmount == 0)
        {
            CancelInvoke();
            return;
        }

        
        foreach(Light light in lights)
        {
            light.enabled = !light.enabled;
        }
        blinkAmount--;
    }
}
