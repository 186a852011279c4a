/*
 * While the player is inside this trigger, keeps the ghost placed relative to the player along
 * this zone's axes, flattened to height zero.
 */
using UnityEngine;

public class MirrorEnemyZone : MonoBehaviour
{
    bool playerInZone;
    public GameObject ghost;
    public GameObject player;
    public float playerDist = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInZone)
        {
            // With playerDist 1 and an unrotated zone, the result is the player's x, height 0 and
            // z minus 1. The up term changes x or z only when the zone is tilted.
            Vector3 newPos = player.transform.position - (playerDist * this.transform.forward);
            newPos += this.transform.up * playerDist;
            newPos.y = 0.0f;
            ghost.transform.position = newPos;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            playerInZone = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            playerInZone = false;
        }
    }
}
