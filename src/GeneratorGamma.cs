/*
 * Counts light-bullet hits up to maxCharge. The hit that fills the generator activates each
 * dependent with "Flickering", activates each marker and unlocks each door. Unless static_gen is
 * set, the next Update then advances the game level once and starts a looping 3D sound.
 */
using UnityEngine;

public class GeneratorGamma : MonoBehaviour {
    public int maxCharge = 3;
    public int currentCharge = 0;

    public AudioClip genAudio;

    public GameObject[] dependents;
    public GameObject[] markers;
    public GameObject[] doors;

    private int lightBulletLayerMask;

    public bool notified = false;

    public bool static_gen = false;

	// Use this for initialization
	void Start () {
        // NameToLayer gives a layer index, not a bit mask, which is why OnTriggerEnter compares it
        // directly with the object's layer.
        lightBulletLayerMask = LayerMask.NameToLayer("LightBullet");
    }
	
	// Update is called once per frame
	void Update () {
        if (currentCharge == maxCharge && !notified && !static_gen){
            
            //change level numbers when completed
            GameManager.S.UpdateGameLevel();
            // Without this flag the level update would repeat and a new AudioSource would be added
            // every frame while charge stays at max.
            notified = true;

            //generator sound
            AudioSource s = gameObject.AddComponent<AudioSource>();
            s.clip = genAudio;
            s.maxDistance = 20;
            s.loop = true;
            s.spatialBlend = 1.0f;
            s.Play();
        }
	}

    private void OnTriggerEnter(Collider other)
    {
        // The charge < max check ignores hits once the generator is full, so the unlock block
        // below runs only once.
        if (other.gameObject.layer == lightBulletLayerMask && currentCharge < maxCharge){
            currentCharge += 1;

            //if fully charged
            if (currentCharge == maxCharge)
            {
                //turn on dependencies
                foreach (GameObject g in dependents)
                {
                    g.GetComponent<Activation>().Activate("Flickering");
                }
                //turn on tutorial markers
                foreach (GameObject g in markers)
                {
                    g.GetComponent<Interactible>().Activate();
                }
                //open doors
                foreach (GameObject g in doors)
                {
                    g.GetComponent<DoorIntro>().Unlock();
                }
            }
        }
    }
}
