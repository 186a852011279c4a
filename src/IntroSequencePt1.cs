using UnityEngine;
using UnityEngine.UI;

public class IntroSequencePt1 : MonoBehaviour {

	public Transform[] wayPointList;
	public int currentWayPoint;
	private Transform targetWayPoint;
	public GameObject car;
	private AudioSource[] carAudio;
	public GameObject carLights;
	public GameObject player;
	public Image img;
	public float startEnd = -1f;

	public float speed = 4f;

	// Use this for initialization
	void Start () {
		// An empty array makes Update fetch the car's sources.
		carAudio = new AudioSource[0];
	}
	
	// Update is called once per frame
	void Update () {
		// Fetching is retried every frame while the car has no AudioSource.
		if(carAudio.Length == 0)
		{
			carAudio = car.GetComponents<AudioSource>();
		}
		if(currentWayPoint< wayPointList.Length)
		{
			targetWayPoint = wayPointList[currentWayPoint];
			Move();
		}
        // A value of -1 means the car has not stopped yet; intro_2 loads 5 seconds after it stops.
        if (startEnd != -1f)
        {
            if (Time.time - startEnd > 5f)
            {
                Utils.LoadScene("intro_2");
            }
        }
	}

	void Move()
	{
		Quaternion targetRotation = Quaternion.LookRotation(targetWayPoint.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f); 

		float	moveSpeed = speed * Time.deltaTime;
		
		float finalSpeed = moveSpeed;
		
		//The default destination is the final end point
		// But if we are the the last point of our journey, we need to many our final relative speed
			if(currentWayPoint == wayPointList.Length -1)
			{
				// On the last leg, speed scales with the distance left over the leg length, times
				// 2. On a 10-unit leg with 5 left, the factor is 5/10*2 = 1, so easing starts past
				// halfway. This needs at least two waypoints.
				finalSpeed *= (transform.position - targetWayPoint.position).magnitude / 
					(wayPointList[currentWayPoint - 1].position - wayPointList[currentWayPoint].position).magnitude * 2f;
				finalSpeed = finalSpeed > moveSpeed ? moveSpeed : finalSpeed;		
			}
		
			// A tiny eased step counts as arrival; the increment stops further Move calls.
			if(finalSpeed < 0.001f)
			{
				currentWayPoint++;
				TurnOffCar();
				startEnd = Time.time;
				print(img);
                StartCoroutine(Utils.FadeOverlayToOne(3.0f, img, 1f));
                return; // Avoid setting the transform.position unnecessarily
			}
			
		transform.position = Vector3.MoveTowards(transform.position, targetWayPoint.position, finalSpeed);
			
		// Exact equality works because MoveTowards returns the target itself once within the step.
		if(transform.position == targetWayPoint.position)
		{
			currentWayPoint++;

		}
	}

	void TurnOffCar()
	{
		foreach(AudioSource a in carAudio)
		{
			a.enabled = false;
		}
		carLights.SetActive(false);
	}

}
