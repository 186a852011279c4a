using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// Turns the character from Mouse X and its camera from Mouse Y; lockCursor locks and hides
    /// the cursor, or frees it.
    /// </summary>
    [Serializable]
    public class MouseLook
    {
        public float XSensitivity = 2f;
        public float YSensitivity = 2f;
        private bool m_cursorIsLocked = true;

        public bool lockCursor
        {
            get { return m_cursorIsLocked; }
            set
            {
                m_cursorIsLocked = value;
                Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
                Cursor.visible = !value;
            }
        }

        public void LookRotation(Transform character, Transform camera)
        {
            character.Rotate(Vector3.up, Input.GetAxis("Mouse X") * XSensitivity);
            if (camera != null)
                camera.Rotate(Vector3.right, -Input.GetAxis("Mouse Y") * YSensitivity);
            lockCursor = m_cursorIsLocked;
        }
    }
}
