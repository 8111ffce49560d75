using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Bullet in three stretches: it slows from its start speed to Velocity1 by Time1, keeps
    /// Velocity1 until Time2 (the caller turns it meanwhile), then flies on at Velocity2.
    /// </summary>
    public class Bullet_Touhou_01 : BaseBullet_Touhou
    {
        public int Time1;
        public float Velocity1;
        public int Time2;
        public float Velocity2;
        float Velocity0;

        public Bullet_Touhou_01()
        {

        }

        /// <summary>
        /// Its spell card sets it up without MyStart, so it starts itself before its first tick.
        /// </summary>
        private void Start()
        {
            if (!Inited)
            {
                MyStart();
            }
        }

        public override void Init()
        {
            base.Init();
            Velocity0 = Velocity;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time < Time1)
            {
                Velocity = Mathf.Lerp(Velocity0, Velocity1, (float)Time / Time1);
            }
            else if (Time < Time2)
            {
                Velocity = Velocity1;
            }
            else
            {
                Velocity = Velocity2;
            }
        }
    }
}
