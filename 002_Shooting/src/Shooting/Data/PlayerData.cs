/*
 * Builds, saves and loads one player's score record as a binary-serialized object in Score.dat, a
 * path relative to the working directory. The constructor fills four history tables with default
 * rows for difficulty indexes 0–4 and plane indexes 0–5. LoadORCreate deserializes the file
 * through the whitelist binder nested in PlayerData_Touhou. If the file is missing or unreadable,
 * it saves and returns a fresh default object. CheckStageEnable reads the stage table through
 * StageHistoryFinder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Shooting.Data
{
    [Serializable]
	public class PlayerData
	{
		public string PlayerName;

        [NonSerialized]
        public static readonly string FileName = "Score.dat";

        public List<ScoreHistory> S_History;
        public List<ClearHistory> C_History;
        public List<SpellCardHistory> SC_History;
        public List<StageHistory> St_History;

        /// <summary>
        /// Field initializers run before the constructor body, so these arrays are ready when
        /// CreatNewData reads them. Their lengths set how many spell-card and stage rows each plane
        /// and difficulty gets.
        /// </summary>
        protected string[] SCNameEN = new string[1] { string.Empty };
        protected string[] SCNameHL = new string[1] { string.Empty };
        protected string[] StageName = new string[15] { "St0", "St1", "St2", "St3", "St4", "St5", "St6", "Bs1", "Bs2", "Bs3", "Bs4", "Bs5", "Bs6", "Stage_test", "Training" };
        public int GoldItem;
        public int AITime;

        public PlayerData()
        {
            CreatNewData();
        }

        private void CreatNewData()
        {
            PlayerName = string.Empty;
            // 5 difficulties × 10 places × 6 planes gives 300 rows. Place n scores (10 − n) ×
            // 100000, so place 0 gets 1,000,000 and place 9 gets 100,000.
            S_History = new List<ScoreHistory>();
            for (int i_level = 0; i_level < 5; i_level++)
            {
                for (int n = 0; n < 10; n++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        S_History.Add(new ScoreHistory
                        {
                            MyPlaneFullName = ((MyPlaneFullName)j).ToString(),
                            Rank = (DifficultLevel)i_level,
                            Score = (10 - n) * 100000
                        });
                    }
                }
            }
            // One clear row per difficulty and plane, 30 in all, each starting at practice level
            // 1.
            C_History = new List<ClearHistory>();
            for (int i_level = 0; i_level < 5; i_level++)
            {
                for (int j = 0; j < 6; j++)
                {
                    C_History.Add(new ClearHistory
                    {
                        MyPlaneFullName = ((MyPlaneFullName)j).ToString(),
                        Rank = (DifficultLevel)i_level,
                        PracticeLevel = 1
                    });
                }
            }
            // Difficulties 0–1 take names from SCNameEN and 2–4 from SCNameHL. Index restarts at 1
            // for each plane and runs across its difficulties. With one name in each array, every
            // plane gets indexes 1 to 5.
            SC_History = new List<SpellCardHistory>();
            for (int j = 0; j < 6; j++)
            {
                int index = 1;
                for (int i_level = 0; i_level < 5; i_level++)
                {
                    if (i_level < 2)
                    {
                        for (int n = 0; n < SCNameEN.Length; n++)
                        {
                            SC_History.Add(new SpellCardHistory
                            {
                                MyPlaneFullName = ((MyPlaneFullName)j).ToString(),
                                Rank = (DifficultLevel)i_level,
                                Name = SCNameEN[n],
                                Index = index++
                            });
                        }
                    }
                    else
                    {
                        for (int n = 0; n < SCNameHL.Length; n++)
                        {
                            SC_History.Add(new SpellCardHistory
                            {
                                MyPlaneFullName = ((MyPlaneFullName)j).ToString(),
                                Rank = (DifficultLevel)i_level,
                                Name = SCNameHL[n],
                                Index = index++
                            });
                        }
                    }
                }
            }
            // 6 planes × 5 difficulties × 15 stage names gives 450 rows, with statistics at
            // StageHistory's defaults.
            St_History = new List<StageHistory>();
            for (int j = 0; j < 6; j++)
            {
                for (int i_level = 0; i_level < 5; i_level++)
                {
                    for (int n = 0; n < StageName.Length; n++)
                    {
                        St_History.Add(new StageHistory
                        {
                            MyPlaneFullName = ((MyPlaneFullName)j).ToString(),
                            Rank = (DifficultLevel)i_level,
                            StageName = StageName[n]
                        });
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing Score.dat, so each save overwrites the previous
        /// file entirely.
        /// </summary>
        public void Save()
        {
            FileStream fileStream = new FileStream(FileName, FileMode.Create);
            new BinaryFormatter().Serialize(fileStream, this);
            fileStream.Close();
        }

        /// <summary>
        /// An exception while opening, binding, deserializing or casting is caught and shown in a
        /// message box. Control then falls through to build defaults and save them over the file.
        /// </summary>
        public static PlayerData LoadORCreate()
        {
            if (File.Exists(FileName))
            {
                try
                {
                    using (FileStream fileStream = new FileStream(FileName, FileMode.Open))
                    {
                        fileStream.Seek(0L, SeekOrigin.Begin);
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        binaryFormatter.Binder = new PlayerData_Touhou.ScoreBinder();
                        return (PlayerData)binaryFormatter.Deserialize(fileStream);
                    }
                }
                catch
                {
                    MessageBox.Show("fail to load Score.dat");
                }
            }
            PlayerData playerData = new PlayerData();
            playerData.Save();
            return playerData;
        }

        /// <summary>
        /// "B-1" opens only when this plane and difficulty's "A-7" row has a positive high score.
        /// "A-1" and every other stage name are always open.
        /// </summary>
        public bool CheckStageEnable(string Stage, string MyPlaneFullName, DifficultLevel Difficulty)
        {
            switch (Stage)
            {
                case "A-1":
                    return true;
                case "B-1":
                    if (StageHistoryFinder.FindStHistory(St_History, "A-7", MyPlaneFullName, Difficulty).HiScore > 0)
                    {
                        return true;
                    }
                    return false;
                default:
                    return true;
            }
        }
    }
}
