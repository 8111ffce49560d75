using UnityEngine;
using BarrageData;

namespace Shooting.Planes.CS
{
    /// <summary>
    /// Runs one pattern from BaseGamePosition (following the boss when BossBinding): at each
    /// root object's StartTime it creates that emitter or affecter. The pattern starts over
    /// every MaxTime beats, unless OnRoad (a stage wave), which ends there.
    /// Like the emitters it is a body-less member of EnemyPlaneList.
    /// </summary>
    public class CSEmitterController : BaseEnemyPlane
    {
        public CS_Data CSData;
        public bool BossBinding;
        public bool OnRoad;
        public Vector2 BaseGamePosition;
        bool started;

        public CSEmitterController()
        {

        }

        /// <summary>
        /// The tick of the pattern now running, from 1.
        /// </summary>
        public int PatternTime
        {
            get
            {
                int time = Time + CSData.Data.Offset;
                if (!OnRoad && CSData.LoopLength > 0)
                {
                    time = (time - 1) % CSData.LoopLength + 1;
                }
                return time;
            }
        }

        public override void Init()
        {
            base.Init();
            HitEnabled = false;
            HealthPoint = 1000000;
            OutBound = false;
            GamePosition = BaseGamePosition;
            started = false;
        }

        public override void Shoot()
        {
            if (BossBinding && Boss != null)
            {
                GamePosition = Boss.GamePosition;
            }
            if (OnRoad && Time + CSData.Data.Offset > CSData.LoopLength)
            {
                Dispose(IndexOfList);
                return;
            }
            int now = PatternTime;
            foreach (BaseClass item in CSData.Roots)
            {
                int start = item.StartTime * CSData.Beat;
                int duration = item.Duration * CSData.Beat;
                if (now == start)
                {
                    Create(this, CSData, item, null, 0, duration);
                }
                else if (!started && start < now && now < start + duration)
                {
                    // Started in the middle of the pattern (its Time was set): the objects
                    // already under way join for the rest of their time.
                    Create(this, CSData, item, null, 0, start + duration - now);
                }
            }
            started = true;
        }

        /// <summary>
        /// Creates the emitter or affecter of Data, riding on Carrier when it has one.
        /// </summary>
        public static BaseEmitter_CS Create(CSEmitterController Controller, CS_Data CSData, BaseClass Data, BaseObject Carrier, int Delay, int Duration)
        {
            CSObjectType type = Data is Affecter ? CSObjectType.Affecter : CSObjectType.Emitter;
            BaseEmitter_CS emitter = (BaseEmitter_CS)ObjectManager.Instance.Generate_ObjectCS(type);
            emitter.SetData(Controller, CSData, Data, Carrier, Delay, Duration);
            emitter.MyStart();
            return emitter;
        }
    }
}
