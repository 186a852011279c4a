using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The rigidbody variant of the player controller; InteractiveChute switches its movement off.
    /// </summary>
    public class RigidbodyFirstPersonController : MonoBehaviour
    {
        public static RigidbodyFirstPersonController S;

        public MovementSettings movementSettings = new MovementSettings();

        [Serializable]
        public class MovementSettings
        {
            public bool disableMovement;
        }

        void Awake()
        {
            S = this;
        }
    }
}
