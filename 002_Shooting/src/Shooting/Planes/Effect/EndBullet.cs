using UnityEngine;

namespace Shooting.Planes.Effect
{
    /// <summary>
    /// The burst of a cleared bullet: a spark of the bullet's colour that grows and fades out
    /// over 16 ticks, then goes back to ObjectManager.Cathe_EndBullet.
    /// </summary>
    public class EndBullet : BaseEffect
    {
        public EndBullet()
        {

        }

        /// <summary>
        /// Colour and size of the bullet it ends; Size is in pixels, 32 giving a scale of 1.
        /// </summary>
        public void SetType(BulletColorType ColorType, int Size, float BulletScale)
        {
            TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar0_" + ((int)ColorType).ToString());
            Scale = BulletScale * Size / 32f;
        }

        public override void Init()
        {
            base.Init();
            SetEnable(true);
            LifeTime = 16;
            Active = true;
            Transparent = 255;
            TransparentVelocity = -255f / 16;
            ScaleVelocity = Scale / 16;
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
            ObjectManager.Instance.Cathe_EndBullet.Enqueue(this);
        }
    }
}
