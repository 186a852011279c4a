/*
 * Hides this ghost whenever it is in front of the player and shows it when it is behind them,
 * using the dot product of the player's facing with the direction from the ghost to the player. If
 * the player turns to face it squarely, it destroys itself and its zone controller.
 */
using UnityEngine;

public class MirrorEnemy : MonoBehaviour
{
    public GameObject player;
    public MirrorEnemyZone mez;
    private Renderer[] renderers;

    // Start is called before the first frame update
    void Start()
    {
        renderers = GetComponentsInChildren<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {

        if (inFrontofPlayer(player))
        {
            foreach (Renderer r in renderers)
            {
                r.enabled = false;
            }
        }
        else
        {
            foreach (Renderer r in renderers)
            {
                r.enabled = true;
            }
        }

        // Below -0.7 the player faces the ghost within about 45 degrees, since cos 45° is about
        // 0.707. That cone is narrower than the 90 degrees that hides the ghost.
        if (Vector3.Dot(player.transform.forward, (player.transform.position - transform.position).normalized) < -0.7f)
        {
            Destroy(mez);
            Destroy(this.gameObject);
        }
    }

    bool inFrontofPlayer(GameObject player)
    {
        Vector3 pDir = player.transform.forward;
        Vector3 norm = (player.transform.position - transform.position).normalized;
        // A dot above 0 means the player faces away from the ghost, so the ghost is behind them
        // and stays visible; a ghost directly behind gives 1.
        if (Vector3.Dot(pDir, norm) > 0.0f)
        {
            return false;
        } else
        {
            return true;
        }
    }
}
