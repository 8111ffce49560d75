/*
 * Spawns two short-lived ParticleSmaller sparks at the bullet's position when a particle sprite
 * name is set. The effect itself lasts a single step.
 */
using UnityEngine;

namespace Shooting.Planes.Effect
{
    public class EndMyBullet : BaseEffect
    {
        public string ParticleName;
        public EndMyBullet() : base()
        {

        }
        public override void ParaInit()
        {
            LifeTime = 1;
        }
        public override void Shoot()
        {
            if (ParticleName == null) return;
            // Speeds run from 10.0 to 19.9, directions from 0 to 179 degrees, and scales from 0 to
            // 0.59.
            for (int i = 0; i < 2; i++)
            {
                ParticleSmaller Part = GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<ParticleSmaller>();

                Part.TxtureObject = SpriteManager.Instance.GetSprite(ParticleName);
                Part.GamePosition = GamePosition;
                Part.Velocity = (float)Ran.Next(100, 200) / 10;
                Part.DirectionDegree = Ran.Next(0, 180);
                Part.LifeTime = 10;
                Part.Scale = Ran.Next(60) / 100f;
                Part.Transparent = 200f;
                // The deceleration equals speed divided by the 10-step lifetime, so each spark
                // comes to rest just as it expires.
                Part.Accelerate = -Part.Velocity / Part.LifeTime;
                Part.Active = true;
                Part.MyStart();
            }
        }
    }
}
