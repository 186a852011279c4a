using UnityEngine;
using UnityEngine.UI;

public class TutPt5 : MonoBehaviour
{
    public Canvas canv;
    public bool _______________;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Movable object hint: shown on player entry, cleared on player exit; other colliders leave
    /// the text unchanged.
    /// </summary>
    private void OnTriggerEnter(Collider col) {
        if(col.tag == "Player") {
            canv.GetComponent<Text>().text = "Certain objects in the environment, like bookcases, can be moved or rotated. (X Button)";
        }
    }

    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            canv.GetComponent<Text>().text = string.Empty;
        }
    }
}
