using UnityEngine;
using UnityEngine.UI;

public class ObjectiveTrigger : MonoBehaviour {

    public CanvasGroup cg;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any collider shows the prompt, not just the player.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Show();
    }

    private void Show()
    {
    cg.alpha = 1;
    }

    private void OnTriggerExit(Collider other)
    {
        // The first exit hides the prompt and removes the trigger, so the prompt shows only once.
        cg.alpha = 0;
        Destroy(gameObject);

    }
}
