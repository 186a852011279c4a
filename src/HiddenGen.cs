/*
 * Forces the linked generator to full power after every frame's Update, so it stays on.
 */
using UnityEngine;

public class HiddenGen : MonoBehaviour
{
	public Generator me;

    void LateUpdate()
    {
		me.powerLevel = 7;
		me.thisIsOn = true;
    }
}
