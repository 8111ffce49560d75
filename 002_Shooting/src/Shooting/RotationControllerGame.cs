/*
 * Turns its object AngularVelocity degrees about Axis, in its own local space, on every fixed
 * step.
 */
using UnityEngine;

namespace Shooting
{
    public class RotationControllerGame : MonoBehaviour
    {
        private Transform transform;

        public float AngularVelocity;
        public Vector3 Axis;
        void Start()
        {
            transform = gameObject.transform;

        }

        void FixedUpdate()
        {
            transform.Rotate(Axis, AngularVelocity);
        }
    }
}
