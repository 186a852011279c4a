/*
 * Freezes each Enemy-tagged object that enters the trigger and remembers its NavMeshAgent. Each
 * such enemy is unfrozen when it leaves, and every remembered enemy is unfrozen when the zone is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class FreezingEnemy : MonoBehaviour
{
    List<NavMeshAgent> enemies = new List<NavMeshAgent>();

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Enemy")
        {
            // An enemy that enters twice is listed twice; each exit removes and unfreezes only the
            // first match.
            enemies.Add(col.gameObject.GetComponent<NavMeshAgent>());
            col.gameObject.GetComponent<EnemyController>().Freeze();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Enemy")
        {
            NavMeshAgent n = col.gameObject.GetComponent<NavMeshAgent>();

            // Entries are matched by agent reference, and break ends the search so that one exit
            // never removes two entries.
            for(int i = 0; i < enemies.Count; i++)
            {
                if(enemies[i] == n)
                {
                    enemies[i].gameObject.GetComponent<EnemyController>().Unfreeze();
                    enemies.RemoveAt(i);
                    break;
                }
            }
        }
    }

    void OnDestroy()
    {
        if (enemies.Count > 0)
        {
            for (int i = 0; i < enemies.Count; i++)
            {
                // Leaving enemies frozen after the zone is gone would stall them for good; one
                // destroyed meanwhile is skipped.
                if (enemies[i])
                    enemies[i].gameObject.GetComponent<EnemyController>().Unfreeze();
            }
            enemies.Clear();
        }
    }
}
