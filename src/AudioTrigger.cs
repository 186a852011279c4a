/*
 * Activate turns on the box collider; after that, any collider entering plays the clip through
 * GameSoundManager.
 */
using UnityEngine;

public class AudioTrigger : Interactible {

    public AudioClip clip;

    public override void Activate()
    {
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other) {
		GameSoundManager.S.PlaySound(clip);
	}
}
