/*
 * Runs a story-only scene on the shared GlobalDataPackage.PresentStageData. Awake reuses that
 * package, or creates it if none exists, then resets its clock, vibration, pause state, effects
 * and kept plane. Each physics tick, unless the game is paused, sets the time scale from the
 * replay speed keys and slow mode, advances the story data and calls Drama. Subclasses override
 * Drama to fire events at set ticks.
 */
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class BaseStoryStage : MonoBehaviour
    {
        protected StageDataPackage StageData;

        [SerializeField] protected int testStartTime;
        /// <summary>
        /// Static, so every stage script shares it and it keeps counting across scene loads;
        /// nothing here resets it.
        /// </summary>
        public static int FixedUpdateCount;

        // Use this for initialization
        private void Awake()
        {
            if (GlobalDataPackage.PresentStageData == null)
            {
                GlobalDataPackage.PresentStageData = new StageDataPackage();
                GlobalDataPackage.PresentStageData.Init();
            }

            StageData = GlobalDataPackage.PresentStageData;
            StageData.TimeMain = 0;
            StageData.VibrateStop();
            StageData.GameUnPause();
            StageData.EffectList.Clear();
            // The plane kept across the load from a stage ends with it.
            if (StageData.MyPlane != null)
                StageData.MyPlane.Dispose();
            Application.targetFrameRate = 600;
        }


        // Update is called once per frame
        protected void FixedUpdate()
        {
            // Incremented before the pause check, so paused ticks are counted too.
            FixedUpdateCount++;

            if (GlobalDataPackage.OnPause)
                return;

            // Reset every tick so a replay speed or slow-mode halving from the last tick does not
            // carry over.
            Time.timeScale = 1;

            if (StageData.OnReplay)
            {
                if (GlobalDataPackage.KClass.Key_minus)
                {
                    Time.timeScale = 0.25f;
                    BGMPlayer.Instance.Pitch = 0.25f;
                }
                else if (GlobalDataPackage.KClass.Key_plus)
                {
                    Time.timeScale = 6.0f;
                    BGMPlayer.Instance.Pitch = 6.0f;
                }
                else
                {
                    Time.timeScale = 1.0f;
                    BGMPlayer.Instance.Pitch = 1.0f;
                }
            }

            // SlowMode counts down by 2 each tick while halving the speed, so a value of 10 gives
            // five half-speed ticks (10, 8, 6, 4, 2).
            if (StageData.SlowMode > 0)
            {
                StageData.SlowMode -= 2;
                Time.timeScale /= 2.0f;
            }

            StageData.UpdateStory();
            Drama();
        }


        /// <summary>
        /// Called once per unpaused tick, after UpdateStory; subclasses compare StageData.TimeMain
        /// to fixed values here.
        /// </summary>
        protected virtual void Drama()
        {
        }

        public static int UpdateCount = 0;
    }
}
