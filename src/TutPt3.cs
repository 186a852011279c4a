using UnityEngine;
using UnityEngine.UI;

public class TutPt3 : MonoBehaviour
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
    /// Door hint: shown on player entry, cleared on player exit; other colliders leave the text
    /// unchanged.
    /// </summary>
    private void OnTriggerEnter(Collider col) {
        if(col.tag == "Player") {
            canv.GetComponent<Text>().text = "This is an electric door.";
        }
    }

    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            canv.GetComponent<Text>().text = string.Empty;
        }
    }
}
