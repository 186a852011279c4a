using UnityEngine;
using System.Collections;
using UnityEngine.AI;

/// <summary>
/// Light burst that freezes the area, brightens, then fades and removes itself.
/// </summary>
public class LightBulletExplosion : MonoBehaviour {
	Light l;
	NavMeshObstacle nmo;

	// Use this for initialization
	void Start () {
        l = GetComponent<Light>();
		nmo = GetComponent<NavMeshObstacle> ();

		Utils.CreateFreezeZone (transform.position, 5.0f, 2.0f, true);
        StartCoroutine(IncreaseAura());
	}

    IEnumerator IncreaseAura()
    {
        // Grows by 0.25 intensity per step, so 20 steps take it from zero to five.
        while (l.intensity < 5)
        {
            l.intensity += 0.25f;
            l.range += 0.2f;
            // Waits this short still take at least a frame each.
            yield return new WaitForSeconds(0.001f);
        }

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(DecreaseAura());
    }

    IEnumerator DecreaseAura()
    {
        while (l.intensity > 0)
        {
            l.intensity -= 0.15f;
            l.range -= 0.1f;
            yield return new WaitForSeconds(0.0001f);
        }

        // Destroyed only once intensity reaches zero or below.
        Destroy(gameObject);
    }
}
