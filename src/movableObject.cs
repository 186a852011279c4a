/*
 * Holds the flags that the left and right trigger scripts set while the player is inside each
 * trigger.
 */
using UnityEngine;

public class movableObject : MonoBehaviour
{
    public GameObject lChild;
    public GameObject rChild;

    public bool ________________;
    public bool inLeftT;
    public bool inRightT;

    public bool activating;
    
    void Awake()
    {
        activating = false;
    }
}
