using UnityEngine;

public class TutTorch : MonoBehaviour
{
    public Torch me;

    // Update is called once per frame
    void Update()
    {
        // Passing false lights the torch, and repeating it every frame keeps it lit.
        me.ChangeState(false);
    }
}
