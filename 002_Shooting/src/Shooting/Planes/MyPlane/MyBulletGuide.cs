/*
 * A homing player bullet. At Init it locks onto the boss if the boss is strictly inside BoundRect
 * and hittable. Otherwise each Ctrl tick it picks the nearest hittable enemy within 300 units that
 * has under 20000 HP, and it turns toward whatever it holds. Searching stops for good on the first
 * tick that begins with a target already held, so once that target dies the bullet keeps its last
 * heading.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    public class MyBulletGuide : BaseMyBullet
    {
        /// <summary>
        /// 锁定目标
        /// </summary>
        public BaseObject Target = null;
        /// <summary>
        /// Becomes true on the first Ctrl tick that starts with a target held, and nothing sets it
        /// back.
        /// </summary>
        bool targetFlag = false;

        // The default damage: ParaInit runs in Awake, so a Damage the shooter sets before MyStart stands.
        public override void ParaInit()
        {
            base.ParaInit();
            Damage = 3;
        }

        public override void Init()
        {
            base.Init();
            Region = 15;
            LifeTime = 100;

            if (Boss != null)
            {
                if ((Boss.GamePosition.x > BoundRect.xMin) && (Boss.GamePosition.x < BoundRect.xMax) && (Boss.GamePosition.y > BoundRect.yMin) && (Boss.GamePosition.y < BoundRect.yMax) && Boss.HitEnabled) Target = Boss;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Target == null && !targetFlag)
            {
                double minDis = 300;
                foreach (BaseEnemyPlane plane in EnemyPlaneList)
                {
                    if (plane.HitEnabled && plane.HealthPoint < 20000)
                    {
                        double dis = GetDistance(plane);
                        if (dis < minDis)
                        {
                            Target = plane;
                            minDis = dis;
                        }
                    }
                }
            }
            else
            {
                targetFlag = true;
            }
            if (Target != null)
            {
                if (Target.HealthPoint > 0)
                {
                    float deltaDir;
                    float dir = GetDirection(Target);
                    deltaDir = dir - Direction;
                    // The difference is wrapped into -π..π so the bullet turns the short way. For
                    // example, a target at 3.0 rad while heading -3.0 gives 6.0, which wraps to
                    // about -0.28.
                    if (deltaDir > Mathf.PI) deltaDir -= 2 * Mathf.PI;
                    else if (deltaDir < -Mathf.PI) deltaDir += 2 * Mathf.PI;
                    // Large errors toward targets farther than 50 units get a fifth of the turn
                    // per tick, so 1.0 rad off turns by 0.2. Closer than that, or within 0.02 rad,
                    // the heading snaps straight on.
                    if (Mathf.Abs(deltaDir) > 0.02f && GetDistance(Target) > 50)
                        Direction += deltaDir / 5;
                    else
                    {
                        Direction += deltaDir;
                    }
                }
                else
                {
                    // A dead target is released. A new search follows only while targetFlag is
                    // still false.
                    Target = null;
                }
            }
            if (OutBoundary()) MyBulletList.Remove(this);
        }
    }
}
