using UnityEngine;

public class LightAudio : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one S refers to.
	/// </summary>
	public static LightAudio S;
	public AudioClip extinguish;
	public AudioClip l;

	// Use this for initialization
	void Awake() {
		S = this;
	}

	// To be called when player extinguishs a flame
	public void PlayExtinguish() {
		AudioSource.PlayClipAtPoint(extinguish, transform.position);
	}
	
	/// <summary>
	/// This toggles the AudioSource component rather than calling Play.
	/// </summary>
	public void PlayIncandescent()
	{
		GetComponent<AudioSource>().enabled = true;
	}

	public void StopIncandescent()
	{
		GetComponent<AudioSource>().enabled = false;
	}

}
