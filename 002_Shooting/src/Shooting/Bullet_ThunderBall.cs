/*
 * An electric ball bullet that flickers by showing a random sprite frame every other tick and
 * throbs its scale slightly.
 */
using Shooting.Planes.Bullet;
using Shooting.Planes.CS;
using UnityEngine;
namespace Shooting
{
    public class Bullet_ThunderBall : BaseBullet_CS_NoCathe
    {
        public Bullet_ThunderBall()
        {

        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Time % 2 == 0)
            {
                int index = Ran.Next(16f);
                TxtureObject = SpriteManager.Instance.GetSprite("thunderBall_" + index.ToString("00"));
                ColorType = 3;
            }
            // Scale swings between 0.99 and 1.01 over a 5-tick cycle.
            Scale = 1 + 0.01f * Mathf.Sin(Time / 5f * 2f * Mathf.PI);
        }
    }
}
