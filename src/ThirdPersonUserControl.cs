using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// Drives the intro character: ApplyMove moves it v units a second forward and h sideways.
    /// </summary>
    public class ThirdPersonUserControl : MonoBehaviour
    {
        public void ApplyMove(float h, float v, bool crouch)
        {
            transform.position += (transform.forward * v + transform.rotation * Vector3.right * h) * Time.deltaTime;
        }
    }
}
