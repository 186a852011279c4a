using UnityEngine;

/// <summary>
/// Keeps the door locked until the elevator powers on. It is never locked again after that.
/// </summary>
public class BackDoor : MonoBehaviour
{
    public StorageElavator elev ;
    public Door me;
    // Start is called before the first frame update
    void Start()
    {
        me.unlocked = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (elev.poweredOn) {
          me.unlocked = true;
        }
    }
}
