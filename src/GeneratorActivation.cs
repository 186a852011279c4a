using UnityEngine;

public class GeneratorActivation : MonoBehaviour
{
    public EnemyActivation ea;
    private Generator gen;

    // Start is called before the first frame update
    void Start()
    {
        gen = this.gameObject.GetComponent<Generator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Activates the enemy once, when the power level reaches 6.
        if (gen.powerLevel >= 6)
        {
            ea.Activate();
            enabled = false;
        }
    }
}
