/*
 * Runs a shorter, 120-step version of the boss end effect. It tints both particle systems with a
 * two-colour gradient and follows the boss while one exists. At step 1 it plays a sound with a
 * 50-step vibration. At step 120 it invokes EndAction, and OutBoundary then ends the effect.
 * Unlike EndBoss, it leaves the boss in place.
 */
using UnityEngine;

namespace Shooting.Planes.Effect
{
    public class EndBossSmall : BaseEffect
    {
        public delegate void EndActionCallBack();
        public ParticleSystem Particle1, Particle2;
        public Color Color1, Color2;
        public EndActionCallBack EndAction;
        public override void Init()
        {
            LifeTime = 120;

            var main = Particle1.main;
            main.startColor = new ParticleSystem.MinMaxGradient(Color1, Color2);
            main = Particle2.main;
            main.startColor = new ParticleSystem.MinMaxGradient(Color1, Color2);

            Move();
            base.Init();
        }
        public override void Move()
        {
            if (StageData.Boss != null)
            {
                GamePosition = Boss.GamePosition;
            }
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Fires once, on the step at which the lifetime is reached.
            if (Time == LifeTime)
            {
                if (EndAction != null)
                    EndAction.Invoke();
            }
        }
        public override void Shoot()
        {
            if (Time == 1)
            {
                SoundManager.Instance.SoundPlay("se_enep01.wav");
                StageData.VibrateStart(50);
            }
        }
        public override bool OutBoundary()
        {
            return Time >= LifeTime;
        }
    }
}
