using UnityEngine;
using UnityEngine.UI;

public class ShootEnemyToContinue : MonoBehaviour {

    public DingleWalkToNextTrigger dingle;

	// Use this for initialization
	void Start () {
        // Unlike the other gates, dingle must be assigned in the inspector.
        dingle.completeTutorial = false;

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        // Only colliders on the LightBulletExplosion layer count, such as zones made by
        // Utils.CreateFreezeZone.
        if(other.gameObject.layer == LayerMask.NameToLayer("LightBulletExplosion"))
        {
            dingle.completeTutorial = true;
        }
    }
}
