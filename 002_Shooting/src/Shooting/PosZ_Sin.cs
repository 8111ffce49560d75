/*
 * Oscillates the object's local z around its starting value, one step per rendered frame, by
 * DeltaZ·sin(2π·time/Circle); with Circle 60, z returns to the start every 60 frames.
 */
using UnityEngine;

namespace Shooting
{
    public class PosZ_Sin : MonoBehaviour
    {
        private Transform transform;
        private float OriginZ;
        public float DeltaZ;
        private int time;
        public int Circle = 60;

        void Start()
        {
            transform = gameObject.transform;
            OriginZ = transform.localPosition.z;
        }

        void Update()
        {
            time += 1;
            Vector3 NowPos = transform.localPosition;
            NowPos.z = OriginZ + DeltaZ * Mathf.Sin(2 * Mathf.PI * time / Circle);
            transform.localPosition = NowPos;
        }

    }

}
