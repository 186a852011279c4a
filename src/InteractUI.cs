/*
 * Publishes its CanvasGroup through S so other scripts, such as DoorIntro, can set its alpha.
 */
using UnityEngine;

public class InteractUI : MonoBehaviour 
{
    public static InteractUI S;

    public CanvasGroup cg;

    void Awake()
    {
        S = this;
    }

    void Start () 
    {
        cg = GetComponent<CanvasGroup>();
	}
}
