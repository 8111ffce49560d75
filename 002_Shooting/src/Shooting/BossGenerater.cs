/*
 * Places six copies of Particle evenly on a circle of radius 1.5, starting straight up, and gives
 * each a MoveToPointGame set to a zero destination at constant velocity 0.013. The Light object is
 * then switched on after 150 fixed steps.
 */
using UnityEngine;

namespace Shooting
{
    public class BossGenerater : MonoBehaviour
    {
        public GameObject Particle;
        public GameObject Light;

        int Time;
        private void Start()
        {
            float angle = Mathf.PI / 2;
            float dist = 1.5f;
            int Num = 6;
            for (int k = 0; k < Num; k++)
            {
                GameObject Part = Instantiate(Particle);
                // Particle has no parent yet, so this local position is a world position around
                // the origin. SetParent keeps that world position by default.
                Part.transform.localPosition = dist * new Vector3(Mathf.Cos(angle), Mathf.Sin(angle));
                Part.transform.SetParent(transform);
                MoveToPointGame Script = Part.AddComponent<MoveToPointGame>();
                Script.DestPoint = Vector2.zero;
                Script.ConstantVelocity = true;
                Script.Velocity = 0.013f;

                angle += Mathf.PI * 2 / Num;
            }
        }

        private void FixedUpdate()
        {
            Time++;
            if (Time == 150)
            {
                Light.SetActive(true);
            }
        }
    }
}
