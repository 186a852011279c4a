using UnityEngine;

public class TutorialElevatorTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Opens the shared elevator's doors on every player entry, not just the first.
        if(other.gameObject.tag == "Player")
        {
            Elevator.S.OpenDoors();
        }
    }
}
