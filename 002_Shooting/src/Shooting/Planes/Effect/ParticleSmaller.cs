/*
 * A particle that loses 255 of alpha and 1.0 of scale evenly over its LifeTime, with MinScale set
 * to 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Planes.Effect
{
    public class ParticleSmaller : BaseEffect
    {
        public override void ParaInit()
        {
            base.ParaInit();
            MinScale = 0.2f;
        }
        public override void Init()
        {
            base.Init();
            TransparentVelocity = -255f / LifeTime;
            ScaleVelocity = -1f / LifeTime;
        }
    }
}
