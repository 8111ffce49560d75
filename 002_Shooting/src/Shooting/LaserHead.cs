/*
 * A spinning flare effect that turns 5 degrees per tick, redraws its transparency at random
 * between 150 and 255 each tick, and is never removed by the boundary check.
 */
using UnityEngine;
namespace Shooting
{
    public class LaserHead : BaseEffect
    {
        public LaserHead()
        {

        }
        public override void Init()
        {
            base.Init();
            AngularVelocityDegree = 5;
            Active = true;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            Transparent = Ran.Next(150f, 255f);
        }
        public override bool OutBoundary()
        {
            return false;
        }
    }
}
