/*
 * Each physics step lights the indicator for the current powerLevel, which is set from outside. At
 * level four it also marks the elevator as on and unlocks the DoorIntro on the same object.
 */
using UnityEngine;

public class NewElevator : MonoBehaviour
{
    public GameObject Light1;
    public GameObject Light2;
    public GameObject Light3;
    public GameObject Light4;

    public Material activeColor;

    public bool ________________;
    public int powerLevel;
    public bool turnedOn;

    // Start is called before the first frame update
    void Start()
    {
        turnedOn = false;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // A light is painted only on an exact match, and nothing resets it, so lower lights turn
        // on only if the level passed through their value.
        if(powerLevel == Utils.POWER_LEVEL_ONE) {
            Light1.GetComponent<Renderer>().material = activeColor;
        }
        if (powerLevel == Utils.POWER_LEVEL_TWO)
        {
            Light2.GetComponent<Renderer>().material = activeColor;
        }
        if (powerLevel == Utils.POWER_LEVEL_THREE)
        {
            Light3.GetComponent<Renderer>().material = activeColor;
        }
        if (powerLevel == Utils.POWER_LEVEL_FOUR)
        {
            Light4.GetComponent<Renderer>().material = activeColor;
            turnedOn = true;
            if (GetComponent<DoorIntro>().locked)
            {
                GetComponent<DoorIntro>().Unlock();
            }
        }
    }
}
