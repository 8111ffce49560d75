using System.Windows.Forms;
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Enemy bullet. Init puts it in BulletList and starts its trail; every tick it moves, keeps
    /// LastPoints (index 0 the newest), leaves ghosts when Ghosting, and disposes itself through
    /// OutBoundary. Hit and graze on the player are tested by the plane (BaseMyPlane).
    /// </summary>
    public class BaseBullet_Touhou : BaseObject_CS
    {
        /// <summary>
        /// BulletColorType as a byte, e.g. 3 is Violet.
        /// </summary>
        public byte ColorType;
        /// <summary>
        /// Visual size in pixels, used by the begin and end effects.
        /// </summary>
        public int SizeValue = 16;
        public bool BeginningEffect;
        public bool EndingEffect = true;
        public bool Ghosting;
        public int GhostingCount;
        public Color GhostingColor = Color.white;
        /// <summary>
        /// The trail, GhostingCount points long (at least 2); updated in place.
        /// </summary>
        public Vector2[] LastPoints;
        public bool Grazed;
        public int Reflect;
        public AnchorStyles ReflectEdges;
        public bool Protect100;
        public bool UnRemoveable;

        public bool SpriteSet
        {
            get { return TxtureObject != null; }
        }

        public BaseBullet_Touhou()
        {

        }

        public override void ParaInit()
        {
            base.ParaInit();
            // Hit radius of a bullet whose maker sets none (the spell cards' own bullets).
            Region = 4;
        }

        public override void Init()
        {
            base.Init();
            Grazed = false;
            LastPoints = new Vector2[Mathf.Max(GhostingCount, 2)];
            for (int i = 0; i < LastPoints.Length; i++)
            {
                LastPoints[i] = GamePosition;
            }
            BulletList.Add(this);
            if (BeginningEffect && SpriteSet)
            {
                ObjectManager.Instance.Generate_BeginBullet(GamePosition, (BulletColorType)ColorType, SizeValue, Scale, Active);
            }
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            base.Ctrl();
            EventCtrl();
            for (int i = LastPoints.Length - 1; i > 0; i--)
            {
                LastPoints[i] = LastPoints[i - 1];
            }
            LastPoints[0] = GamePosition;
            if (Ghosting)
            {
                GenerateGhosting();
            }
            if (OutBoundary())
            {
                Dispose(IndexOfList);
            }
        }

        /// <summary>
        /// Leaves a copy of the sprite that fades out over GhostingCount ticks.
        /// </summary>
        protected virtual void GenerateGhosting()
        {
            if (!SpriteSet || GhostingCount <= 0) return;
            BaseEffect ghost = ObjectManager.Instance.Generate_BaseEffect(GamePosition, null, 0, Direction, Active);
            ghost.TxtureObject = TxtureObject;
            ghost.Angle = Angle;
            ghost.AngleWithDirection = AngleWithDirection;
            ghost.Scale = Scale;
            ghost.ScaleLength = ScaleLength;
            ghost.ScaleWidth = ScaleWidth;
            ghost.UnityColor = GhostingColor;
            ghost.Transparent = Transparent / 2;
            ghost.TransparentVelocity = -Transparent / 2 / GhostingCount;
            ghost.LifeTime = GhostingCount;
            ghost.HiRes = HiRes;
            ghost.MyStart();
        }

        public override bool OutBoundary()
        {
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            if (Reflect > 0)
            {
                // Bits of ReflectEdges: 1 top, 2 bottom, 4 left, 8 right.
                // Only a bullet still heading out bounces, so it is not turned back twice.
                float Cos = Mathf.Cos(Direction);
                float Sin = Mathf.Sin(Direction);
                if ((GamePosition.x < BoundRect.xMin && Cos < 0 && ((int)ReflectEdges & 4) != 0) || (GamePosition.x > BoundRect.xMax && Cos > 0 && ((int)ReflectEdges & 8) != 0))
                {
                    Reflect--;
                    Direction = Mathf.PI - Direction;
                    return false;
                }
                if ((GamePosition.y < BoundRect.yMin && Sin < 0 && ((int)ReflectEdges & 1) != 0) || (GamePosition.y > BoundRect.yMax && Sin > 0 && ((int)ReflectEdges & 2) != 0))
                {
                    Reflect--;
                    Direction = -Direction;
                    return false;
                }
            }
            if (!OutBound || (Protect100 && Time < 100))
            {
                return false;
            }
            float margin = Mathf.Max(20, OutsideRegion * Scale * 2);
            return GamePosition.x < BoundRect.xMin - margin || GamePosition.x > BoundRect.xMax + margin || GamePosition.y < BoundRect.yMin - margin || GamePosition.y > BoundRect.yMax + margin;
        }

        /// <summary>
        /// The clear burst, when EndingEffect is on.
        /// </summary>
        public override void GiveEndEffect()
        {
            if (EndingEffect && SpriteSet)
            {
                ObjectManager.Instance.Generate_EndBullet(GamePosition, (BulletColorType)ColorType, SizeValue, Scale);
            }
        }

        /// <summary>
        /// A cleared bullet becomes one green point.
        /// </summary>
        public override void GiveItems()
        {
            ObjectManager.Instance.Generate_Item(GamePosition, ItemType.GreenPoint);
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose();
            if (Index >= 0)
            {
                BulletList.RemoveAt(Index);
            }
            else
            {
                BulletList.Remove(this);
            }
        }
    }
}
