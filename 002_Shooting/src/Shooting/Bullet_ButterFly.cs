/*
 * A bullet whose drawn width pulses in a sine wave. Each bullet gets a random phase offset, so a
 * group of them flaps out of step.
 */
using UnityEngine;
using Shooting.Planes.CS;
namespace Shooting
{
    public class Bullet_ButterFly : BaseBullet_CS_NoCathe
    {
        [SerializeField]
        int TimeOffset;
        public Bullet_ButterFly()
        {
        }
        public override void Init()
        {
            ColorType = 3;
            TxtureObject = SpriteManager.Instance.GetSprite("ButterFly");
            base.Init();
            TimeOffset = Ran.Next(20f);
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Period is 20 ticks and the width swings between 0.4 and 1.0. Init's random
            // TimeOffset shifts where each bullet starts in that cycle.
            ScaleWidth = 0.7f + 0.3f * Mathf.Sin((Time + TimeOffset) / 20f * 2 * Mathf.PI);
            ColorType = 3;
        }
    }
}
