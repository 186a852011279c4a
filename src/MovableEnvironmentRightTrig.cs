using UnityEngine;

public class MovableEnvironmentRightTrig : MonoBehaviour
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
        /// Only colliders tagged Player set this flag, so other objects passing through leave
        /// inRightT unchanged.
        /// </summary>
        private void OnTriggerEnter(Collider col) {
        if (col.tag == "Player") {
            template.inRightT = true;
        }
    }

    /// <summary>
    /// Clears only on Player exit, matching the enter check.
    /// </summary>
    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            template.inRightT = false;
        }
    }
}
