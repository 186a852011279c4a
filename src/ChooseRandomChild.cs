using UnityEngine;

/// <summary>
/// speed is the repeat interval in seconds after a 2-second first delay. InvokeRepeating reads it
/// once at Start.
/// </summary>
public class ChooseRandomChild : MonoBehaviour {

    //Script that adds this script needs to have child fireRandomly classes so we can choose them at random
    private FireRandomly f;

    //speed of randomness
    public float speed;

	// Use this for initialization
	void Start () {

        //Randomly chooses another enemy to have fire randomly! easy
        InvokeRepeating("ChooseRandom",2f,speed);
	}
	
    private void ChooseRandom()
    {
        // The int overload of Range excludes the maximum, so the index runs from 0 to childCount -
        // 1. There must be at least one child, and each child needs a FireRandomly component.
        int randomChild = Random.Range(0,gameObject.transform.childCount);
        //find the enyme with the fireRandomly script on it and stores it
         f = gameObject.transform.GetChild(randomChild).GetComponent<FireRandomly>();
        f.Fire();
    }
}
