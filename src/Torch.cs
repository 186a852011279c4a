/*
 * Lights or puts out a torch by showing or hiding its first two children, flame and ambient.
 * Flicker toggles it again after a random 0.1–0.25 s until StopFlickering cancels the pending
 * call.
 */
using UnityEngine;

public class Torch : MonoBehaviour
{
    public GameObject flame;
    public GameObject ambient;
    public bool lit;
    public bool flickering;


    void Awake()
    {
        flame = this.transform.GetChild(0).gameObject;
        ambient = this.transform.GetChild(1).gameObject;
        lit = true;
    }
    void Start()
    {
        flickering = false;
    }

    // Update is called once per frame
    void Update()
    {
        // While the game is paused the flame's sound is switched off, and it is switched back on
        // when the game resumes if the torch is lit.
        if (Time.timeScale == 0)
        {
            flame.GetComponent<AudioSource>().enabled = false;
        }
        else if(lit && !flame.GetComponent<AudioSource>().enabled) {
                flame.GetComponent<AudioSource>().enabled = lit;
        }
    }

    /// <summary>
    /// The argument is the state to leave, so passing lit toggles, false lights the torch and true
    /// puts it out.
    /// </summary>
    public void ChangeState(bool currentState)
    {
        flame.SetActive(!currentState);
        ambient.SetActive(!currentState);
        lit = !currentState;
    }

    public void Flicker()
    {
        flickering = true;
        float flickerTimer = Random.Range(0.1f, 0.25f);
        ChangeState(lit);
        Invoke("Flicker", flickerTimer);
    }

    public void StopFlickering()
    {
        CancelInvoke();
        flickering = false;
    }
}
