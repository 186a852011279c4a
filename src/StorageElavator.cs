/*
 * Shows indicator objects as powerLevel, which is set from outside, reaches each level; all of
 * them start hidden. At level four it opens the linked Elevator's doors.
 */
using UnityEngine;

public class StorageElavator : MonoBehaviour
{
    public GameObject L1;
    public GameObject L2;
    public GameObject L3;
    public GameObject L4;
    public Elevator template;

    public bool ___________________;
    public int powerLevel;
    public bool poweredOn;

    // Start is called before the first frame update
    void Start()
    {
        powerLevel = Utils.POWER_LEVEL_ZERO;
        poweredOn = false;
        L4.SetActive(false);
        L3.SetActive(false);
        L2.SetActive(false);
        L1.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(powerLevel == Utils.POWER_LEVEL_FOUR) {
            poweredOn = true;
            L4.SetActive(true);
            template.OpenDoors();
            // The level is overwritten after opening, so OpenDoors runs again only if powerLevel
            // is set back to POWER_LEVEL_FOUR.
            powerLevel = 5;
        }
        if(powerLevel == Utils.POWER_LEVEL_THREE) {
            L3.SetActive(true);
        }
        if(powerLevel == Utils.POWER_LEVEL_TWO) {
            L2.SetActive(true);
        }
        if(powerLevel == Utils.POWER_LEVEL_ONE) {
            L1.SetActive(true);
        }

    }
}
