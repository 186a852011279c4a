/*
 * Five states an enemy can be in, from patrolling to attacking.
 */
using UnityEngine;

public enum EnemyState {
    PATROLLING,
    ALERTED,
    SEARCHING,
    TARGETING,
    ATTACKING
}
