/*
 * Stages a scare. Sobbing grows louder as the player nears. After the enemy has stayed in view
 * long enough, it lights its face, plays cracking bones and a laugh, and turns toward the player.
 * Soon after, it flickers the overhead light and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class BrokenNeckEnemy : MonoBehaviour {

	public GameObject head;
	public Light faceLight;
	public GameObject overheadLight;
	public AudioSource audio_brokenbones, audio_sobbing, audio_laugh;
	[SerializeField]private float timer;
	private bool activated = false;
	private bool vanishing = false;
	public float initialTimer = 3.0f;

	// Use this for initialization
	void Start () {
		timer = initialTimer;
		activated = false;
		audio_sobbing.volume = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Volume falls linearly with distance, for example 18 units away gives (24-18)/24 = 0.25,
		// and contact gives 1.
		audio_sobbing.volume = (24f - (transform.position - PlayerInput.S.transform.position).magnitude)/24f;

		// The timer only drops while the object is in view, so the 0.6 seconds past zero also need
		// it seen.
		if (Utils.CheckIfInPlayerView(gameObject, 4.0f))
			timer -= Time.deltaTime;
		if (timer <= 0f) {
			if (!activated)
            {
				activated = true;
                faceLight.enabled = true;
				audio_sobbing.Stop();
                audio_brokenbones.Play();
               audio_laugh.PlayDelayed(0.4f);
            }
			Quaternion lookRot = Quaternion.LookRotation( PlayerState.S.transform.position - transform.position);
			Vector3 euler = lookRot.eulerAngles;
			// The look rotation is yawed back 90 degrees, and RotateTowards caps the turn at 500
			// degrees per second.
			euler.y -= 90;
			lookRot.eulerAngles = euler;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, lookRot, Time.deltaTime * 500);
            // The vanish sequence begins once, 0.6 seconds after the reveal.
            if (timer <= -0.6f && !vanishing)
            {
                vanishing = true;
                StartCoroutine("StartSequence");
            }
		}
	}

	IEnumerator StartSequence()
	{
		yield return new WaitForSeconds(0.3f);
		faceLight.enabled = false;
		overheadLight.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		overheadLight.SetActive(true);
        Destroy(gameObject);
	}
}
