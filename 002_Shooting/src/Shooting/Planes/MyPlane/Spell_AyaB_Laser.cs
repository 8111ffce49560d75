/*
 * A spell laser. At Init it picks a target, appears 150 units outside the left or right edge near
 * the target's height, aims at the target, and moves SpellList[0] onto the target's spot. Ctrl
 * drops a dead target, and when the laser leaves the area it leaves the player 90 ticks of
 * invincibility. HitCheck and ShowRegion both treat the laser as an ellipse centred half a scaled
 * texture length ahead of its position.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    public class Spell_AyaB_Laser : BaseSpell
    {
        /// <summary>
        /// 锁定目标，会拉伸
        /// </summary>
        BaseObject Target;
        public bool Left;
        public override void Init()
        {
            base.Init();
            Damage = 50;
            Region = 25;
            LifeTime = 20;
            Velocity = 50;
            ScaleLength = 2;
            ScaleWidth = 1;
            AngleWithDirection = true;
            TxtureObject = SpriteManager.Instance.GetSprite("Laser");
            // Unlike MyBulletGuide, the boss is taken here without a HitEnabled check, as long as
            // it is inside BoundRect.
            if (Boss != null)
            {
                if ((Boss.GamePosition.x > BoundRect.xMin) && (Boss.GamePosition.x < BoundRect.xMax) && (Boss.GamePosition.y > BoundRect.yMin) && (Boss.GamePosition.y < BoundRect.yMax)) Target = Boss;
            }
            if (Target == null)
            {
                float minDis = 500;
                // Fallback: the nearest enemy within 500 units whose HealthPoint is from 0 up to
                // just under 20000.
                for (int i = EnemyPlaneList.Count - 1; i >= 0; i--)
                {
                    if (EnemyPlaneList[i].HealthPoint < 20000 && EnemyPlaneList[i].HealthPoint >= 0)
                    {
                        float dis = GetDistance(EnemyPlaneList[i]);
                        if (dis < minDis)
                        {
                            Target = EnemyPlaneList[i];
                            minDis = dis;
                        }
                    }
                }
            }
            if (Target == null)
            {
                // With no target, the laser aims at a random point within 80 units of its own
                // spot, with y clamped into the play area.
                float xx = GamePosition.x + Ran.Next(-80f, 80f);
                float yy = GamePosition.y + Ran.Next(-80f, 80f);
                yy = Mathf.Clamp(yy, BoundRect.yMin, BoundRect.yMax);
                // Left picks the side, 150 units past xMin or past xMax, at a random height within
                // 80 of the aim point.
                GamePosition = new Vector2(Left ? BoundRect.xMin - 150 : BoundRect.xMax + 150, Ran.Next(yy - 80f, yy + 80));
                Direction = GetDirection(new Vector2(xx, yy));
                // SpellList must hold at least one entry here. Its first spell is moved onto the
                // aim point.
                SpellList[0].GamePosition = new Vector2(xx, yy);
            }
            else
            {
                // The target's y is cut to an int before the ±80 range is built.
                GamePosition = new Vector2(Left ? BoundRect.xMin - 150 : BoundRect.xMax + 150, Ran.Next((int)Target.GamePosition.y - 80, (float)((int)Target.GamePosition.y + 80)));
                Direction = GetDirection(Target);
                SpellList[0].GamePosition = Target.GamePosition;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Target != null)
            { if (Target.HealthPoint <= 0) Target = null; }
            if (OutBoundary())
            {
                Target = null;
                // PreMiss treats Time below UnmatchedTime as invincible, so this leaves the player
                // 90 ticks of it.
                MyPlane.Time = MyPlane.UnmatchedTime - 90;
            }
        }
        public override bool HitCheck(BaseObject Target)
        {
            double x0, y0;
            double dis = GetDistance(Target);
            double dirToThis = GetDirection(Target);
            // This rotates the target into the laser's frame: y0 runs along the heading and x0
            // runs across it.
            y0 = dis * Mathf.Cos((float)(Direction - dirToThis));
            x0 = dis * Mathf.Sin((float)(Direction - dirToThis));
            // The ellipse has half-width rr across (25 with the defaults) and half-length rl along
            // (0.45 of the scaled texture height). With a texture height of 100 and ScaleLength 2,
            // the centre is at y0 = 100 and rl = 90. A target 20 across at y0 = 100 then scores
            // 0.64, which is below 1, so it is a hit.
            double rr = Region * ScaleWidth;
            double rl = TxtureObject.rect.height * ScaleLength * 0.45f;
            if ((x0 * x0 / rr / rr + (y0 - TxtureObject.rect.height * ScaleLength / 2) * (y0 - TxtureObject.rect.height * ScaleLength / 2) / rl / rl) < 1)
            {
                return true;
            }
            else return false;
        }
        public override void ShowRegion()
        {
            Vector2 backPos1 = GamePosition;
            // GamePosition moves to the laser's midpoint only while drawing, and the old value is
            // restored afterward.
            GamePosition = new Vector2(GamePosition.x + TxtureObject.rect.height * ScaleLength * 0.5f * Mathf.Cos(Direction), GamePosition.y + TxtureObject.rect.height * ScaleLength * 0.5f * Mathf.Sin(Direction));
            // The drawn height is 0.9 of the scaled texture length, matching 2×rl in HitCheck.
            MySprite.Instance.Draw2D("Region",
                transform.position,
                Color.blue, 2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.width * ScaleWidth,
                TxtureObject.rect.height / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.height * 0.9f * ScaleLength,
                Mirrored, Direction - pi_2 + Angle);
            GamePosition = backPos1;
        }

    }
}
