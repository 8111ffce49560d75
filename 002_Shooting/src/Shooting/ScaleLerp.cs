/*
 * Eases the local scale toward destScale each fixed step by Factor of the remaining difference:
 * going from 1 toward 2 with Factor 0.08, the first step gives 1.08. DestScale only wraps
 * destScale.
 */
using UnityEngine;

namespace Shooting
{
    public class ScaleLerp : MonoBehaviour
    {
        public Vector3 DestScale
        {
            get
            {
                return destScale;
            }
            set
            {
                destScale = value;
            }
        }
        private Transform transform;
        public Vector3 destScale = Vector3.one;
        public float Factor = 0.08f;


        private void Start()
        {
            transform = gameObject.transform;
        }

        private void FixedUpdate()
        {
            transform.localScale = Vector3.Lerp(transform.localScale, destScale, Factor);
        }
    }

}
