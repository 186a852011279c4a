using UnityEngine;

/// <summary>
/// Shows object l only while the Door on this object is locked.
/// </summary>
public class ElDoor : MonoBehaviour
{
    public GameObject go;
    public GameObject l;

    // Start is called before the first frame update
    void Start()
    {
        go = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
		if(go.GetComponent<Door>().unlocked){
			l.SetActive(false);
		} else {
			l.SetActive(true);
		}
    }
}
