/*
 * Each frame reads the linked NewElevator's powerLevel and paints the matching one of this
 * object's four lights with the active material.
 */
using UnityEngine;

public class TopProgressReport : MonoBehaviour
{
    public GameObject L1;
    public GameObject L2;
    public GameObject L3;
    public GameObject L4;
    public NewElevator elev;
    public Material active;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A light is painted only when the level equals its value exactly, and it stays painted
        // afterward.
        if(elev.powerLevel == Utils.POWER_LEVEL_ONE) {
            L1.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == Utils.POWER_LEVEL_TWO)
        {
            L2.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == Utils.POWER_LEVEL_THREE)
        {
            L3.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == Utils.POWER_LEVEL_FOUR)
        {
            L4.GetComponent<Renderer>().material = active;
        }
    }
}
