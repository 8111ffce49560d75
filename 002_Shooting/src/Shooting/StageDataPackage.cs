using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Shooting.Data;
using Shooting.Planes.CS;
using Shooting.Planes.MyPlane;

namespace Shooting
{
    /// <summary>
    /// The state of one run: the stage clock, the player, the boss, the lists of live objects, the
    /// shared random generator, the replay header and the records of this plane and rank.
    /// UpdateData advances it by one tick.
    /// </summary>
    public class StageDataPackage
    {
        /// <summary>
        /// Stage clock: ticks since the scene started.
        /// </summary>
        public int TimeMain;
        /// <summary>
        /// Ticks of the whole run.
        /// </summary>
        public int TimeTotal;
        /// <summary>
        /// Ticks counted for the slow rate, against RealTimeTotal.
        /// </summary>
        public int TimeCount;
        /// <summary>
        /// Stopwatch ticks spent playing, scaled by the time scale, pauses left out.
        /// </summary>
        public long RealTimeTotal;
        private long LastStamp;
        public int TimeOffset;
        public int StageStateFlag;
        /// <summary>
        /// Ticks of slow motion left; the stage halves the time scale while it is above 0.
        /// </summary>
        public int SlowMode;

        public DifficultLevel Difficulty = DifficultLevel.Normal;
        public string CurrentStageName;
        public Language StageLang;
        public bool OnReplay;
        public bool OnPractice;
        public int ContinueTimes;

        public BaseMyPlane MyPlane;
        public BaseBoss Boss;
        public BaseStory Story;
        public AutoPlane AI;
        /// <summary>
        /// Folder of the story files, joined to the file name. Empty: the working directory,
        /// where StoryStage03 also reads its story without it.
        /// </summary>
        public string StoryPath = string.Empty;
        /// <summary>
        /// Upper limit of the interface's opacity (0-255).
        /// </summary>
        public int InterfaceTrans = 255;
        /// <summary>
        /// The play field in game units: x from -192 to 192, y from -240 (top) to 240.
        /// </summary>
        public Rect BoundRect = new Rect(-192, -240, 384, 480);
        public MyRandom Ran;

        public bool OnVibrate;
        private int VibrateTime;
        private bool BGMPaused;

        public ReplayInfo RepInfo;
        public Dictionary<string, CS_Data> CS_Cathe;

        public ClearHistory C_History;
        public List<ScoreHistory> S_History;
        public StageHistory ST_History;

        public List<BaseBullet_Touhou> BulletList;
        public List<BaseEnemyPlane> EnemyPlaneList;
        public List<BaseMyBullet> MyBulletList;
        public List<BaseSpell> SpellList;
        public List<BaseItem> ItemList;
        public List<BaseEffect> EffectList;

        public float SlowRateFloat
        {
            get
            {
                float RealTicks = 60f * RealTimeTotal / Stopwatch.Frequency;
                if (RealTicks <= TimeCount)
                {
                    return 0;
                }
                return 100 * (RealTicks - TimeCount) / RealTicks;
            }
        }

        public string SlowRate
        {
            get { return SlowRateFloat.ToString("0.00"); }
        }

        public void Init()
        {
            TimeMain = 0;
            TimeTotal = 0;
            TimeCount = 0;
            RealTimeTotal = 0;
            LastStamp = Stopwatch.GetTimestamp();
            SlowMode = 0;
            StageLang = GlobalDataPackage.SettingData.Lang;
            // A replay loaded before this runs gives its seed, so playback draws the same numbers.
            Ran = new MyRandom(GlobalDataPackage.Rep != null ? GlobalDataPackage.Rep.Seed : Environment.TickCount);
            RepInfo = new ReplayInfo();
            CS_Cathe = new Dictionary<string, CS_Data>();
            BulletList = new List<BaseBullet_Touhou>();
            EnemyPlaneList = new List<BaseEnemyPlane>();
            MyBulletList = new List<BaseMyBullet>();
            SpellList = new List<BaseSpell>();
            ItemList = new List<BaseItem>();
            EffectList = new List<BaseEffect>();
        }

