using UnityEngine;

public class WaypointFollow : MonoBehaviour {

    public float speed = 4f;
    public Transform[] wayPointList;
    public int currentWayPoint;
    private Transform targetWayPoint;
    public bool completed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Movement stops once the index passes the last waypoint. With an empty list it never
        // moves.
        if(currentWayPoint < wayPointList.Length)
        {
            targetWayPoint = wayPointList[currentWayPoint];
            Move();
        }
    
	}

    void Move()
    {
        Quaternion rotation = Quaternion.LookRotation(targetWayPoint.position - transform.position);
        // The Slerp fraction deltaTime * 2 turns part of the remaining angle each frame, so
        // turning eases out rather than running at a fixed rate.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);

        // speed is the maximum distance per second. The exact equality works because MoveTowards
        // returns the target itself once it is within range.
        transform.position = Vector3.MoveTowards(transform.position, targetWayPoint.position, speed * Time.deltaTime);

        if (transform.position == targetWayPoint.position)
        {
            currentWayPoint++;
            // True once the last waypoint is reached.
            completed = currentWayPoint == wayPointList.Length;
        }
    }

    /// <summary>
    /// Replaces only the first slot and restarts from it, so the later entries are followed again.
    /// </summary>
    public void SetWaypoint(Transform w)
    {
        currentWayPoint = 0;
        wayPointList[0] = w;
    }
}
