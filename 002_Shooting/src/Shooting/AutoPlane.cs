using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Computer control of the player's plane, run by the stage data while it has control.
    /// Bullets inside the warning range push the plane away (P: by distance; with Prognosis,
    /// D: by approach speed and D2: out of the bullet's path), the locked enemy pulls it under
    /// itself and the field's edges push it back. Every CtrlCircle ticks the push becomes the
    /// arrow keys, with the slow key for small pushes; the plane shoots unless a story is shown.
    /// </summary>
    public class AutoPlane : MonoBehaviour
    {
        /// <summary>
        /// Gains P, D and D2, shared by every AutoPlane.
        /// </summary>
        public static int[] Para = new int[3] { 15000, 10000, 5000 };

        /// <summary>
        /// Ticks between two decisions.
        /// </summary>
        public int CtrlCircle = 1;
        /// <summary>
        /// Distance (game units) within which a bullet is seen.
        /// </summary>
        public int WarningRange = 100;
        /// <summary>
        /// Extra range per unit of bullet speed.
        /// </summary>
        public int DynamicRangeFactor = 50;
        public bool Prognosis = true;
        /// <summary>
        /// A push below this (in tenths) moves at the slow speed.
        /// </summary>
        public int SpeedSwitchValue = 250;
        public bool EnemyLock = true;
        public float EnemyForceFactor = 5;
        /// <summary>
        /// Bullets closer to each other than BulletWallGap are taken as one wall.
        /// </summary>
        public bool BulletWallRecognition = true;
        public int BulletWallGap = 12;
        /// <summary>
        /// Checks that the next step does not run into a bullet, else takes the safest one.
        /// </summary>
        public bool MoveCheck = true;
        public bool AutoBomb;

        private KeyData LastKeys;
        private int Time;

        /// <summary>
        /// Sets the arrow, slow, shoot and bomb keys of this tick.
        /// </summary>
        public void Ctrl(ref KeyData Key)
        {
            StageDataPackage StageData = GlobalDataPackage.PresentStageData;
            Planes.MyPlane.BaseMyPlane MyPlane = StageData.MyPlane;
            Time++;
            if (Time % CtrlCircle == 0)
            {
                LastKeys = Decide(StageData, MyPlane);
            }
            Key.ArrowLeft = LastKeys.ArrowLeft;
            Key.ArrowRight = LastKeys.ArrowRight;
            Key.ArrowUp = LastKeys.ArrowUp;
            Key.ArrowDown = LastKeys.ArrowDown;
            Key.Key_Shift = LastKeys.Key_Shift;
            Key.Key_Z |= StageData.Story == null;
            Key.Key_X = AutoBomb && Danger(StageData, MyPlane);
        }

        private KeyData Decide(StageDataPackage StageData, Planes.MyPlane.BaseMyPlane MyPlane)
        {
            Vector2 Pos = MyPlane.GamePosition;
            Rect Bound = StageData.BoundRect;
            List<BaseBullet_Touhou> Near = NearBullets(StageData, Pos);
            float[] Extra = WallRegions(Near);

            Vector2 Force = Vector2.zero;
            for (int i = 0; i < Near.Count; i++)
            {
                BaseBullet_Touhou b = Near[i];
                Vector2 d = Pos - b.GamePosition;
                float Dis = Mathf.Max(d.magnitude - b.Region * b.Scale - Extra[i], 1);
                Vector2 n = d.magnitude > 0 ? d / d.magnitude : Vector2.up;
                float Dis2 = Dis * Dis;
                Force += n * (Para[0] / Dis2);
                if (Prognosis)
                {
                    Vector2 v = new Vector2(b.Velocity * Mathf.Cos(b.Direction), b.Velocity * Mathf.Sin(b.Direction));
                    float Approach = v.x * n.x + v.y * n.y;
                    if (Approach > 0)
                    {
                        Force += n * (Para[1] * Approach / Dis2 / 10);
                        // Out of the path: the part of d across the bullet's motion.
                        if (v.magnitude > 0)
                        {
                            Vector2 u = v / v.magnitude;
                            Vector2 Across = d - u * (d.x * u.x + d.y * u.y);
                            if (Across.magnitude > 0)
                            {
                                Force += Across / Across.magnitude * (Para[2] / Dis2);
                            }
                        }
                    }
                }
            }

            // The field's edges.
            Force.x += Para[0] / Sq(Pos.x - Bound.xMin) - Para[0] / Sq(Bound.xMax - Pos.x);
            Force.y += Para[0] / Sq(Pos.y - Bound.yMin) - Para[0] / Sq(Bound.yMax - Pos.y);

            // The locked enemy (the boss first) pulls the plane under it; without one the plane
            // keeps to the lower middle of the field.
            float HomeY = Bound.yMax - 60;
            BaseObject Target = EnemyLock ? LockTarget(StageData, Pos) : null;
            float TargetX = Target != null ? Target.GamePosition.x : Bound.center.x;
            Force.x += (TargetX - Pos.x) * EnemyForceFactor;
            Force.y += (HomeY - Pos.y) * EnemyForceFactor / 4;

            KeyData Keys = new KeyData();
            bool Slow = Force.magnitude * 10 < SpeedSwitchValue;
            Vector2 Step = StepOf(Force);
            if (MoveCheck && Hits(Near, Extra, Pos + Step * (Slow ? MyPlane.LowSpeed : MyPlane.HighSpeed), MyPlane.Region))
            {
                Step = SafestStep(Near, Extra, Pos, MyPlane, ref Slow);
            }
            Keys.ArrowLeft = Step.x < 0;
            Keys.ArrowRight = Step.x > 0;
            Keys.ArrowUp = Step.y < 0;
            Keys.ArrowDown = Step.y > 0;
            Keys.Key_Shift = Slow;
            return Keys;
        }

        private static float Sq(float x)
        {
            return Mathf.Max(x * x, 1);
        }

        /// <summary>
        /// One of the eight directions, or none for a push too small to follow.
        /// </summary>
        private static Vector2 StepOf(Vector2 Force)
        {
            Vector2 Step = Vector2.zero;
            if (Mathf.Abs(Force.x) > 1 && Mathf.Abs(Force.x) * 2.4f > Mathf.Abs(Force.y)) Step.x = Mathf.Sign(Force.x);
            if (Mathf.Abs(Force.y) > 1 && Mathf.Abs(Force.y) * 2.4f > Mathf.Abs(Force.x)) Step.y = Mathf.Sign(Force.y);
            if (Step.x != 0 && Step.y != 0) Step *= 0.71f;
            return Step;
        }

        private List<BaseBullet_Touhou> NearBullets(StageDataPackage StageData, Vector2 Pos)
        {
            List<BaseBullet_Touhou> Near = new List<BaseBullet_Touhou>();
            foreach (BaseBullet_Touhou b in StageData.BulletList)
            {
                if (!b.Enabled) continue;
                float Range = WarningRange + DynamicRangeFactor * Mathf.Abs(b.Velocity);
                if ((b.GamePosition - Pos).sqrMagnitude < Range * Range)
                {
                    Near.Add(b);
                }
            }
            return Near;
        }

        /// <summary>
        /// With BulletWallRecognition, a bullet with a neighbour closer than BulletWallGap grows
        /// by half the gap, so the plane does not try to pass between them.
        /// </summary>
        private float[] WallRegions(List<BaseBullet_Touhou> Near)
        {
            float[] Extra = new float[Near.Count];
            if (!BulletWallRecognition) return Extra;
            for (int i = 0; i < Near.Count; i++)
            {
                for (int j = i + 1; j < Near.Count; j++)
                {
                    float Gap = (Near[i].GamePosition - Near[j].GamePosition).magnitude - Near[i].Region * Near[i].Scale - Near[j].Region * Near[j].Scale;
                    if (Gap < BulletWallGap)
                    {
                        Extra[i] = BulletWallGap / 2f;
                        Extra[j] = BulletWallGap / 2f;
                    }
                }
            }
            return Extra;
        }

        private static bool Hits(List<BaseBullet_Touhou> Near, float[] Extra, Vector2 Pos, float Region)
        {
            return Clearance(Near, Extra, Pos, Region) < 2;
        }

        private static float Clearance(List<BaseBullet_Touhou> Near, float[] Extra, Vector2 Pos, float Region)
        {
            float Min = float.MaxValue;
            for (int i = 0; i < Near.Count; i++)
            {
                BaseBullet_Touhou b = Near[i];
                Vector2 Next = b.GamePosition + new Vector2(b.Velocity * Mathf.Cos(b.Direction), b.Velocity * Mathf.Sin(b.Direction));
                float c = (Next - Pos).magnitude - b.Region * b.Scale - Extra[i] - Region;
                if (c < Min) Min = c;
            }
            return Min;
        }

        /// <summary>
        /// Of the nine steps (staying included) at either speed, the one farthest from every
        /// bullet's next position, inside the field.
        /// </summary>
        private Vector2 SafestStep(List<BaseBullet_Touhou> Near, float[] Extra, Vector2 Pos, Planes.MyPlane.BaseMyPlane MyPlane, ref bool Slow)
        {
            Rect Bound = GlobalDataPackage.PresentStageData.BoundRect;
            Vector2 Best = Vector2.zero;
            float BestClear = float.MinValue;
            for (int s = 0; s < 2; s++)
            {
                float Speed = s == 0 ? MyPlane.LowSpeed : MyPlane.HighSpeed;
                for (int x = -1; x <= 1; x++)
                {
                    for (int y = -1; y <= 1; y++)
                    {
                        Vector2 Step = new Vector2(x, y);
                        if (x != 0 && y != 0) Step *= 0.71f;
                        Vector2 Next = Pos + Step * Speed;
                        if (!Bound.Contains(Next)) continue;
                        float c = Clearance(Near, Extra, Next, MyPlane.Region);
                        if (c > BestClear)
                        {
                            BestClear = c;
                            Best = Step;
                            Slow = s == 0;
                        }
                    }
                }
            }
            return Best;
        }

        /// <summary>
        /// The boss while it can be hit, else the nearest hittable enemy.
        /// </summary>
        private static BaseObject LockTarget(StageDataPackage StageData, Vector2 Pos)
        {
            if (StageData.Boss != null && StageData.Boss.HitEnabled)
            {
                return StageData.Boss;
            }
            BaseObject Target = null;
            float Min = float.MaxValue;
            foreach (BaseEnemyPlane e in StageData.EnemyPlaneList)
            {
                if (!e.HitEnabled) continue;
                float Dis = (e.GamePosition - Pos).sqrMagnitude;
                if (Dis < Min)
                {
                    Min = Dis;
                    Target = e;
                }
            }
            return Target;
        }

        /// <summary>
        /// A bullet reaches the plane within the next tick.
        /// </summary>
        private bool Danger(StageDataPackage StageData, Planes.MyPlane.BaseMyPlane MyPlane)
        {
            List<BaseBullet_Touhou> Near = NearBullets(StageData, MyPlane.GamePosition);
            return Clearance(Near, new float[Near.Count], MyPlane.GamePosition, MyPlane.Region) < 0;
        }
    }
}
