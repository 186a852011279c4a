using UnityEngine;

/// <summary>
/// Unlocks its door on pickup and removes itself.
/// </summary>
public class Key : MonoBehaviour
{
    public Door doorForThisKey;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col) {
        if(col.tag == "Player")
        {
            doorForThisKey.unlocked = true;
            Destroy(this.gameObject);
        }
    }
}
