/*
 * Spins its object about its local z axis by AngularVelocity degrees every physics step, so the
 * rate is per fixed step, not per second.
 */
using UnityEngine;

namespace Shooting
{
    public class RotationController : MonoBehaviour
    {
        /// <summary>
        ///  改代码用于持续旋转物体
        /// </summary>
        public float AngularVelocity;//角速度
        [SerializeField] private Transform transform;//控制物体
        void Awake()
        {
            transform = gameObject.transform;
        }
        void FixedUpdate()
        {
            transform.Rotate(new Vector3(0, 0, 1), AngularVelocity);
        }
    }
}
