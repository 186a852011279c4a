/*
 * Switches a light between steady, flickering and off by name, by toggling the Light and
 * FlickeringLight components on the same object.
 */
using UnityEngine;

public class Activation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Activate(string state)
    {
        // Matching is exact and case-sensitive, and any other string leaves both components as
        // they are. "On" turns the flicker off so the light stays steady.
        switch (state)
        {
            case "On":
                GetComponent<Light>().enabled = true;
                GetComponent<FlickeringLight>().enabled = false;
                break;
            case "Flickering":
                GetComponent<FlickeringLight>().enabled = true;
                GetComponent<Light>().enabled = true;
                break;
            case "Off":
                GetComponent<FlickeringLight>().enabled = false;
                GetComponent<Light>().enabled = false;
                break;
        }
    }
}
