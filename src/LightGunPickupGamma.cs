/*
 * When used, enables the player's light gun with zero ammo and removes the pickup; the interact
 * prompt is shown while the player is near.
 */
using UnityEngine;

public class LightGunPickupGamma : Interactible
{
    public bool activated;
    public GameObject lightGun;
    public GameObject flashlight;

    public override void Activate()
    {
        activated = true;
        lightGun.SetActive(true);
        PlayerLightGun.S.ammo = 0;
        // The prompt is hidden here because the pickup is destroyed next.
        InteractUI.S.cg.alpha = 0;
        Destroy(this.gameObject);
    }

    public override void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && !activated)
        {
            InteractUI.S.cg.alpha = 1;
        }
        else if (other.gameObject.tag == "Player" && activated)
        {
            InteractUI.S.cg.alpha = 0;
        }
    }
}
