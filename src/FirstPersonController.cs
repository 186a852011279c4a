using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The player's controller: the Horizontal and Vertical axes move it, walking, or running
    /// while Shift is held and stamina lasts; m_MouseLook turns it.
    /// </summary>
    public class FirstPersonController : MonoBehaviour
    {
        public static FirstPersonController S;

        public bool m_IsWalking = true;
        public float m_WalkSpeed = 5f;
        public float m_RunSpeed = 10f;
        public float stamina = Utils.STAMINA_MAX;
        public MouseLook m_MouseLook = new MouseLook();

        private Camera m_Camera;

        void Awake()
        {
            S = this;
        }

        void Start()
        {
            m_Camera = GetComponentInChildren<Camera>();
        }

        void Update()
        {
            m_MouseLook.LookRotation(transform, m_Camera ? m_Camera.transform : null);

            m_IsWalking = !(Input.GetKey(KeyCode.LeftShift) && stamina > 0);
            float speed = m_IsWalking ? m_WalkSpeed : m_RunSpeed;
            Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
            if (move.magnitude > 1f)
                move = move.normalized;
            transform.position += transform.rotation * move * speed * Time.deltaTime;
        }
    }
}
