/*
 * The player's bullet base class: ParaInit sets the default damage, lifetime, hit radius and
 * sorting layer. Init adds the bullet to the shared MyBulletList, and each Ctrl tick disposes it
 * once it leaves the play area, which takes it back out of that list. When the bullet ends,
 * GiveEndEffect spawns two small star particles and one enlarging copy of the bullet's own sprite.
 * ShowRegion draws its round hit area.
 */
using Shooting.Planes.Effect;
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    public class BaseMyBullet : BaseObject
    {
        /// <summary>
        /// Its int value is appended to the star particle sprite name in GiveEndEffect, so each
        /// colour gets its own sparks.
        /// </summary>
        public BulletColorType ColorType;
        public override void ParaInit()
        {
            base.ParaInit();
            LifeTime = 60;
            Damage = 20;
            Region = 20;
            AngleWithDirection = false;
            Transparent = 180;
            spriteRender.sortingLayerName = "MyBullet";
        }

        public override void Init()
        {
            base.Init();
            MyBulletList.Add(this);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (OutBoundary())
            {
                // Passing IndexOfList lets Dispose use RemoveAt instead of searching MyBulletList
                // by reference.
                Dispose(IndexOfList);
            }
        }

        public override void GiveEndEffect()
        {
            for (int i = 0; i < 2; i++)
            {
                var particle = Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<ParticleSmaller>();
                particle.TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar0_" + ((int)ColorType).ToString());
                particle.GamePosition = GamePosition;
                // Speed lands between 3 and 18. AccelerateCS below is -Velocity/LifeTime, so a
                // speed of 9 slows by 0.45 per tick and stops just as the 20-tick life ends.
                particle.Velocity = Ran.Next(30f, 180f) / 10;
                particle.DirectionDegree = Ran.Next(30f, 150f);
                particle.LifeTime = 20;
                // Scale ranges from 0 up to 0.6.
                particle.Scale = Ran.Next(60f) / 100f;
                particle.Transparent = 200;
                particle.AccelerateCS = -particle.Velocity / particle.LifeTime;
                particle.AccDirection = particle.DirectionDegree;
                particle.Active = true;
                particle.HiRes = true;
                particle.MyStart();
            }
            // One enlarging copy of the bullet's own sprite, keeping its position, heading,
            // rotation and resolution flag.
            var particleBig = Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<ParticleBiger>();
            particleBig.GamePosition = GamePosition;
            particleBig.TxtureObject = TxtureObject;
            particleBig.Velocity = 3;
            particleBig.Direction = Direction;
            particleBig.Scale = 1.2f;
            particleBig.LifeTime = 15;
            particleBig.Angle = Angle;
            particleBig.Active = true;
            particleBig.AngleWithDirection = AngleWithDirection;
            particleBig.MaxTransparent = 150;
            particleBig.HiRes = HiRes;
            particleBig.MyStart();
        }

        public override void ShowRegion()
        {
            // The drawn sprite is turned back a quarter turn. With AngleWithDirection set, the
            // heading is added as well.
            float angle = AngleWithDirection ? (Direction + Angle - 90 * Mathf.Deg2Rad) : (Angle - 90 * Mathf.Deg2Rad);
            // The scale factors size the Region sprite so the drawn circle is 2×Region across,
            // stretched by ScaleWidth and ScaleLength.
            MySprite.Instance.Draw2D("Region", transform.position, new Color(System.Drawing.Color.AliceBlue.R, System.Drawing.Color.AliceBlue.G, System.Drawing.Color.AliceBlue.B), 2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.width * ScaleWidth, 2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.height * ScaleLength, Mirrored, angle);
        }

        public override void Dispose(int Index = -1)
        {
            // Without this guard, a second call would remove the bullet from MyBulletList a second
            // time.
            if (Disposed) return;
            base.Dispose();
            // A non-negative Index must be this bullet's own slot in MyBulletList. Otherwise the
            // list is searched by reference.
            if (Index >= 0) MyBulletList.RemoveAt(Index);
            else MyBulletList.Remove(this);
        }
    }
}
