/*
 * Each physics step while walk is true, calls ApplyMove(0, speed, false) on this object's
 * ThirdPersonUserControl; setting walk to false stops the calls.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class PlayerIntro : MonoBehaviour {
    ThirdPersonUserControl m_Character;
    public Vector3 cutsceneStartPos;
    public Vector3 cutsceneStartRot;
    public bool cutsceneInitiated = false;
	public float speed = 3.0f;
	public bool walk = true;
	// Use this for initialization
	void Start () {
        m_Character = GetComponent<ThirdPersonUserControl>();
	}
	
    void FixedUpdate()
    {
        if (walk)
        {
            m_Character.ApplyMove(0.0f, speed, false);
        }
    }

    void LookAround()
    {
    }
}
