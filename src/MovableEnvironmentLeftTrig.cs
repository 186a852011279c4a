using UnityEngine;

public class MovableEnvironmentLeftTrig : MonoBehaviour
{
    public movableObject template;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Only colliders tagged Player set this flag, so other objects passing through leave inLeftT
    /// unchanged.
    /// </summary>
    private void OnTriggerEnter(Collider col) {
        if (col.tag == "Player") {
            template.inLeftT = true;
        }
    }

    /// <summary>
    /// Clears only on Player exit, matching the enter check.
    /// </summary>
    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            template.inLeftT = false;
        }
    }
}
