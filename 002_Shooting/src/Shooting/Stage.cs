/*
 * Base gameplay stage. Awake reuses or creates the shared stage data, resets it, sets Hard
 * difficulty, calls ObjectManager.GenerateCathe, adds an AutoPlane as StageData.AI and names the
 * stage "STG". On each physics tick, FixedUpdate opens the pause menu on the Pause button or a
 * joystick change. Otherwise it sets the replay and slow-mode time scale, calls
 * StageData.UpdateData and then Drama, which fires timed events. Losing window focus also pauses.
 * Subclasses override Drama with their own timeline.
 */
using UnityEngine;

namespace Shooting
{
    [SerializeField]
    public class Stage : MonoBehaviour
    {
        // Use this for initialization

        protected StageDataPackage StageData;

        protected string StageName;

        [SerializeField] protected int testStartTime;
        [SerializeField] protected BaseBoss MidBoss;
        [SerializeField] protected BaseBoss MidBoss2;
        [SerializeField] protected BaseBoss FinalBoss;

        protected RoadFlag RoadState;
        private int LastJoyStickState = -1; // -1 初始 | 0 失去手柄 | 1 连接手柄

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
            StageData.Difficulty = DifficultLevel.Hard;
            StageData.GameUnPause();
            Application.targetFrameRate = 600;

            ObjectManager.Instance.GenerateCathe();
            StageData.AI = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<AutoPlane>();

            StageName = "STG";
            StageData.CurrentStageName = StageName;
        }

        // Update is called once per frame
        protected void FixedUpdate()
        {
            // state is 1 when the first joystick name is empty (see CheckJoyStickLosed), otherwise
            // 0.
            var state = CheckJoyStickLosed() ? 1 : 0;
            if (!GlobalDataPackage.OnPause)
                if (Input.GetButtonDown("Pause") || (LastJoyStickState != -1 && LastJoyStickState != state))
                {
                    // Reset to -1 so the first tick after the pause cannot pause again; the next
                    // tick records a fresh state.
                    LastJoyStickState = -1;

                    SoundManager.Instance.SoundPlay("se_pause.wav");
                    GlobalDataPackage.PresentStageData.GamePause(true);
                    var obj = Instantiate(ObjectManager.Instance.PauseMenu);
                    return;
                }

            // Recorded only when this tick did not pause, including while already paused.
            LastJoyStickState = state;

            if (GlobalDataPackage.OnPause)
                return;

            Time.timeScale = 1;

            if (StageData.OnReplay)
            {
                if (!GlobalDataPackage.OnPause)
                {
                    if (GlobalDataPackage.KClass.Key_minus)
                        Time.timeScale = 0.25f;
                    else if (GlobalDataPackage.KClass.Key_plus)
                        Time.timeScale = 6.0f;
                    else
                    {
                        Time.timeScale = 1.0f;
                        BGMPlayer.Instance.Pitch = 1.0f;
                    }
                }
                else
                    Time.timeScale = 0;
            }

            // SlowMode falls by 2 each tick while halving the speed: 6 gives three half-speed
            // ticks.
            if (StageData.SlowMode > 0)
            {
                StageData.SlowMode -= 2;
                Time.timeScale /= 2.0f;
            }

            // Data update comes before Drama, so Drama sees this tick's TimeMain.
            StageData.UpdateData();
            Drama();
        }

        private void OnApplicationFocus(bool focus)
        {
            // Pauses when the window loses focus, unless the game is already paused, so a second
            // pause menu is not created.
            if (!focus && !GlobalDataPackage.OnPause)
            {
                SoundManager.Instance.SoundPlay("se_pause.wav");
                StageData.GamePause(true);
                var obj = Instantiate(ObjectManager.Instance.PauseMenu);
            }
        }

        protected virtual void Drama()
        {
            // t[2] = 5043 is the tick at which the boss sequence starts; t[0] and t[1] are not
            // used in this method.
            int[] t = { 100, 200, 5043 };

            //test!
            if (StageData.TimeMain == 2)
            {
                if (testStartTime > StageData.TimeMain)
                    StageData.TimeMain = testStartTime;

                // If the start was moved past the boss tick, the opening barrage is not loaded.
                if (StageData.TimeMain < t[2])
                {
                    var path = "UserBarrage/";

                    // A pattern chosen in the barrage list plays in place of the stage's own.
                    if (GlobalDataPackage.BarrageFilePath != null)
                        ObjectManager.Instance.Generate_CSController(new CS_Data(GlobalDataPackage.BarrageFilePath), false, true);
                    else
                        StageData.LoadStageMBG(path + "St05/A/", true);
                }
            }
            if (StageData.TimeMain == 3) BGMPlayer.Instance.ChangeBGMPrefabs("Stage05");

            //boss 4
            if (t[2] == StageData.TimeMain)
                ObjectManager.Instance.GenerateBossAppear(new Vector3(0, -96));
            if (t[2] + 150 == StageData.TimeMain)
            {
                StageData.RemoveBullets();
                var boss4 = Instantiate(FinalBoss);
                boss4.MyStart();
                var story = ObjectManager.Instance.Generate_Story("FrenioTest.sry");
                story.gameObject.AddComponent<Planes.Story.StoryAction05_01>();
            }

            // Resyncs the music on ticks where TimeMain % 89 == 10, between tick 3 and the boss.
            // It treats 60 ticks as one second at 44100 samples. For example, tick 99 gives (99-3)
            // × 44100 / 60 = 70560.
            if (StageData.TimeMain > 3 && StageData.TimeMain < t[2] && StageData.TimeMain % 89 == 10)
                BGMPlayer.Instance.ReLocate((StageData.TimeMain - 3) * 44100 / 60);
        }


        /// <summary>
        /// Input.GetJoystickNames gives an empty name for a disconnected joystick, so an empty
        /// first entry counts as lost. No joysticks at all counts as not lost.
        /// </summary>
        private bool CheckJoyStickLosed()
        {
            string[] state = Input.GetJoystickNames();
            if (state?.Length > 0 && state[0].Length == 0)
                return true;

            return false;
        }
    }
}
