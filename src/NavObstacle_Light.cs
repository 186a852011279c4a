using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The obstacle blocks navigation only while the torch is lit and steady, so enemies avoid steady
/// light.
/// </summary>
public class NavObstacle_Light : MonoBehaviour
{
    private NavMeshObstacle obstacle;
    private Torch torch;

    // Start is called before the first frame update
    void Start()
    {
        obstacle = this.gameObject.GetComponent<NavMeshObstacle>();
        // Assumes a parent whose children include a Torch.
        torch = this.gameObject.transform.parent.GetComponentInChildren<Torch>();

    }

    // Update is called once per frame
    void Update()
    {
        if (torch.lit && !torch.flickering)
        {
            if (!obstacle.enabled)
                obstacle.enabled = true;
        } else
        {
            if (obstacle.enabled)
                obstacle.enabled = false;
        }
    }
}
