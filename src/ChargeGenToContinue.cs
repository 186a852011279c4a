using UnityEngine;

public class ChargeGenToContinue : MonoBehaviour
{
    public DingleWalkToNextTrigger dingle;
    public GeneratorGamma tutorialGen;
    public DoorIntro door;
    // Start is called before the first frame update
    void Start()
    {
        // The guide component must be on this same object, and it starts with the tutorial not
        // complete.
        dingle = gameObject.GetComponent<DingleWalkToNextTrigger>();
        dingle.completeTutorial = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once the generator is full, this lets the guide finish, opens the door, then removes
        // this component so it all happens only once.
        if(tutorialGen.currentCharge == tutorialGen.maxCharge)
        {
            dingle.completeTutorial = true;
            door.Unlock();
            door.Activate();
            Destroy(gameObject.GetComponent<ChargeGenToContinue>());
        }
    }
}
