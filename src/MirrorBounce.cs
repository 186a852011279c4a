/*
 * When an object with a LightBullet hits this mirror, a copy is spawned one unit along the
 * mirror's up axis. The copy's velocity is reflected about that axis, and the incoming bullet is
 * left as it is.
 */
using UnityEngine;

public class MirrorBounce : MonoBehaviour
{
    public GameObject lightBullet;
    private void OnCollisionEnter(Collision col) {
        if (col.gameObject.GetComponent<LightBullet>() != null) {
            lightBullet = col.gameObject;
            Vector3 hitSpot = col.gameObject.transform.position;
            Vector3 velocity = col.gameObject.GetComponent<Rigidbody>().velocity;
            Debug.Log("Bullet hit");
            GameObject nlb = Instantiate(lightBullet);
            nlb.transform.position = hitSpot += transform.up;
            // With up (0,1,0), a velocity of (3,-5,0) becomes (3,5,0).
            Vector3 newVelocity = Vector3.Reflect(velocity, transform.up);
            nlb.GetComponent<Rigidbody>().velocity = newVelocity;
        }
    }
}
