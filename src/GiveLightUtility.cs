/*
 * Hides the light gun object at start and shows it waitTime seconds after an object tagged
 * JohnDingle enters this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiveLightUtility : MonoBehaviour {

    public GameObject LG;
    public float waitTime;

    private void Start()
    {
        LG.SetActive(false);
    }

    void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "JohnDingle")
        {
            StartCoroutine(GiveLightGun());
        }
    }

    IEnumerator GiveLightGun()
    {
        yield return new WaitForSeconds(waitTime);
        LG.SetActive(true);
    }
}
