using System.Collections.Generic;
using UnityEngine;
using Shooting.Planes.MyPlane;

namespace Shooting
{
    /// <summary>
    /// Root of every object that moves or is drawn. ParaInit runs in Awake, MyStart after the
    /// caller has set its fields, and the stage calls MyUpdate once per tick: Ctrl, then the
    /// state is written to the transform and the SpriteRenderer. Game units are pixels with y
    /// down; the world position is (x/100, -y/100). Angles are radians.
    /// </summary>
    public class BaseObject : MonoBehaviour
    {
        public delegate void ActionCallBack();

        public const float PI = Mathf.PI;
        public const float PI2 = PI * 2;
        public const float pi = PI;
        public const float pi_2 = PI / 2;

        protected SpriteRenderer spriteRender;

        #region Life cycle

        public bool Enabled = true;
        public bool Disposed;
        public bool Inited;
        public int IndexOfList = -1;
        public int Time { get; set; }
        /// <summary>
        /// 0 means no time limit.
        /// </summary>
        public int LifeTime;
        public ActionCallBack CtrlCall;

        private void Awake()
        {
            spriteRender = GetComponent<SpriteRenderer>();
            if (spriteRender == null)
            {
                spriteRender = gameObject.AddComponent<SpriteRenderer>();
            }
            // The state starts as the object is placed and drawn, so that SetUnityProperty writes
            // back what a prefab or scene object already shows.
            Vector3 Pos = transform.position;
            gamePosition = new Vector2(Pos.x * 100, -Pos.y * 100);
            Angle = (90 - transform.eulerAngles.z) * Mathf.Deg2Rad;
            Vector3 LocalScale = transform.localScale;
            Scale = LocalScale.y;
            ScaleWidth = LocalScale.y != 0 ? Mathf.Abs(LocalScale.x / LocalScale.y) : 1;
            Mirrored = LocalScale.x < 0;
            Color c = spriteRender.color;
            colorValue = new MyColor(255f, c.r * 255, c.g * 255, c.b * 255);
            transparent = c.a * 255;
            AppliedAngle = DrawnAngle();
            AppliedScale = DrawnScale();
            ParaInit();
        }

        /// <summary>
        /// Defaults set right after creation, before the caller sets its own values.
        /// </summary>
        public virtual void ParaInit()
        {
        }

        public void MyStart()
        {
            Disposed = false;
            LayerChanged = true;
            Init();
            Inited = true;
            SetUnityProperty();
        }

        public virtual void Init()
        {
        }

        /// <summary>
        /// One tick. Index is the object's place in its stage list, so that Dispose(IndexOfList)
        /// can remove it by index.
        /// </summary>
        public void MyUpdate(int Index = -1)
        {
            IndexOfList = Index;
            float x = gamePosition.x;
            Ctrl();
            vx = gamePosition.x - x;
            if (!Disposed)
            {
                SetUnityProperty();
            }
            ClearFlags();
        }

        public virtual void Ctrl()
        {
            if (!Enabled) return;
            Time++;

            Move();
            Velocity += Accelerate;
            if (AccelerateCS != 0)
            {
                float ax = AccelerateCS * Mathf.Cos(AccDirection * Mathf.Deg2Rad);
                float ay = AccelerateCS * Mathf.Sin(AccDirection * Mathf.Deg2Rad);
                float x = Velocity * Mathf.Cos(Direction) + ax;
                float y = Velocity * Mathf.Sin(Direction) + ay;
                Velocity = Mathf.Sqrt(x * x + y * y);
                if (Velocity != 0)
                {
                    Direction = Mathf.Atan2(y, x);
                }
            }
            Velocity = Mathf.Clamp(Velocity, MinVelocity, MaxVelocity);

            Angle += AngularVelocity;
            if (ScaleVelocity != 0)
            {
                Scale = Mathf.Clamp(Scale + ScaleVelocity, MinScale, MaxScale);
            }
            Transparent += TransparentVelocity;

            if (CtrlCall != null)
            {
                CtrlCall.Invoke();
            }
        }

