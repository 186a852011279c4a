/*
 * Plays the player's one-shot sounds at the player's position through a static instance set in
 * Awake, reached as PlayerAudio.S. Update watches PlayerStamina's catching-breath flag and plays
 * heavy breathing.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour {

    public static PlayerAudio S;

    public AudioClip heavyBreath;
    public AudioClip gunShot;
    public AudioClip lightExplosion;
    public AudioClip gunClick;
    public AudioClip flashlight;
    public AudioClip absorbLight;

    /// <summary>
    /// Set after the breath clip plays and cleared once the flag turns false, so the clip plays
    /// once per catching-breath episode.
    /// </summary>
    bool isHeavyBreathing;

	// Use this for initialization
	void Awake() {
        S = this;
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerStamina.S.isCatchingBreath == true && !isHeavyBreathing)
        {
            PlayOutOfBreath();
        }
        else if (PlayerStamina.S.isCatchingBreath == false)
        {
            isHeavyBreathing = false;
        }
	}

    void PlayOutOfBreath()
    {
        AudioSource.PlayClipAtPoint(heavyBreath, transform.position);
        isHeavyBreathing = true;
    }

    public void PlayGunShot()
    {
        // The third argument is volume, so clicks and the flashlight are far quieter than the
        // shot.
        AudioSource.PlayClipAtPoint(gunShot, transform.position, 0.6f);
    }

    public void PlayLightExplosion()
    {
        AudioSource.PlayClipAtPoint(lightExplosion, transform.position, 0.6f);
    }

    public void PlayGunClick()
    {
        AudioSource.PlayClipAtPoint(gunClick, transform.position, 0.1f);
    }

    public void PlayFlashlight()
    {
        AudioSource.PlayClipAtPoint(flashlight, transform.position, 0.07f);
    }

    public void PlayLightAbsorb()
    {
        AudioSource.PlayClipAtPoint(absorbLight, transform.position, 1);
    }
}
