/*
 * Keeps the player profile and per-stage records, saved whole to Save.dat with a binary formatter.
 * The constructor fills a fixed list of stage entries. Loading bypasses it, since the formatter
 * restores fields without running constructors, so a loaded file keeps whatever list it held.
 * LoadORCreate falls back to a new, immediately saved profile when the file is missing or cannot
 * be read.
 */
using Shooting;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
namespace Shooting.Data
{
    [System.Serializable]
    public class PlayerData_Melretor
    {
        public string PlayerName;
        public string PlayerTitle;

        public int StartTimes;
        public long PlayTime;

        public List<StageHistoryMelretor> ChapterHistoryList = new List<StageHistoryMelretor>();
        [System.NonSerialized]
        public static readonly string FileName = "Save.dat";

        /// <summary>
        /// Only the profile, the history entries and their list and array forms may be read;
        /// anything else throws and sends LoadORCreate to fresh data.
        /// </summary>
        private sealed class PlayerDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
                if (type == typeof(PlayerData_Melretor) || type == typeof(StageHistoryMelretor)
                    || type == typeof(List<StageHistoryMelretor>) || type == typeof(StageHistoryMelretor[]))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in save file: " + typeName);
            }
        }

        public PlayerData_Melretor()
        {
            CreatNewData();
        }

        /// <summary>
        /// Builds 20 entries named by chapter and index: 1-0 to 1-6, 2-0 to 2-9 and 3-0 to 3-2, all
        /// with default flags and scores.
        /// </summary>
        private void CreatNewData()
        {
            PlayerName = string.Empty;
            PlayerTitle = string.Empty;

            ChapterHistoryList.Clear();
            for (int j = 0; j < 7; j += 1)
            {
                var SH = new StageHistoryMelretor();
                SH.StageName = "1-" + j.ToString();
                ChapterHistoryList.Add(SH);
            }
            for (int j = 0; j < 10; j += 1)
            {
                var SH = new StageHistoryMelretor();
                SH.StageName = "2-" + j.ToString();
                ChapterHistoryList.Add(SH);
            }
            for (int j = 0; j < 3; j += 1)
            {
                var SH = new StageHistoryMelretor();
                SH.StageName = "3-" + j.ToString();
                ChapterHistoryList.Add(SH);
            }


        }

        /// <summary>
        /// FileMode.Create truncates an existing file before the whole object graph is written.
        /// </summary>
        public void Save()
        {
            FileStream fs = new FileStream(FileName, FileMode.Create);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, this);
            fs.Close();
        }

        public static PlayerData_Melretor LoadORCreate()
        {
            if (File.Exists(FileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new PlayerDataBinder();
                        return (PlayerData_Melretor)bf.Deserialize(fs);
                    }
                }
                catch
                {
                    // Every failure, a rejected type included, is only reported here; the code
                    // below then overwrites the file with a new profile, discarding the old
                    // contents.
                    MessageBox.Show("fail to load Score.dat");
                }

            }
            PlayerData_Melretor NewData = new PlayerData_Melretor();
            NewData.Save();
            return NewData;
        }

    }
}
