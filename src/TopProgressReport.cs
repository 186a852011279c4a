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
        // Shows the elevator's power level on a second set of indicators. Each frame only the
        // light for the current level is set, and earlier ones stay as they were.
        if(elev.powerLevel == 1) {
            L1.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == 2)
        {
            L2.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == 3)
        {
            L3.GetComponent<Renderer>().material = active;
        }
        if (elev.powerLevel == 4)
        {
            L4.GetComponent<Renderer>().material = active;
        }
    }
}
