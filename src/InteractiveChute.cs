/*
 * While the player stands in the trigger the canvas is shown, and holding the X_P1 button loads a
 * fixed scene; leaving hides the canvas. The static S points at the instance that woke last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class InteractiveChute : MonoBehaviour
{
	public static InteractiveChute S;
    public Canvas canvas;

    void Awake()
    {
        S = this;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            canvas.enabled = true;
            if (Input.GetButton("X_P1"))
            {
                Utils.LoadScene("Walter K. Finch");
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            canvas.enabled = false;
        }
    }

    /// <summary>
    /// Freezes player movement, fades the canvas image over three seconds, then restores movement
    /// and loads the same scene.
    /// </summary>
    IEnumerator LoadDingle()
    {
        RigidbodyFirstPersonController.S.movementSettings.disableMovement = true;
        Image i = canvas.GetComponent<Image>();
        StartCoroutine(Utils.FadeOverlayToOne(3f, i, 0f));
        yield return new WaitForSeconds(3f);
        RigidbodyFirstPersonController.S.movementSettings.disableMovement = false;
        Utils.LoadScene("Walter K. Finch");
    }
}
