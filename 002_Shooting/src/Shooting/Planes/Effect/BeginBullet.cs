using UnityEngine;

namespace Shooting.Planes.Effect
{
    /// <summary>
    /// The appearing of a bullet: a glow of its colour, twice its size, that shrinks onto it
    /// while fading in over LifeTime ticks, then goes back to ObjectManager.Cathe_BeginBullet.
    /// </summary>
    public class BeginBullet : BaseEffect
    {
        public BeginBullet()
        {

        }

        /// <summary>
        /// Colour and size of the bullet; Size is in pixels, 32 giving a scale of 1.
        /// </summary>
        public void SetType(BulletColorType ColorType, int Size, float BulletScale)
        {
            TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar1_" + ((int)ColorType).ToString());
            Scale = BulletScale * Size / 32f;
        }

        /// <summary>
        /// Callers set LifeTime and Scale before MyStart (or, for the bend laser, right after);
        /// the shrinking follows them on the first tick.
        /// </summary>
        public override void Init()
        {
            base.Init();
            SetEnable(true);
            Transparent = 64;
        }

        public override void Ctrl()
        {
            if (Time == 0 && LifeTime > 0)
            {
                Scale *= 2;
                ScaleVelocity = -Scale / 2 / LifeTime;
                TransparentVelocity = 191f / LifeTime;
            }
            base.Ctrl();
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            if (Index >= 0)
            {
                EffectList.RemoveAt(Index);
            }
            else
            {
                EffectList.Remove(this);
            }
            ScaleVelocity = 0;
            TransparentVelocity = 0;
            SetEnable(false);
            transform.position = new Vector3(0, -20, 0);
            Inited = false;
            Disposed = true;
            ObjectManager.Instance.Cathe_BeginBullet.Enqueue(this);
        }
    }
}