        /// <summary>
        /// One tick of play: the clock, the keys (fed from the replay in playback, else given to
        /// the AI when it has control and recorded), then every live object.
        /// </summary>
        public void UpdateData()
        {
            AdvanceTime();
            UpdateKeys(true);

            if (MyPlane != null)
            {
                MyPlane.MyUpdate();
            }
            if (Boss != null)
            {
                Boss.MyUpdate();
            }
            if (Story != null)
            {
                Story.MyUpdate();
            }
            UpdateList(EnemyPlaneList);
            UpdateList(BulletList);
            UpdateList(MyBulletList);
            UpdateList(SpellList);
            UpdateList(ItemList);
            UpdateList(EffectList);
        }

        /// <summary>
        /// One tick of a story scene: the clock, the keys, the story and the effects.
        /// </summary>
        public void UpdateStory()
        {
            AdvanceTime();
            UpdateKeys(false);

            if (Story != null)
            {
                Story.MyUpdate();
            }
            UpdateList(EffectList);
        }

        private void AdvanceTime()
        {
            TimeMain++;
            // Every scene's first tick draws from the replay's seed, live or played back.
            if (TimeMain == 1 && GlobalDataPackage.Rep != null)
            {
                Ran = new MyRandom(GlobalDataPackage.Rep.Seed);
            }
            TimeTotal++;
            TimeCount++;
            // Live ticks add to the playing time of this plane and rank (Player Data).
            if (!OnReplay && C_History != null)
            {
                C_History.PlayingTime++;
            }
            long now = Stopwatch.GetTimestamp();
            RealTimeTotal += (long)((now - LastStamp) * UnityEngine.Time.timeScale);
            LastStamp = now;

            if (OnVibrate && --VibrateTime <= 0)
            {
                OnVibrate = false;
            }
        }

        private void UpdateKeys(bool AIAllowed)
        {
            if (OnReplay)
            {
                if (GlobalDataPackage.Rep != null)
                {
                    GlobalDataPackage.Rep.ReadKey(ref GlobalDataPackage.KClass);
                }
                return;
            }
            if (AIAllowed && AI != null && MyPlane != null)
            {
                bool AIControl = GlobalDataPackage.CtrlMode == AICtrlMode.PressCMelretorCtrl ? GlobalDataPackage.KClass.Key_C : !GlobalDataPackage.KClass.Key_C;
                if (AIControl)
                {
                    AI.Ctrl(ref GlobalDataPackage.KClass);
                }
            }
            if (GlobalDataPackage.Rep != null)
            {
                GlobalDataPackage.Rep.WriteKey(GlobalDataPackage.KClass);
            }
        }