        /// <summary>
        /// One step along Direction. A motion-linked object steps its local position under the
        /// bound object and reads its game position back from the transform.
        /// </summary>
        public virtual void Move()
        {
            Velocity = Mathf.Clamp(Velocity, MinVelocity, MaxVelocity);
            if (MotionLinked)
            {
                localPosition = (Vector2)transform.localPosition;
                localPosition = new Vector2(localPosition.x * 100.0f, -localPosition.y * 100.0f);
                localPosition += new Vector2(Velocity * Mathf.Cos(Direction) * ScaleX, Velocity * Mathf.Sin(Direction) * ScaleY);
                localPosition = new Vector2(localPosition.x / 100.0f, -localPosition.y / 100.0f);
                transform.localPosition = (Vector3)localPosition;
                Vector2 world = (Vector2)transform.position;
                GamePosition = new Vector2(world.x * 100.0f, -world.y * 100.0f);
            }
            else
            {
                GamePosition += new Vector2(Velocity * Mathf.Cos(Direction) * ScaleX, Velocity * Mathf.Sin(Direction) * ScaleY);
            }
        }

        public virtual void Shoot()
        {
        }

        /// <summary>
        /// True once LifeTime has passed, or, for OutBound objects, once outside BoundRect
        /// widened by twice OutsideRegion times Scale (at least 20).
        /// </summary>
        public virtual bool OutBoundary()
        {
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            if (!OutBound)
            {
                return false;
            }
            float margin = Mathf.Max(20, OutsideRegion * Scale * 2);
            Rect bound = BoundRect;
            return GamePosition.x < bound.xMin - margin || GamePosition.x > bound.xMax + margin
                || GamePosition.y < bound.yMin - margin || GamePosition.y > bound.yMax + margin;
        }

        /// <summary>
        /// Unbinds the object and its children and destroys it. Objects kept in a stage list
        /// remove themselves in their own override.
        /// </summary>
        public virtual void Dispose(int Index = -1)
        {
            if (BindingObj != null)
            {
                SetBinding(null, true);
            }
            for (int i = ChildList.Count - 1; i >= 0; i--)
            {
                ChildList[i].SetBinding(null, true);
            }
            CtrlCall = null;
            Disposed = true;
            Inited = false;
            Destroy(gameObject);
        }

        public virtual void GiveEndEffect()
        {
        }

        public virtual void GiveItems()
        {
        }

        public void SetEnable(bool Enable)
        {
            Enabled = Enable;
            spriteRender.enabled = Enable;
        }

        public void ClearFlags()
        {
            PositionChanged = false;
            LayerChanged = false;
        }

        #endregion

        #region Motion and shape

        protected Vector2 gamePosition;
        protected Vector2 localPosition;
        public bool PositionChanged;

        public Vector2 GamePosition
        {
            get { return gamePosition; }
            set
            {
                if (value != gamePosition)
                {
                    gamePosition = value;
                    PositionChanged = true;
                }
            }
        }

