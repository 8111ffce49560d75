/*
 * Spins its object about RotationAxis, in local space, by AngularVelocity degrees each physics
 * step. The axis defaults to z.
 */
using UnityEngine;

namespace Shooting
{
    public class RotationController_Plus : MonoBehaviour
    {
        /// <summary>
        ///  改代码用于持续旋转物体，可使用自定义旋转矢量
        /// </summary>
        public float AngularVelocity;//角速度
        public Vector3 RotationAxis = new Vector3(0, 0, 1);//指定旋转的矢量

        /// <summary>
        /// Filled from this object in Awake and used by FixedUpdate.
        /// </summary>
        private Transform transform;//控制物体
        void Awake()
        {
            transform = gameObject.transform;
        }
        void FixedUpdate()
        {
            transform.Rotate(RotationAxis, AngularVelocity);
        }
    }
}
