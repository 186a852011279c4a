/*
 * Every initialTimer seconds, spawns a copy of the first enemy prefab at a randomly chosen spawn
 * point.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public float initialTimer = 4.0f;
    public float timer;
    public Transform[] spawnLocations;
    public GameObject[] enemyTypes;

    // Start is called before the first frame update
    void Start()
    {
        timer = initialTimer;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer <= 0.0f)
        {
            timer = initialTimer;
            // Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1;
            // enemyIndex is always 0 here.
            SpawnEnemy(UnityEngine.Random.Range(0, spawnLocations.Length), 0);
        } else
        {
            timer -= Time.deltaTime;
        }
    }

    private void SpawnEnemy(int spawnIndex, int enemyIndex)
    {
        // Out-of-range indices, including those from an empty enemyTypes or spawnLocations array,
        // skip the spawn instead of throwing.
        if (enemyIndex >= enemyTypes.Length || spawnIndex >= spawnLocations.Length) { return; }

        GameObject enemy = Instantiate(enemyTypes[enemyIndex]);
        enemy.transform.position = spawnLocations[spawnIndex].position;
        return;
    }
}
