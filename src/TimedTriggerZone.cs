/*
 * Freezes enemies that enter a sphere trigger, then after initialTimer seconds unfreezes them and
 * destroys itself. Unless burst is set, the sphere shrinks linearly as the timer runs down.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimedTriggerZone : MonoBehaviour
{
    public SphereCollider sc;
    private float timer;
    public float initialTimer = 3;
    private float initialRadius = 5;
    public bool burst = false;
    public List<EnemyController> frozen;
    /// <summary>
    /// Holds the layer index from NameToLayer, which is compared directly with each collider's
    /// layer.
    /// </summary>
    public int enemyLayerMask;
    // Start is called before the first frame update
    void Start()
    {
        timer = initialTimer;
        initialRadius = sc.radius;
        enemyLayerMask = LayerMask.NameToLayer("Enemy");
        frozen = new List<EnemyController>();
    }

    // Update is called once per frame
    void Update()
    {
        // A missing collider ends the zone at once.
        if(sc == null) {
            Destroy(this.gameObject);
        }
        // When time runs out, every frozen enemy still there is released before the zone is destroyed.
        if(timer < 0) {
            foreach(EnemyController ec in frozen) {
                // Enemies destroyed in the meantime test false and are skipped.
                if (ec)
                    ec.Unfreeze();
            }
            Destroy(this.gameObject);
        }
        else {
            timer -= Time.deltaTime;
            if (!burst) {
                // With initialTimer 3 and a starting radius of 5, the radius is 2.5 after 1.5 s.
                sc.radius = initialRadius * (timer / initialTimer);
            }
        }
    }

    private void OnTriggerStay(Collider other) {
        if(other.gameObject.layer == enemyLayerMask) {
            if (other.gameObject.GetComponent<EnemyController>()) {

                // Each enemy is added to the list only once, so the release loop unfreezes it only
                // once.
                if (frozen.Contains(other.gameObject.GetComponent<EnemyController>()))
                    return;
                else {
                    other.gameObject.GetComponent<EnemyController>().Freeze();
                    frozen.Add(other.gameObject.GetComponent<EnemyController>());
                    frozen[frozen.Count - 1].Freeze();
                }
            }
   
        }
    }
}
