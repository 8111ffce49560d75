/*
 * Runs a 250-step boss death effect that stays on the boss's position while a boss exists. At step
 * 1 it plays a sound and starts a 50-step vibration. At step 100 it repeats the sound with a
 * 90-step vibration and disposes the boss. At step 250 it invokes EndAction, and OutBoundary then
 * reports the effect as finished.
 */
using UnityEngine;

namespace Shooting.Planes.Effect
{
    public class EndBoss : BaseEffect
    {
        public delegate void EndActionCallBack();
        public ParticleSystem Particle1, Particle2;
        public Color Color1, Color2;
        public EndActionCallBack EndAction;
        public override void Init()
        {
            LifeTime = 250;

            var main = Particle1.main;
            main.startColor = new ParticleSystem.MinMaxGradient(Color1, Color2);
            main = Particle2.main;
            main.startColor = new ParticleSystem.MinMaxGradient(Color1, Color2);

            // Calling Move before base initialisation means the effect already starts on the
            // boss's position.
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
            // This equality check fires EndAction only once, on the same step at which OutBoundary
            // first returns true.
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
            else if (Time == 100)
            {
                SoundManager.Instance.SoundPlay("se_enep01.wav");
                StageData.VibrateStart(90);
                // The boss is disposed here, at step 100, so after this step Move no longer finds
                // a boss and the effect stays where it is.
                Boss.Dispose(-1);
            }
        }
        public override bool OutBoundary()
        {
            return Time >= LifeTime;
        }
    }
}
