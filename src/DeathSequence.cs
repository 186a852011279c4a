/*
 * Plays the player's death once this component is enabled. Each frame it turns its parent and
 * itself toward enemyLoc for up to the first second, then switches the Animator on and sets
 * "Dieing". Dead and LoadGameOver are public hooks that advance the sequence. LoadGameOver fades
 * cg in over two seconds, disables ec, releases the mouse lock and loads the game-over scene two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;

public class DeathSequence : MonoBehaviour 
{
	/// <summary>
	/// PlayerInteractions assigns this when an enemy touches the player; Update reads it every
	/// frame.
	/// </summary>
	public Transform enemyLoc;
	public Animator anim;
	public float speed = 2f;
	/// <summary>
	/// Seconds accumulated across Update calls and never reset here, so the turn window covers only
	/// the first second this component updates.
	/// </summary>
	public float time = 0f;
	public CanvasGroup cg;
	public CanvasGroup gameOver;
	public GameObject ec;

	void Start()
	{
		anim = GetComponent<Animator> ();
	}

	void Update()
	{
		Vector3 targetDir = enemyLoc.position - transform.parent.position;
		float step = speed * Time.deltaTime;
		// The step is in radians per frame: speed 2 at 60 fps turns at most about 0.033 radians
		// each frame.
		Vector3 newDir = Vector3.RotateTowards (transform.parent.forward, targetDir, step, 0.0f);

		time += Time.deltaTime;
		// The turn ends when facing matches or one second passes; from 0.5 s on, the else branch
		// runs in any frame the turn doesn't, so dying can start before the turn ends.
		if(transform.parent.forward != targetDir.normalized && time < 1.0f)
		{
			transform.parent.rotation = Quaternion.LookRotation (newDir);
			transform.rotation = Quaternion.LookRotation (newDir);
		}
		else if(time >= 0.5f)
		{
            if(!anim.enabled)
                anim.enabled = true;
			anim.SetBool ("Dieing", true);
		}
	}

	public void Dead()
	{
		anim.SetBool ("Dead", true);
    }

    public void LoadGameOver()
    {
        // The fade and the delayed scene load both take 2 seconds, so the overlay is near full
        // alpha when GameOver runs.
        StartCoroutine(FadeOverlayToOne(2f));
        ec.SetActive (false);
        // Frees the cursor, which the first-person mouse look had locked.
        transform.GetComponentInParent<FirstPersonController> ().m_MouseLook.lockCursor = false;
		Invoke ("GameOver", 2.0f);
    }

    public IEnumerator FadeOverlayToOne(float t)
    {
        while (cg.alpha < 1.0f)
        {
            cg.alpha += Time.deltaTime / t;
            yield return null;
        }
    }

    void GameOver()
    {
		UnityEngine.SceneManagement.SceneManager.LoadScene ("GameOverGamma");
    }
}
