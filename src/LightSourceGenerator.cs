/*
 * Moves a power orb with the charge of a LightSourceGeneratorLights. When that is fully
 * extinguished the Down animation plays and NullifyDown hides the orb; once charge returns, the
 * orb reappears and Up plays until NullifyUp clears it. AddCharge and TakeCharge pass fixed
 * amounts, 25 and 10 by default, which the lights clamp to the range 0 to totalCharge.
 */
using UnityEngine;

public class LightSourceGenerator : MonoBehaviour
{
    public LightSourceGeneratorLights lights;
    public GameObject powerOrb;
    public Transform upWaypoint;
    public Transform downWaypoint;
    Animator anim;
    public int replenishChargeAmt = 25;
    public int removeChargeAmt = 10;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (lights.fully_extinguished && powerOrb.activeInHierarchy) {
            anim.SetBool("Down", true);
        } else if (!powerOrb.activeInHierarchy && !lights.fully_extinguished) {
            powerOrb.SetActive(true);
            anim.SetBool("Up", true);
        }
    }

    public void AddCharge() {
        lights.AddCharge(replenishChargeAmt);
    }

    public void TakeCharge() {
        lights.TakeCharge(removeChargeAmt);
    }

    public void NullifyDown() {
        anim.SetBool("Down", false);
        powerOrb.SetActive(false);
    }

    public void NullifyUp() {
        anim.SetBool("Up", false);
    }
}
