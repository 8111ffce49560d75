/*
 * Tints both particle systems' start colour with EffectColor and sets a 250-step lifetime before
 * the base initialisation runs.
 */
using UnityEngine;
using Shooting.Planes.Effect;

namespace Shooting
{
    public class EffectExplosion : BaseEffect
    {
        public Color EffectColor;
        public ParticleSystem Particle1,Particle2;
        public override void Init()
        {
            LifeTime = 250;

            var main = Particle1.main;
            main.startColor = new ParticleSystem.MinMaxGradient(EffectColor);
            main = Particle2.main;
            main.startColor = new ParticleSystem.MinMaxGradient(EffectColor);

            base.Init();
        }
    }
}