        /// <summary>
        /// Updates the objects in creation order and drops those disposed or destroyed. An object
        /// that removes itself leaves the next one at its index, which is then not skipped.
        /// </summary>
        private static void UpdateList<T>(List<T> List) where T : BaseObject
        {
            int i = 0;
            while (i < List.Count)
            {
                T obj = List[i];
                if ((BaseObject)obj == null || obj.Disposed)
                {
                    List.RemoveAt(i);
                    continue;
                }
                obj.MyUpdate(i);
                if (i < List.Count && List[i] == obj)
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Pauses the play (OnPause, time scale 0), and the music when PauseBGM is set.
        /// </summary>
        public void GamePause(bool PauseBGM)
        {
            GlobalDataPackage.OnPause = true;
            UnityEngine.Time.timeScale = 0;
            if (PauseBGM)
            {
                BGMPlayer.Instance.Pause();
                BGMPaused = true;
            }
        }

        public void GameUnPause()
        {
            GlobalDataPackage.OnPause = false;
            UnityEngine.Time.timeScale = 1;
            if (BGMPaused)
            {
                BGMPlayer.Instance.UnPause();
                BGMPaused = false;
            }
            TimeSycn();
        }

        /// <summary>
        /// Restarts the real-time measure from now, so a pause does not count as slowdown.
        /// </summary>
        public void TimeSycn()
        {
            LastStamp = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Shakes the screen for Time ticks.
        /// </summary>
        public void VibrateStart(int Time)
        {
            OnVibrate = true;
            VibrateTime = Time;
        }

        public void VibrateStop()
        {
            OnVibrate = false;
            VibrateTime = 0;
        }

        /// <summary>
        /// Starts the replay header of a run from StageName: version, language, plane, rank and
        /// the plane's state now, with the replay's position.
        /// </summary>
        public void SetReplayInfo(string StageName)
        {
            RepInfo = new ReplayInfo();
            RepInfo.RepVersion = Information.RepVersion;
            RepInfo.Lang = StageLang;
            RepInfo.Rank = Difficulty;
            RepInfo.StartStage = StageName;
            RepInfo.LastStage = StageName;
            if (MyPlane != null)
            {
                RepInfo.MyPlaneName = MyPlane.Name;
                RepInfo.WeaponType = MyPlane.WeaponType;
                MyPlaneInfo info = new MyPlaneInfo();
                info.Spell = MyPlane.Spell;
                info.Life = MyPlane.Life;
                info.Power = MyPlane.Power;
                info.Score = MyPlane.Score;
                info.Graze = MyPlane.Graze;
                info.PosX = MyPlane.GamePosition.x;
                info.PosY = MyPlane.GamePosition.y;
                info.NextBluePoint = MyPlane.NextBluePoint;
                info.NextGreenPoint = MyPlane.NextGreenPoint;
                info.BluePoint = MyPlane.BluePoint;
                info.GreenPoint = MyPlane.GreenPoint;
                info.RepAITime = MyPlane.RepAITime;
                info.DataPosition = GlobalDataPackage.Rep != null ? GlobalDataPackage.Rep.DataPosition : 0;
                RepInfo.MyPlaneData.Add(info);
            }
        }

        /// <summary>
        /// The pattern of Path from CS_Cathe, loaded and kept there if missing. Paths match with
        /// either separator.
        /// </summary>
        public CS_Data LoadCS(string Path)
        {
            CS_Data data;
            if (CS_Cathe.TryGetValue(Path, out data))
            {
                return data;
            }
            string key = NormalPath(Path);
            foreach (KeyValuePair<string, CS_Data> pair in CS_Cathe)
            {
                if (NormalPath(pair.Key) == key)
                {
                    return pair.Value;
                }
            }
            data = new CS_Data(Path);
            CS_Cathe.Add(Path, data);
            return data;
        }

        private static string NormalPath(string Path)
        {
            return Path.Replace('\\', '/');
        }

        /// <summary>
        /// Starts every *.brg of Folder as a stage wave, each on a clock that counts from the
        /// stage tick StartTime.
        /// </summary>
        public void LoadFolderBrg(string Folder, int StartTime)
        {
            string[] files = Directory.GetFiles(Folder, "*.brg");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                CSEmitterController controller = ObjectManager.Instance.Generate_CSController(LoadCS(file), false, true);
                controller.Time = TimeMain - StartTime;
            }
        }

        /// <summary>
        /// Starts every *.mbg of Folder on the stage clock; OnRoad as for Generate_CSController.
        /// </summary>
        public void LoadStageMBG(string Folder, bool OnRoad)
        {
            string[] files = Directory.GetFiles(Folder, "*.mbg");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                CSEmitterController controller = ObjectManager.Instance.Generate_CSController(new CS_Data(file), false, OnRoad);
                controller.Time = TimeMain;
            }
        }

        /// <summary>
        /// Clears every bullet with its end effect.
        /// </summary>
        public void RemoveBullets()
        {
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                if (i < BulletList.Count)
                {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].Dispose(i);
                }
            }
        }

        public bool FindClear(ClearHistory History)
        {
            return History.MyPlaneFullName == MyPlane.FullName && History.Rank == Difficulty;
        }

        public bool FindScore(ScoreHistory History)
        {
            return History.MyPlaneFullName == MyPlane.FullName && History.Rank == Difficulty;
        }

        public bool FindStageHistory(StageHistory History)
        {
            return History.MyPlaneFullName == MyPlane.FullName && History.Rank == Difficulty && History.StageName == CurrentStageName;
        }
    }
}
