/*
 * A particle that starts at half scale and grows 0.05 per step. It loses MaxTransparent of opacity
 * evenly over its 30-step life.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Planes.Effect
{
    public class ParticleBiger : BaseEffect
    {
        public override void ParaInit()
        {
            base.ParaInit();
            LifeTime = 30;
            Scale = 0.5f;
        }
        public override void Init()
        {
            base.Init();
            TransparentVelocity = -MaxTransparent / LifeTime;
            ScaleVelocity = 0.05f;
        }
    }
}
