using UnityEngine;

public class PersistentAudioInstance : MonoBehaviour {

	public AudioClip[] clips;
	private AudioSource audioSource;


	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "Player") {
			// A new random clip starts only after the last one ends, so clips never overlap.
			if (!audioSource.isPlaying) {
				audioSource.clip = clips[Random.Range(0, clips.Length)];
				audioSource.Play();
			}
		}
	}
}
