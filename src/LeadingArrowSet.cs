using UnityEngine;

/// <summary>
/// Bounces the child arrows in order every delay seconds, wrapping to the first after the last.
/// </summary>
public class LeadingArrowSet : MonoBehaviour
{
    private LeadingArrow[] leadingArrows;
    public int currentIndex;
    public float delay = .75f;

    // Start is called before the first frame update
    void Start()
    {
        leadingArrows = GetComponentsInChildren<LeadingArrow>();
        InvokeRepeating("BounceArrow", 0, delay);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void BounceArrow()
    {
        // Wraps before indexing, so an empty set still indexes position 0.
        if(currentIndex == leadingArrows.Length)
        {
            currentIndex = 0;
        }
        leadingArrows[currentIndex++].Bounce();
    }
}
