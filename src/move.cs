using UnityEngine;
/*	This is the Kiwi Kart
 *.------.-----.
 * |       \   |
 * |        \  |
 * |-.       \_|
 * |_|       |_|
 *.------.-----.
 * 
 * Movment Script, don't touch it.
 * apply it to your object, and get movement
 */
public class move : MonoBehaviour {


	public float speed;
	
	void FixedUpdate ()
	{
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical");
		
		Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);
		
		// Replaces velocity every physics step. Y is always zero, so gravity and knockback are
		// discarded.
		GetComponent<Rigidbody>().velocity = movement * speed;
	}
}
