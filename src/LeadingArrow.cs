/*
 * One arrow in a chain that LeadingArrowSet bounces in turn. Bounce sets the animator's Bounce
 * flag and shows the active material for delay seconds before reverting to the inactive one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeadingArrow : MonoBehaviour
{
    public Animator anim;
    public Material inactive;
    public Material active;
    public Renderer rend;
    public float delay;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rend = GetComponent<Renderer>();
    }

    public void Bounce()
    {
        anim.SetBool("Bounce", true);
        StartCoroutine(Flash());
    }

    /// <summary>
    /// Clears the flag so that a later Bounce sets it afresh.
    /// </summary>
    public void AnimationComplete()
    {
        anim.SetBool("Bounce", false);
    }

    IEnumerator Flash()
    {
        rend.material = active;
        yield return new WaitForSeconds(delay);
        rend.material = inactive;
    }
}
