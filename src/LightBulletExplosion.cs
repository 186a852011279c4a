/*
 * Runs the life of a light burst. At start it creates a freeze zone at its position, then raises
 * the Light's intensity and range in steps until it reaches a maximum. It holds there, lowers both
 * in steps to a minimum, and destroys itself. Step sizes, limits and intervals all come from Utils
 * constants.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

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
        // The loop adds a fixed step and then tests, so the final intensity can pass the maximum
        // by up to one step.
        while (l.intensity < Utils.LIGHT_INTENSITY_MAX)
        {
            l.intensity += Utils.LIGHT_INTENSITY_INC;
            l.range += Utils.LIGHT_RANGE_INC;
            yield return new WaitForSeconds(Utils.AURA_INC_INTERVAL_TIME);
        }

        yield return new WaitForSeconds(Utils.AURA_MAX_HOLD_TIME);
        // The shrink starts only after the hold, so the object lives for the grow time, the hold
        // and the shrink time combined.
        StartCoroutine(DecreaseAura());
    }

    IEnumerator DecreaseAura()
    {
        while (l.intensity > Utils.LIGHT_INTENSITY_MIN)
        {
            l.intensity -= Utils.LIGHT_INTENSITY_DEC;
            l.range -= Utils.LIGHT_RANGE_DEC;
            yield return new WaitForSeconds(Utils.AURA_DEC_INTERVAL_TIME);
        }

        Destroy(gameObject);
    }
}
