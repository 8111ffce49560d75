/*
 * An animated fireball bullet that cycles four sprite frames and takes its sprite family and
 * colour from the name of its current sprite.
 */
using System;
using Shooting.Planes.Bullet;
using Shooting.Planes.CS;
namespace Shooting
{
    public class Bullet_FireBall : BaseBullet_CS_NoCathe
    {
        public Bullet_FireBall()
        {

        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Time % 2 == 0)
            {
                // The frame changes every 4 ticks. For example, Time 10 gives 10 % 16 / 4 = 2.
                int index = Time % 16 / 4;
                string[] Name = this.TxtureObject.name.Split('_');
                TxtureObject = SpriteManager.Instance.GetSprite(Name[0] + "_" + index.ToString());
                // A name such as bulletFire3_2 gives Name[0] "bulletFire3", which parses to 3, so
                // ColorType becomes 6.
                ColorType = (byte)(byte.Parse(Name[0].Replace("bulletFire", string.Empty)) * 2);
            }
        }
    }
}
