using UnityEngine;

public class Mirror : MonoBehaviour {
    // Start is called before the first frame update
    public GameObject fPoint;
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerEnter(Collider col) {
        // Moves fPoint to the entering collider's height, keeping its own x and z, so the target
        // point sits level with whatever entered.
        fPoint.transform.position = new Vector3(fPoint.transform.position.x, col.gameObject.transform.position.y, fPoint.transform.position.z);

        if (col.tag == "lightBullet") {
            col.gameObject.transform.position = Vector3.MoveTowards(col.gameObject.transform.position, fPoint.transform.position, PlayerLightOrigin.S.bulletSpeed * Time.deltaTime);
        }
    }
}