        public float Velocity;
        public float Accelerate;
        public float MaxVelocity = 100000;
        public float MinVelocity = -100000;
        /// <summary>
        /// Acceleration as a vector: AccelerateCS along AccDirection (degrees).
        /// </summary>
        public float AccelerateCS;
        public float AccDirection;
        public float Direction;
        public float DirectionDegree
        {
            get { return Direction * Mathf.Rad2Deg; }
            set { Direction = value * Mathf.Deg2Rad; }
        }
        public float Angle;
        public float AngleDegree
        {
            get { return Angle * Mathf.Rad2Deg; }
            set { Angle = value * Mathf.Deg2Rad; }
        }
        /// <summary>
        /// The drawn angle is Direction + Angle when set, Angle alone otherwise.
        /// </summary>
        public bool AngleWithDirection = true;
        public float AngularVelocity;
        public float AngularVelocityDegree
        {
            get { return AngularVelocity * Mathf.Rad2Deg; }
            set { AngularVelocity = value * Mathf.Deg2Rad; }
        }
        public float Scale = 1;
        public float ScaleVelocity;
        public float MaxScale = 100000;
        public float MinScale = 0;
        public float ScaleLength = 1;
        public float ScaleWidth = 1;
        /// <summary>
        /// Per-axis factors of the motion.
        /// </summary>
        public float ScaleX = 1;
        public float ScaleY = 1;
        /// <summary>
        /// Hit radius.
        /// </summary>
        public float Region;
        public float OutsideRegion;
        public bool OutBound = true;
        public Vector2 DestPoint;
        public bool OnMovePoint;

        private float vx;
        /// <summary>
        /// x distance moved in the last tick.
        /// </summary>
        public float Vx
        {
            get { return vx; }
        }

        public float GetDistance(BaseObject Target)
        {
            return GetDistance(Target.GamePosition);
        }

        public float GetDistance(Vector2 TargetGamePosition)
        {
            return new BulletInfo(this, true).GetDistance(TargetGamePosition);
        }

        public float GetDirection(BaseObject Target)
        {
            return GetDirection(Target.GamePosition);
        }

        public float GetDirection(Vector2 TargetGamePosition)
        {
            return new BulletInfo(this, true).GetDirection(TargetGamePosition);
        }

        public virtual bool HitCheck(BaseObject Target)
        {
            return HitCheck(Target, Region);
        }

        public virtual bool HitCheck(BaseObject Target, float Radius)
        {
            return new BulletInfo(this, true).HitCheck(new BulletInfo(Target, false), Radius);
        }

        public virtual void ShowRegion()
        {
            float angle = AngleWithDirection ? Direction + Angle : Angle;
            Sprite region = MySprite.Instance.DicRegionInfos["Region"].sprite;
            MySprite.Instance.Draw2D("Region", transform.position, Color.white, 2 * Region / region.rect.width * ScaleWidth * Scale, 2 * Region / region.rect.height * ScaleLength * Scale, Mirrored, angle);
        }

        #endregion

        #region Binding

        public BaseObject BindingObj { get; private set; }
        public bool MotionLinked;
        public List<BaseObject> ChildList = new List<BaseObject>();

        /// <summary>
        /// Binds to Parent (null unbinds). A motion-linked object is parented to Parent's
        /// transform and moves with it.
        /// </summary>
        public void SetBinding(BaseObject Parent, bool MotionLink = false)
        {
            if (BindingObj != null)
            {
                BindingObj.ChildList.Remove(this);
                if (MotionLinked)
                {
                    transform.SetParent(null, true);
                }
            }
            BindingObj = Parent;
            MotionLinked = Parent != null && MotionLink;
            if (Parent != null)
            {
                Parent.ChildList.Add(this);
                if (MotionLinked)
                {
                    transform.SetParent(Parent.transform, true);
                }
            }
        }

        #endregion

        #region Look

        private Sprite txtureObject;
        public Sprite TxtureObject
        {
            get { return txtureObject != null ? txtureObject : spriteRender.sprite; }
            set
            {
                txtureObject = value;
                spriteRender.sprite = value;
            }
        }

        private float transparent = 255;
        private int maxTransparent = 255;
        /// <summary>
        /// 0-255, kept within 0..MaxTransparent.
        /// </summary>
        public float Transparent
        {
            get { return transparent; }
            set { transparent = Mathf.Clamp(value, 0, maxTransparent); }
        }
        public float TransparentVelocity;
        public int MaxTransparent
        {
            get { return maxTransparent; }
            set
            {
                maxTransparent = value;
                Transparent = transparent;
            }
        }

