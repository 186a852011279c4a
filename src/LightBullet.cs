/*
 * A fired light bullet that is destroyed on its first collision or when it enters a
 * Generator-layer trigger. Hitting a LightSourceGenerator adds charge to that generator. Any other
 * collision leaves a pointLight at the impact point and plays the light explosion sound.
 */
using UnityEngine;

public class LightBullet : MonoBehaviour {
    public GameObject pointLight;
    /// <summary>
    /// These hold layer indices from NameToLayer and are compared with gameObject.layer, not used
    /// as bit masks.
    /// </summary>
    private int generatorLayerMask;
    private int lightSourceGeneratorLayerMask;

    public int generatorGiveCharge = 25;
    public float distanceTraveled;
    private Vector3 lastPosition;
    
	// Use this for initialization
	void Start () {
        generatorLayerMask = LayerMask.NameToLayer("Generator");
        lightSourceGeneratorLayerMask = LayerMask.NameToLayer("LightSourceGenerator");
        lastPosition = transform.position;
	}

    void OnCollisionEnter(Collision other)
    {
        
        if (other.gameObject.layer == lightSourceGeneratorLayerMask)
        {
            other.gameObject.GetComponent<LightSourceGenerator>().AddCharge();
            Destroy(gameObject);
        }
        else
        {
            // The light is spawned before Destroy, while transform.position still gives the impact
            // point.
            CreatePointLight();
            Destroy(gameObject);
        }
    }

	void OnTriggerEnter(Collider other){
		// A Generator-layer trigger consumes the bullet without leaving a light or adding charge.
		if (other.gameObject.layer == generatorLayerMask) {
			Destroy (gameObject);
		}
	}

    void Update()
    {
    }

    void CreatePointLight()
    {
        GameObject instance = Instantiate(pointLight);
        instance.transform.position = transform.position;
        PlayerAudio.S.PlayLightExplosion();
    }
}
