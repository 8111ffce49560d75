using UnityEngine;

namespace Shooting.Planes.CS
{
    /// <summary>
    /// Segment laser: a beam that flies like a bullet, its tail growing out of the emit point
    /// until the beam is Length pixels long. It hits along the whole segment. With LaserHead a
    /// glowing LaserHead rides on its front.
    /// </summary>
    public class BaseStraightLaser_CS : BaseBullet_CS_NoCathe
    {
        public int Length;
        public bool LaserHead;
        protected float CurrentLength;
        protected BaseObject Head;

        public BaseStraightLaser_CS()
        {

        }

        /// <summary>
        /// The end the beam comes from and the end it goes to.
        /// </summary>
        protected virtual Vector2 Back
        {
            get { return GamePosition - Forward * CurrentLength; }
        }

        protected virtual Vector2 Front
        {
            get { return GamePosition; }
        }

        protected virtual Vector2 HeadPoint
        {
            get { return Front; }
        }

        protected Vector2 Forward
        {
            get { return new Vector2(Mathf.Cos(Direction), Mathf.Sin(Direction)); }
        }

        /// <summary>
        /// Width factor of the beam as drawn and as hit.
        /// </summary>
        protected virtual float WidthRate
        {
            get { return 1; }
        }

        public override void Init()
        {
            base.Init();
            CurrentLength = 0;
            if (LaserHead)
            {
                Shooting.LaserHead head = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<Shooting.LaserHead>();
                head.TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar1_" + ColorType.ToString());
                head.Scale = 0.4f;
                head.GamePosition = HeadPoint;
                head.MyStart();
                Head = head;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Disposed)
            {
                return;
            }
            UpdateLength();
            if (Head != null)
            {
                Head.GamePosition = HeadPoint;
            }
        }

        protected virtual void UpdateLength()
        {
            CurrentLength = Mathf.Min(Length, CurrentLength + Mathf.Abs(Velocity));
        }

        /// <summary>
        /// The distance from the target to the nearest point of the beam.
        /// </summary>
        public override bool HitCheck(BaseObject Target, float Radius)
        {
            Vector2 a = Back;
            Vector2 ab = Front - a;
            Vector2 ap = Target.GamePosition - a;
            float length2 = ab.x * ab.x + ab.y * ab.y;
            float t = length2 > 0 ? Mathf.Clamp((ap.x * ab.x + ap.y * ab.y) / length2, 0f, 1f) : 0;
            Vector2 d = ap - ab * t;
            float distance = Mathf.Sqrt(d.x * d.x + d.y * d.y);
            return distance - Target.Region < Radius * ScaleWidth * WidthRate;
        }

        /// <summary>
        /// Leaves once LifeTime has passed, or, for OutBound beams, once both ends are outside.
        /// </summary>
        public override bool OutBoundary()
        {
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            if (!OutBound || (Protect100 && Time < 100))
            {
                return false;
            }
            return Outside(Back) && Outside(Front);
        }

        bool Outside(Vector2 Point)
        {
            float margin = 20;
            return Point.x < BoundRect.xMin - margin || Point.x > BoundRect.xMax + margin || Point.y < BoundRect.yMin - margin || Point.y > BoundRect.yMax + margin;
        }

        /// <summary>
        /// One clear burst and one green point every 32 pixels of the beam.
        /// </summary>
        public override void GiveEndEffect()
        {
            if (!EndingEffect || !SpriteSet)
            {
                return;
            }
            for (float d = 0; d <= CurrentLength; d += 32)
            {
                ObjectManager.Instance.Generate_EndBullet(Back + Forward * d, (BulletColorType)ColorType, SizeValue, Scale);
            }
        }

        public override void GiveItems()
        {
            for (float d = 0; d <= CurrentLength; d += 32)
            {
                ObjectManager.Instance.Generate_Item(Back + Forward * d, ItemType.GreenPoint);
            }
        }

        /// <summary>
        /// The sprite is stretched over the beam, from Back to Front.
        /// </summary>
        protected override void SetUnityProperty()
        {
            base.SetUnityProperty();
            if (!SpriteSet)
            {
                return;
            }
            Vector2 middle = (Back + Front) / 2;
            transform.position = new Vector3(middle.x / 100, -middle.y / 100, transform.position.z);
            float s = Scale * RenderScale;
            transform.localScale = new Vector3(s * ScaleWidth * WidthRate, RenderScale * CurrentLength / TxtureObject.rect.height, 1);
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose(Index);
            if (Head != null)
            {
                Head.Dispose();
                Head = null;
            }
        }
    }
}
