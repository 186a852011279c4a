using UnityEngine;

/// <summary>
/// Unlocks the lever once the generator on this object is fully charged.
/// </summary>
public class ActivateLever : MonoBehaviour
{
    public Lever l;
    public GeneratorGamma gen;

    // Start is called before the first frame update
    void Start()
    {
        // Overrides any generator assigned in the inspector.
        gen = GetComponent<GeneratorGamma>();

    }

    // Update is called once per frame
    void Update()
    {
        if (gen.currentCharge == gen.maxCharge && l.locked)
        {
            l.locked = false;
        }
    }
}
