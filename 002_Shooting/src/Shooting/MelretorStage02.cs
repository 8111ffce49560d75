/*
 * Scripts stage "1-2" the same way as MelretorStage01. Awake reuses or creates the shared data,
 * sets Normal difficulty, unpauses, calls ObjectManager.GenerateCathe, adds an AutoPlane as
 * StageData.AI and sets the control mode. Unlike stage 1-1, it does not start the player plane.
 * Drama, called each unpaused tick by the inherited Stage.FixedUpdate, fires events on exact
 * TimeMain values: music "BGM/2" at 3, an emitter from "UserBarrage/1-1/01.brg" at 100 and story
 * "Story1-1.sry" at 300. Once StageStateFlag is 1, it adds the clear bonus and then the hand-off
 * to "Story03".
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
    public class MelretorStage02 : Stage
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
            StageName = "1-2";
            StageData.CurrentStageName = StageName;
            StageData.Difficulty = DifficultLevel.Normal;
            StageData.GameUnPause();
            Application.targetFrameRate = 600;

            ObjectManager.Instance.GenerateCathe();
            StageData.AI = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<AutoPlane>();
            GlobalDataPackage.CtrlMode = AICtrlMode.PressCPlayerCtrl;
        }


        protected override void Drama()
        {
            int[] t = { 100, 300, 10000 };

            //test!
            if (StageData.TimeMain == 2)
                if (testStartTime > StageData.TimeMain)
                    StageData.TimeMain = testStartTime;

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
                BGMPlayer.Instance.ChangeBGM("BGM/2", 0, 0, 0, 0);

            // The ending runs off TimeOffset: a 100000 bonus at TimeOffset + 1750 ticks, then
            // level data, EndStage and a fade-out at TimeOffset + 1950.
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
