/*
 * Bursts ten ParticleSmaller sparks in random directions at the plane's position when a particle
 * sprite name is set. The effect itself lasts four steps.
 */
using UnityEngine;

namespace Shooting.Planes.Effect
{
    public class EndMyPlane : BaseEffect
    {
        public string ParticleName;
        public EndMyPlane() : base()
        {

        }
        public override void Init()
        {
            base.Init();
            // Set after base.Init so that this value replaces whatever the base initialisation
            // assigns.
            LifeTime = 4;
        }

        public override void Shoot()
        {
            if (ParticleName == null) return;
            for (int i = 0; i < 10; i++)
            {
                ParticleSmaller Part = GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<ParticleSmaller>();

                Part.TxtureObject = SpriteManager.Instance.GetSprite(ParticleName);
                Part.GamePosition = GamePosition;
                Part.Velocity = (float)Ran.Next(20, 200) / 10;
                // A random whole degree from 0 to 359, converted to radians. Speeds run from 2.0
                // to 19.9 and scales from 0 to 0.99.
                Part.Direction = Ran.Next(360) / 180f * Mathf.PI;
                Part.LifeTime = 20;
                Part.Scale = Ran.Next(100) / 100f;
                Part.Transparent = 200f;
                Part.Active = true;
                Part.MyStart();
            }
        }
    }
}
