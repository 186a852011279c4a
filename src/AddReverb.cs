/*
 * Gives a Player-tagged object a stone-corridor reverb filter and dims the light to 0.4 while it
 * is inside the trigger. Leaving the trigger removes the filter and sets the light back to 1.5.
 */
using UnityEngine;

public class AddReverb : MonoBehaviour {
	public Light l;

	void Update () {
		
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			Debug.Log("Player in reverb zone");
			// The filter is only added when absent, so re-entering never stacks a second one.
			if (col.gameObject.GetComponent<AudioReverbFilter>() == null) {
				AudioReverbFilter r = col.gameObject.AddComponent<AudioReverbFilter>();
				r.reverbPreset = AudioReverbPreset.StoneCorridor;
			}
			l.intensity = 0.4f;
		}
	}

	void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == "Player") {
			Destroy(col.gameObject.GetComponent<AudioReverbFilter>());
			l.intensity = 1.5f;
		}
	}
}
