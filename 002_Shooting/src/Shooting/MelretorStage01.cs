/*
 * Scripts stage "1-1" on the shared stage data. Awake reuses or creates that data, sets Normal
 * difficulty, unpauses, calls ObjectManager.GenerateCathe, adds an AutoPlane as StageData.AI,
 * starts the player plane and sets the control mode. The inherited Stage.FixedUpdate then calls
 * Drama on each unpaused tick. Drama fires events when StageData.TimeMain equals exact values:
 * music at 3, a barrage emitter at 100 and a story at 300. Once StageStateFlag is 1, it adds a
 * clear bonus and then a hand-off to "Story03".
 */
using Shooting.Planes;
using Shooting.Planes.CS;
using Shooting.Planes.Effect;
using Shooting.Planes.Story;
using System.Xml.Serialization;
using Shooting.Data;
using UnityEngine;

namespace Shooting
{
    public class MelretorStage01 : Stage
    {
        // Use this for initialization
        private void Awake()
        {
            if (GlobalDataPackage.PresentStageData == null)
            {
                GlobalDataPackage.PresentStageData = new StageDataPackage();
                GlobalDataPackage.PresentStageData.Init();
            }

            StageData = GlobalDataPackage.PresentStageData;
            StageName = "1-1";
            StageData.CurrentStageName = StageName;
            StageData.Difficulty = DifficultLevel.Normal;
            StageData.GameUnPause();
            Application.targetFrameRate = 600;

            ObjectManager.Instance.GenerateCathe();
            StageData.AI = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<AutoPlane>();
            // Dereferences StageData.MyPlane, so the shared data must already hold a plane when
            // this scene wakes.
            StageData.MyPlane.MyStart();
            GlobalDataPackage.CtrlMode = AICtrlMode.PressCPlayerCtrl;
        }


        protected override void Drama()
        {
            int[] t = { 100, 300, 10000 };

            //test!
            if (StageData.TimeMain == 2)
                if (testStartTime > StageData.TimeMain)
                    StageData.TimeMain = testStartTime;

            // Each event matches one exact tick, so it fires once; a clock jump past that tick
            // skips it.
            if (StageData.TimeMain == t[0])
            {
                var path = "UserBarrage/1-1/01.brg";
                var cs = new CS_Data(path);
                var emitter = ObjectManager.Instance.Generate_CSController(cs, false, true);
            }

            if (StageData.TimeMain == t[1])
            {
                var story = ObjectManager.Instance.Generate_Story("Story1-1.sry");
                story.gameObject.AddComponent<StoryActionMelretor1_1>();
            }

            if (StageData.TimeMain == 3)
                BGMPlayer.Instance.ChangeBGM("BGM/一般飞机一面道中", 0, 0, 0, 0);

            // The ending is timed from TimeOffset. The bonus appears at TimeOffset + 1750 ticks
            // (29*60+10) and the end at TimeOffset + 1950 (32*60+30), 200 ticks later.
            if (StageData.StageStateFlag == 1)
            {
                if (StageData.TimeMain == StageData.TimeOffset + 29 * 60 + 10)
                {
                    var cb = Instantiate(ObjectManager.Instance.StageClearBonus).GetComponent<ClearBonus_Melretor>();
                    cb.Bonus = 100000;
                    cb.MyStart();
                }
                else if (StageData.TimeMain == StageData.TimeOffset + 32 * 60 + 30)
                {
                    var data = MelretorData.Instance;
                    // Level data is updated before the EndStage object is set up.
                    data.UpdateLvData();

                    var end = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<EndStage>();
                    end.NextState = "Story03";
                    end.NextInit = false;
                    end.MyStart();
                    ObjectManager.Instance.GenerateFadeOut(150, 37);
                }
            }
        }
    }
}
