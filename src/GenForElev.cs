/*
 * The first time the linked generator reaches full power (7), adds one to the storage elevator's
 * powerLevel; activated keeps this to once.
 */
using UnityEngine;

public class GenForElev : MonoBehaviour
{
    public StorageElavator elev;
	public Generator me;
	public bool activated;

    void Awake()
    {
        activated = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(me.powerLevel >= 7 && !activated)
        {
            activated = true;
			elev.powerLevel++;
        }
    }
}
