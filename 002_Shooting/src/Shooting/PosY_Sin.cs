/*
 * Bobs the object's local y around its starting height once per rendered frame, by y = origin +
 * DeltaY·sin(2π·time/Circle): with Circle 60 it peaks at frame 15, and the period follows the
 * frame rate.
 */
using UnityEngine;
namespace Shooting
{
    public class PosY_Sin : MonoBehaviour
    {
        private Transform transform;
        private float OriginY;
        public float DeltaY;
        private int time;
        public int Circle = 60;

        void Start()
        {
            transform = gameObject.transform;
            OriginY = transform.localPosition.y;
        }

        void Update()
        {
            time += 1;
            Vector3 NowPos = transform.localPosition;
            NowPos.y = OriginY + DeltaY * Mathf.Sin(2 * Mathf.PI * time / Circle);
            transform.localPosition = NowPos;
        }

    }
}
