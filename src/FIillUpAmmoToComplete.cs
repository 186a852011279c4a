using UnityEngine;

/// <summary>
/// Holds the sibling guide trigger until the light gun has exactly 7 ammo.
/// </summary>
public class FIillUpAmmoToComplete : MonoBehaviour {
    public PlayerLightGun LG;
    public DingleWalkToNextTrigger dingle;

    // Use this for initialization
    void Start () {
        dingle = gameObject.GetComponent<DingleWalkToNextTrigger>();
        dingle.completeTutorial = false;
    }
	
	// Update is called once per frame
	void Update () {
        // Only exactly 7 counts, which equals Utils.AMMO_MAX. Once set true, the flag is never
        // cleared here.
        if (LG.ammo == Utils.AMMO_MAX)
        {
            dingle.completeTutorial = true;
        }
    }
}
