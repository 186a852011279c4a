/*
 * When the generator reaches full charge, makes the overlay image opaque and teleports the player
 * one unit above the hellroom object for three seconds. It then calls the Utils overlay fades
 * around returning them. Update starts the sequence once and disables itself, and the component
 * destroys itself at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Room1_Power : MonoBehaviour
{
    public GeneratorGamma gen;
    public Image img;
    public GameObject hellroom;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The test uses exact equality, so the charge must equal maxCharge.
        if (gen.currentCharge == gen.maxCharge)
        {
            StartCoroutine("MainLoop");
            this.enabled = false;
        }
    }

    IEnumerator MainLoop()
    {
        Color newColor = img.color;
        newColor.a = 1.0f;
        img.color = newColor;

        // The return point is captured before the jump, so the player goes back to where they
        // stood when the generator reached full charge.
        Vector3 oldPos = PlayerInput.S.transform.position;
        Vector3 newPos = hellroom.transform.position;
        newPos.y++;
        PlayerInput.S.transform.position = newPos;

        yield return new WaitForSeconds(3.0f);

        newColor.a = 0.0f;
        img.color = newColor;

        yield return new WaitForSeconds(1.0f);

        yield return Utils.FadeOverlayToOne(0.2f, img, 0f);

        PlayerInput.S.transform.position = oldPos;

        yield return Utils.FadeOverlayToZero(0.2f, img, 0f);

        Destroy(this);
    }
}
