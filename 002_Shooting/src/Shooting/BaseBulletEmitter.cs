/*
 * A stationary enemy at (-320, -240) with 1000000 health that never counts a hit and never leaves
 * the boundary, so neither check removes it.
 */
using UnityEngine;

namespace Shooting
{
    public class BaseBulletEmitter : BaseEnemyPlane
    {
        public override void Init()
        {
            base.Init();
            GamePosition = new Vector2(-320, -240);
            Velocity = 0;
            Direction = 0;
            HealthPoint = 1000000;
            HitEnabled = false;
        }
        public override bool HitCheck(BaseObject MyPlane)
        {
            return false;
        }
        public override bool OutBoundary()
        {
            return false;
        }
    }
}
