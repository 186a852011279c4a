/*
 * Waits five seconds after start, then loads the Level01 scene.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("SceneLoadHelper", 5f);
	}

    void SceneLoadHelper()
    {
        Utils.LoadScene(Utils.SCENE_LEVEL01);
    }
}
