/*
 * Runs stage St0. Awake prepares the shared stage data, the AI plane, the barrage cache, the
 * player plane, the play history and replay recording. Drama then fires scripted events when
 * StageData.TimeMain reaches fixed tick values. It spawns barrage folders for road A, then for
 * road B once the mid boss is gone, then the final boss and story. During replays it lets the
 * music be re-synced to the current tick.
 */
using System;
using UnityEngine;
namespace Shooting
{
    public class TouhouStage : Stage
    {
        public Animator Anim;

        public GameObject StageTitle;

        public GameObject BackgroundDestroyer;

        public GameObject Story1;

        /// <summary>
        /// Holds the minus-key state from the previous Drama call, so that a release can be
        /// detected as pressed-then-not.
        /// </summary>
        private bool lastMinus = false;

        /// <summary>
        /// Tick at which the stage music starts; it is also the zero point when music is re-synced
        /// in replays.
        /// </summary>
        private int MusicOffset = 90;

        // Use this for initialization
        private void Awake()
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            if (GlobalDataPackage.PresentStageData == null)
            {
                GlobalDataPackage.PresentStageData = new StageDataPackage();
                GlobalDataPackage.PresentStageData.Init();
            }
            StageData = GlobalDataPackage.PresentStageData;
            StageName = "St0";
            StageData.CurrentStageName = StageName;
            StageData.Difficulty = DifficultLevel.Extra;
            StageData.GameUnPause();
            Application.targetFrameRate = 600;
            ObjectManager.Instance.GenerateCathe();
            StageData.AI = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<AutoPlane>();
            GlobalDataPackage.CtrlMode = AICtrlMode.PressCMelretorCtrl;
            // The barrage cache is global and loaded only once; each entry is then wrapped into
            // this stage's CS_Cathe under the same key.
            if (GlobalDataPackage.BarrageCathe.Count == 0)
            {
                GlobalDataPackage.LoadBarrageCathe("UserBarrage/St0/");
            }
            foreach (string key in GlobalDataPackage.BarrageCathe.Keys)
            {
                StageData.CS_Cathe.Add(key, new CS_Data(GlobalDataPackage.BarrageCathe[key], key));
            }
            StageData.MyPlane = GameObject.FindGameObjectWithTag("MyPlane").GetComponent<Planes.MyPlane.BaseMyPlane>();
            StageData.MyPlane.ParaInit();
            StageData.MyPlane.MyStart();
            GlobalDataPackage.PData = Data.PlayerData_Touhou.LoadORCreate();
            StageData.C_History = GlobalDataPackage.PData.C_History.Find(StageData.FindClear);
            StageData.S_History = GlobalDataPackage.PData.S_History.FindAll(StageData.FindScore);
            StageData.ST_History = GlobalDataPackage.PData.St_History.Find(StageData.FindStageHistory);
            // Play counts rise only for live play, not when a replay is being watched.
            if (!StageData.OnReplay)
            {
                StageData.C_History.StartTimes++;
                StageData.ST_History.StartTimes++;
            }
            // Takes the first score history entry as the high score, so S_History must hold at
            // least one entry.
            StageData.MyPlane.HiScore = StageData.S_History[0].Score;
            testStartTime = GlobalDataPackage.TestStartTime;
            if (!StageData.OnReplay)
            {
                if (GlobalDataPackage.Rep == null)
                {
                    GlobalDataPackage.Rep = new Replay();
                    GlobalDataPackage.Rep.CreatRpy();
                }
                StageData.SetReplayInfo(StageName);
            }
        }

        protected override void Drama()
        {
            // Tick marks for the road A start, the mid boss spawn and the final boss appearance.
            int[] _Time_ =
            {
                91,
                5300,
                11960
            };
            if (StageData.TimeMain == 1)
            {
                StageData.MyPlane.Power = 100;
            }
            if (StageData.TimeMain == _Time_[0])
            {
                // For a test start, the clock jumps ahead and the animation seeks to match; for
                // example, 600 gives 600 / 60 / 1.6667 ≈ 6.0 s. Later checks in this call see the
                // new TimeMain, so a start past 5300 skips road A.
                if (testStartTime > StageData.TimeMain)
                {
                    StageData.TimeMain = testStartTime;
                    Anim.PlayInFixedTime(string.Empty, 0, (float)testStartTime / 60f / 1.6667f);
                }
                if (StageData.TimeMain < _Time_[1])
                {
                    StageData.LoadFolderBrg("UserBarrage/St0/A/", _Time_[0]);
                }
            }
            if (StageData.TimeMain == MusicOffset)
            {
                BGMPlayer.Instance.ChangeBGMPrefabs("Stage00");
                UnityEngine.Object
                    .Instantiate(ObjectManager.Instance.MusicName)
                    .GetComponent<SpriteRenderer>()
                    .sprite =
                    SpriteManager.Instance.GetSprite("BGM_Name_1");
            }
            if (StageData.TimeMain == 1404)
            {
                StageTitle.SetActive(true);
            }
            if (_Time_[1] == StageData.TimeMain)
            {
                StageData.RemoveBullets();
                BaseBoss baseBoss = Instantiate(MidBoss);
                baseBoss.MyStart();
            }
            else if (StageData.TimeMain > _Time_[1] && RoadState == RoadFlag.A && StageData.Boss == null)
            {
                // Once the mid boss is gone after tick 5300, the stage switches to road B a single
                // time and loads its barrages with the same base tick 91.
                RoadState = RoadFlag.B;
                StageData.LoadFolderBrg("UserBarrage/St0/B/", _Time_[0]);
            }
            if (_Time_[2] == StageData.TimeMain)
            {
                ObjectManager.Instance.GenerateBossAppear(new Vector3(0, -96));
            }
            // At tick 12110 (11960 + 150), the background destroyer turns on, bullets are cleared,
            // the final boss spawns and the story starts.
            if (_Time_[2] + 150 == StageData.TimeMain)
            {
                BackgroundDestroyer.SetActive(true);
                StageData.RemoveBullets();
                BaseBoss baseBoss = Instantiate(FinalBoss);
                baseBoss.MyStart();
                ObjectManager.Instance.Generate_Story(Story1, "TouhouStory0.sry");
            }
            if (StageData.OnReplay)
            {
                // The Skip button or a minus-key release re-syncs the music. For example, at tick
                // 690 the value passed is (690 - 90) * 44100 / 60 = 441000.
                if (Input.GetButtonUp("Skip") || (!GlobalDataPackage.KClass.Key_minus && lastMinus))
                {
                    BGMPlayer.Instance.ReLocate((StageData.TimeMain - MusicOffset) * 44100 / 60);
                }
                lastMinus = GlobalDataPackage.KClass.Key_minus;
            }
        }
    }
}
