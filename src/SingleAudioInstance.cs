/*
 * When the Player enters, plays the clip once at this position, then destroys itself so it never
 * repeats.
 */
using UnityEngine;

public class SingleAudioInstance : MonoBehaviour {

	public AudioClip a;

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			PlayAudio();
		}
	}

	void PlayAudio() {
		AudioSource.PlayClipAtPoint(a, transform.position, 15.0f);
		Destroy(gameObject);
	}
}
