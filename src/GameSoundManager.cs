using UnityEngine;

public class GameSoundManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, with its source, so other scripts can use it from their Start.
    /// </summary>
    public static GameSoundManager S;

    public AudioSource source;

	// Use this for initialization
	void Awake () {
		
        S = this;
        source = GetComponent<AudioSource>();
	}

    private void Start()
    {
    }
    // Update is called once per frame
    void Update () {
		
	}

    public void PlaySound(AudioClip ac)
    {
        // There is one shared source, so a new clip cuts off whatever is playing.
        source.clip = ac;
        source.Play();
    }
}
