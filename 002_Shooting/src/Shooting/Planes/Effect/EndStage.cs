using UnityEngine;
using UnityEngine.SceneManagement;

namespace Shooting.Planes.Effect
{
    /// <summary>
    /// Ends the stage: LifeTime ticks after MyStart it loads the scene NextState, on fresh stage
    /// data when NextInit is set, else on the present one. Without a NextState the play pauses
    /// and the game-set menu opens.
    /// </summary>
    public class EndStage : BaseEffect
    {
        private StateSwitchDataPackage Switch = new StateSwitchDataPackage();

        public string NextState
        {
            get { return Switch.NextState; }
            set { Switch.NextState = value; }
        }

        public bool NextInit
        {
            get { return Switch.NeedInit; }
            set { Switch.NeedInit = value; }
        }

        public override void Init()
        {
            base.Init();
            // As long as the fade-out the stages start with it.
            LifeTime = 150;
            Switch.SDPswitch = StageData;
        }

        public override void Shoot()
        {
            if (Time != LifeTime) return;

            if (Switch.NextState == null)
            {
                StageData.GamePause(false);
                Instantiate(ObjectManager.Instance.GameSetMenu);
                return;
            }
            if (Switch.NeedInit)
            {
                Switch.SDPswitch = new StageDataPackage();
                Switch.SDPswitch.Init();
            }
            GlobalDataPackage.PresentStageData = Switch.SDPswitch;
            SceneManager.LoadScene(Switch.NextState);
        }
    }
}
