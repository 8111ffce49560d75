/*
 * Moves its object toward DestPoint each fixed step, either by a fixed Velocity distance or by
 * Factor of the remaining gap.
 */
using UnityEngine;

namespace Shooting
{
    public class MoveToPointGame : MonoBehaviour
    {
        private Transform transform;
        public Vector2 DestPoint;
        public bool ConstantVelocity = false;
        public float Velocity;
        public float Factor = 0.08f;

        void Start()
        {
            transform = gameObject.transform;

        }

        void FixedUpdate()
        {
            Vector2 NowPosition = (Vector2)transform.localPosition;
            // In lerp mode, Factor 0.08 closes a gap of 10 by 0.8 on the first step and stops
            // within 0.01; its Vector2 cast also sets local z to 0.
            if (ConstantVelocity)
            {
                Vector3 delta = (Vector3)((DestPoint - NowPosition).normalized * Velocity);
                transform.localPosition += delta;
            }
            else if ((NowPosition-DestPoint).magnitude > 0.01f)
                transform.localPosition = (Vector3)Vector2.Lerp(NowPosition, DestPoint, Factor);
        }
    }

}
