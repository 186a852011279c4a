/*
 * Empties the player's light gun at start. Shows a control hint on the canvas while the player is
 * inside this trigger and clears it on exit.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutPt1Text : MonoBehaviour
{
    public Canvas canv;
    public PlayerLightGun gun;

    public bool _______________;
    // Start is called before the first frame update
    void Start()
    {
        gun.ammo = 0;   
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col) {
        if(col.tag == "Player") {
            // The Canvas object itself must carry a Text component.
            canv.GetComponent<Text>().text = "Use LT to absorb light from light fixtures. Use RT to shoot light using the LightGUN. Try to transfer light from one fixture to another.";
        }
    }

    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            canv.GetComponent<Text>().text = string.Empty;
        }
    }
}
