using UnityEngine;

/// <summary>
/// Runs the elevator cycle from the player entering, staying in and leaving its trigger.
/// </summary>
public class ElevatorStartCollider : MonoBehaviour
{
	public DoorIntro elevator;
	public Animator elevAnim;
	public AudioClip moveAudio;
	public AudioClip elevator_eas;
	public GameObject flashlight;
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
		// Only the player closes the elevator: when it is open and not descending, or at escalation level 4.
		if (other.gameObject.tag == "Player" && (!elevator.locked && !elevator.descend || GameManager.S.escalationLevel == 4))
		{
			Invoke("CloseElevator", 1f);
			flashlight.GetComponent<PlayerFlashlight>().start = true;
		} else if(other.gameObject.tag == "Player" && elevator.locked){
			Invoke("OpenElevator", 1f);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Vector3 playerPosition = PlayerInteractions.S.transform.position;
			// Keeps the player level with the trigger's height while inside, so the player rides the
			// moving car.
			playerPosition.y = this.transform.position.y;
			PlayerInteractions.S.transform.position = playerPosition;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Invoke("CloseElevator", .5f);
		}
	}

	void CloseElevator()
	{
		elevator.Activate();
		elevator.Lock();
		// Descends only once; a second close after descent just locks it.
		if (!elevator.descended)
			Invoke("DescendElevator", 2.5f);
	}

	void DescendElevator()
	{
		elevator.Descend();
		// A new AudioSource is added on each descent.
		AudioSource source = this.gameObject.AddComponent<AudioSource>();
		source.clip = moveAudio;
		source.loop = false;
		source.Play();
	}

	void OpenElevator()
	{
		elevator.Unlock();
		elevator.Activate();
	}
}
