/*
 * Uses the same Score.dat binary record pattern as PlayerData, sized by three planes (Reimu,
 * Marisa, Melretor) and the single difficulty Extra. The constructor sets the spell-card name
 * arrays, then builds four default tables from MyPlaneTypes, Difficults, SCNameHL and StageNames.
 * LoadORCreate first rebuilds a static map from spell-card ids to display names. It then
 * deserializes through the nested ScoreBinder whitelist, which PlayerData also uses, and on any
 * failure saves and returns a fresh default object.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace Shooting.Data
{
    [Serializable]
	public class PlayerData_Touhou
	{
		public string PlayerName;

        [NonSerialized]
        public static readonly string FileName = "Score.dat";
        /// <summary>
        /// Not part of the saved object. LoadORCreate replaces it with a new dictionary on every
        /// call, so repeated calls never add duplicate keys.
        /// </summary>
        [NonSerialized]
        public static Dictionary<string, string> SCNameMapCN = new Dictionary<string, string>();

        public List<ScoreHistory> S_History;
        public List<ClearHistory> C_History;
        public List<SpellCardHistory> SC_History;
        public List<StageHistory> St_History;

        /// <summary>
        /// Auto-property backing fields are serialized with the object, and BinaryFormatter does
        /// not run the constructor. A loaded object therefore keeps the arrays stored in its file.
        /// </summary>
        public string[] SCNameEN { get; private set; }
        public string[] SCNameHL { get; private set; }
        /// <summary>
        /// These three arrays set every table's size; adding one entry multiplies the rows built
        /// for it.
        /// </summary>
        protected string[] StageNames = new string[1] { "St0" };
        protected MyPlaneFullName[] MyPlaneTypes = new MyPlaneFullName[3] { MyPlaneFullName.Reimu, MyPlaneFullName.Marisa, MyPlaneFullName.Melretor };
        protected DifficultLevel[] Difficults = new DifficultLevel[1] { DifficultLevel.Extra };
        public int AITime;

        public PlayerData_Touhou()
        {
            // Both arrays must be set before CreatNewData, which reads SCNameHL to build the
            // spell-card rows.
            SCNameEN = new string[1] { string.Empty };
            SCNameHL = new string[10] { "SC01", "SC02", "SC03", "SC04", "SC05", "SC06", "SC07", "SC08", "SC09", "SC10" };
            CreatNewData();
        }

        private void CreatNewData()
        {
            PlayerName = string.Empty;
            S_History = new List<ScoreHistory>();
            // Extra × 10 places × 3 planes gives 30 rows, scored 1,000,000 down to 100,000.
            for (int i_level = 0; i_level < Difficults.Length; i_level++)
            {
                for (int n = 0; n < 10; n++)
                {
                    for (int j = 0; j < MyPlaneTypes.Length; j++)
                    {
                        S_History.Add(new ScoreHistory
                        {
                            MyPlaneFullName = MyPlaneTypes[j].ToString(),
                            Rank = Difficults[i_level],
                            Score = (10 - n) * 100000
                        });
                    }
                }
            }
            C_History = new List<ClearHistory>();
            for (int i_level = 0; i_level < Difficults.Length; i_level++)
            {
                for (int j = 0; j < MyPlaneTypes.Length; j++)
                {
                    C_History.Add(new ClearHistory
                    {
                        MyPlaneFullName = MyPlaneTypes[j].ToString(),
                        Rank = Difficults[i_level],
                        PracticeLevel = 1
                    });
                }
            }
            SC_History = new List<SpellCardHistory>();
            // Index restarts at 1 per plane, so each plane gets SC01…SC10 as indexes 1…10, 30 rows
            // in all. SCNameEN is not read here.
            for (int j = 0; j < MyPlaneTypes.Length; j++)
            {
                int index = 1;
                for (int i_level = 0; i_level < Difficults.Length; i_level++)
                {
                    for (int n = 0; n < SCNameHL.Length; n++)
                    {
                        SC_History.Add(new SpellCardHistory
                        {
                            MyPlaneFullName = MyPlaneTypes[j].ToString(),
                            Rank = Difficults[i_level],
                            Name = SCNameHL[n],
                            Index = index++
                        });
                    }
                }
            }
            St_History = new List<StageHistory>();
            // 3 planes × 1 difficulty × 1 stage gives 3 rows, all named "St0".
            for (int j = 0; j < MyPlaneTypes.Length; j++)
            {
                for (int i_level = 0; i_level < Difficults.Length; i_level++)
                {
                    for (int n = 0; n < StageNames.Length; n++)
                    {
                        St_History.Add(new StageHistory
                        {
                            MyPlaneFullName = MyPlaneTypes[j].ToString(),
                            Rank = Difficults[i_level],
                            StageName = StageNames[n]
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only the types Save writes to Score.dat (here and in PlayerData) may be deserialized; any
        /// other type throws, as a damaged file does.
        /// </summary>
        internal sealed class ScoreBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve. Null matches no
                // whitelisted type, so it also reaches the throw.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // The whitelist covers both root record types, the four history lists, their row
                // types and the two enums stored in rows.
                if (type == typeof(PlayerData_Touhou) || type == typeof(PlayerData) || type == typeof(List<ScoreHistory>) || type == typeof(List<ClearHistory>)
                    || type == typeof(List<SpellCardHistory>) || type == typeof(List<StageHistory>) || type == typeof(ScoreHistory)
                    || type == typeof(ClearHistory) || type == typeof(SpellCardHistory) || type == typeof(StageHistory)
                    || type == typeof(DifficultLevel) || type == typeof(MyPlaneFullName))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in save file: " + typeName);
            }
        }

        /// <summary>
        /// Writes the same Score.dat that PlayerData writes, replacing its contents.
        /// </summary>
        public void Save()
        {
            FileStream fileStream = new FileStream(FileName, FileMode.Create);
            new BinaryFormatter().Serialize(fileStream, this);
            fileStream.Close();
        }

        public static PlayerData_Touhou LoadORCreate()
        {
            // The map is rebuilt before the file is touched, so it is ready whether the record is
            // loaded or created. Its keys match the SCNameHL ids SC01–SC10.
            SCNameMapCN = new Dictionary<string, string>();
            SCNameMapCN.Add("SC01", "镜符「全局反弹」");
            SCNameMapCN.Add("SC02", "三味线「猫的演奏」");
            SCNameMapCN.Add("SC03", "跳符「吃喵·碰喵·杠喵」");
            SCNameMapCN.Add("SC04", "猫符「节奏型猫步」");
            SCNameMapCN.Add("SC05", "声明「我才不是狐狸」");
            SCNameMapCN.Add("SC06", "射击「FPS玩家」");
            SCNameMapCN.Add("SC07", "回忆「小奈的怨念」");
            SCNameMapCN.Add("SC08", "律符「烟叶」");
            SCNameMapCN.Add("SC09", "「到猫咪们的王国去」");
            SCNameMapCN.Add("SC10", "诅咒「成为魔法少女猫吧！」");
            if (File.Exists(FileName))
            {
                try
                {
                    using (FileStream fileStream = new FileStream(FileName, FileMode.Open))
                    {
                        fileStream.Seek(0L, SeekOrigin.Begin);
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        binaryFormatter.Binder = new ScoreBinder();
                        return (PlayerData_Touhou)binaryFormatter.Deserialize(fileStream);
                    }
                }
                catch
                {
                    // After the message, control falls through and replaces the file with a
                    // default record.
                    MessageBox.Show("fail to load Score.dat");
                }
            }
            PlayerData_Touhou playerData_Touhou = new PlayerData_Touhou();
            playerData_Touhou.Save();
            return playerData_Touhou;
        }

        /// <summary>
        /// "B-1" needs a positive high score on this plane and difficulty's "A-7" row; every other
        /// stage is open.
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