        private MyColor colorValue = new MyColor(255, 255, 255);
        public MyColor ColorValue
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
        public Color UnityColor
        {
            get { return colorValue.ToUnityColor(); }
            set { colorValue = new MyColor(value); }
        }

        private bool active;
        /// <summary>
        /// Additive blending.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                LayerChanged = true;
            }
        }

        private BarrageData.Layer layer = BarrageData.Layer.Normal;
        public bool LayerChanged;
        public BarrageData.Layer Layer
        {
            get { return layer; }
            set
            {
                layer = value;
                LayerChanged = true;
            }
        }

        /// <summary>
        /// High-resolution art is drawn at half size.
        /// </summary>
        public bool HiRes;
        public float RenderScale
        {
            get { return HiRes ? 0.5f : 1f; }
        }
        public bool Mirrored;

        private float AppliedAngle;
        private Vector3 AppliedScale;

        /// <summary>
        /// Writes the position (when changed), angle and scale (when they differ from what was
        /// last written), colour and transparency to the transform and the SpriteRenderer. An
        /// object that keeps still leaves its transform to its parent and its animations.
        /// </summary>
        protected virtual void SetUnityProperty()
        {
            if (PositionChanged)
            {
                transform.position = new Vector3(gamePosition.x / 100, -gamePosition.y / 100, transform.position.z);
            }
            float angle = DrawnAngle();
            if (angle != AppliedAngle)
            {
                transform.eulerAngles = new Vector3(0, 0, angle);
                AppliedAngle = angle;
            }
            Vector3 scale = DrawnScale();
            if (scale != AppliedScale)
            {
                transform.localScale = scale;
                AppliedScale = scale;
            }
            Color c = UnityColor;
            c.a *= transparent / 255;
            spriteRender.color = c;
        }

        /// <summary>
        /// The z rotation in degrees: a sprite is drawn upright at angle PI/2 (pointing down the
        /// screen).
        /// </summary>
        private float DrawnAngle()
        {
            float angle = AngleWithDirection ? Direction + Angle : Angle;
            return 90 - angle * Mathf.Rad2Deg;
        }

        private Vector3 DrawnScale()
        {
            float s = Scale * RenderScale;
            return new Vector3(Mirrored ? -s * ScaleWidth : s * ScaleWidth, s * ScaleLength, 1);
        }

        #endregion

        #region Gameplay

        public float HealthPoint;
        public bool HitEnabled = true;
        public float Damage;

        #endregion

        #region Stage shortcuts

        public StageDataPackage StageData
        {
            get { return GlobalDataPackage.PresentStageData; }
        }
        public BaseBoss Boss
        {
            get { return StageData.Boss; }
            set { StageData.Boss = value; }
        }
        public BaseMyPlane MyPlane
        {
            get { return StageData.MyPlane; }
        }
        public BaseStory Story
        {
            get { return StageData.Story; }
            set { StageData.Story = value; }
        }
        public MyRandom Ran
        {
            get { return StageData.Ran; }
        }
        public Rect BoundRect
        {
            get { return StageData.BoundRect; }
        }
        public DifficultLevel Difficulty
        {
            get { return StageData.Difficulty; }
        }
        public int TimeMain
        {
            get { return StageData.TimeMain; }
        }
        public List<BaseBullet_Touhou> BulletList
        {
            get { return StageData.BulletList; }
        }
        public List<BaseEnemyPlane> EnemyPlaneList
        {
            get { return StageData.EnemyPlaneList; }
        }
        public List<BaseMyBullet> MyBulletList
        {
            get { return StageData.MyBulletList; }
        }
        public List<BaseSpell> SpellList
        {
            get { return StageData.SpellList; }
        }
        public List<BaseItem> ItemList
        {
            get { return StageData.ItemList; }
        }
        public List<BaseEffect> EffectList
        {
            get { return StageData.EffectList; }
        }

        #endregion
    }
}
