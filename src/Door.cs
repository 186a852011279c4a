using UnityEngine;

/// <summary>
/// Swings 90 degrees open when an unlocked door is entered by the player and swings back when the
/// player leaves.
/// </summary>
public class Door : MonoBehaviour
{
    public bool open;
    public bool unlocked;
    public bool ______________;

    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        open = false;
    }

    void FixedUpdate()
    {
		if(open){
			timer++;
		} else {
			timer = 0;
		}
		
		// At 500 physics steps the open flag clears and the door swings back, as it does on exit.
		if(timer >= 500f){
			open = false;
			timer = 0;
			transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y - 90, this.transform.eulerAngles.z);
		}
    }

    void OnTriggerEnter(Collider col) {
        if (!open && col.gameObject.tag == "Player" && unlocked)
        {
            open = true;
            transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y + 90, this.transform.eulerAngles.z);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (open && col.gameObject.tag == "Player")
        {
            open = false;
            transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y - 90, this.transform.eulerAngles.z);
        }
    }


}
