namespace Shooting.Planes.CS
{
    /// <summary>
    /// Ray laser: a beam of Length pixels from its position along its direction. It shows as a
    /// thin warning line for WarningTime ticks, widens over the next 10 and only then hits. With
    /// LaserHead the glow sits on its origin.
    /// </summary>
    public class BaseRadialLaser_CS : BaseStraightLaser_CS
    {
        public int WarningTime = 30;

        public BaseRadialLaser_CS()
        {

        }

        protected override UnityEngine.Vector2 Back
        {
            get { return GamePosition; }
        }

        protected override UnityEngine.Vector2 Front
        {
            get { return GamePosition + Forward * CurrentLength; }
        }

        protected override UnityEngine.Vector2 HeadPoint
        {
            get { return Back; }
        }

        protected override float WidthRate
        {
            get { return UnityEngine.Mathf.Clamp((Time - WarningTime) / 10f, 0.1f, 1f); }
        }

        public override void Init()
        {
            base.Init();
            CurrentLength = Length;
        }

        protected override void UpdateLength()
        {
            CurrentLength = Length;
        }

        public override bool HitCheck(BaseObject Target, float Radius)
        {
            if (Time <= WarningTime)
            {
                return false;
            }
            return base.HitCheck(Target, Radius);
        }

        /// <summary>
        /// A ray stays on its origin and leaves only when its LifeTime has passed.
        /// </summary>
        public override bool OutBoundary()
        {
            return LifeTime != 0 && Time > LifeTime;
        }
    }
}
