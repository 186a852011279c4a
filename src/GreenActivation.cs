/*
 * When activated, swaps this object's material for greenMat and turns green the first Light found
 * on the object or its children.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class GreenActivation : Interactible 
{
    public Material greenMat;
    public override void Activate()
    {
        GetComponent<Renderer>().material = greenMat;
        GetComponentInChildren<Light>().color = Color.green;
    }
}
