using UnityEngine;

public class Mouse : MonoBehaviour {

    public Texture2D cursor;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
        // A hotspot of (0,0) puts the click point at the cursor texture's top-left corner.
        Cursor.SetCursor(cursor, new Vector2(0, 0), CursorMode.Auto);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
