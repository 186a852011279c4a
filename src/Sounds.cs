/*
 * PlaySound spawns a new copy of audioSourcePrefab for each call, gives it the clip, starts it at
 * sample offset start and plays it.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public GameObject audioSourcePrefab;

    public bool playing = true;

    void Start()
    {

    }

    public void PlaySound(AudioClip clip, int start, float duration)
    {
        GameObject newAudioSource = Instantiate(audioSourcePrefab);
        AudioSource audioSource = newAudioSource.GetComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.timeSamples = start;
        audioSource.Play();
    }
}
