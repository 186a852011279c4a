using UnityEngine;

public class TutTorch2 : MonoBehaviour
{
    public Torch me;

    // Start is called before the first frame update
    void Start()
    {
        // Passing true puts the torch out once at start.
        me.ChangeState(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
