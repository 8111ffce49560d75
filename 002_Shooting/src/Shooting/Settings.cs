/*
 * Holds the user settings and keeps them in Settings.dat as a fixed binary record: an int
 * language, three int values and a bool, in that order. LoadORCreate reads that record back. If
 * the file is missing, unreadable or the wrong length, it shows a message box and writes out a
 * fresh file of defaults. Save and LoadORCreate must keep the same field order, because the file
 * has no field names or header.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace Shooting
{
    [System.Serializable]
    public class Settings
    {
        [NonSerialized]
        public static readonly string FileName = "Settings.dat";
        public Language Lang;
        public int BGMVolume = 60;
        public int SEVolume = 30;
        public int ItemTrans = 255;
        public bool BgmSync = true;

        /// <summary>
        /// 存入文件
        /// </summary>
        public void Save()
        {
            // FileMode.Create truncates an existing file, so the record is always rewritten whole.
            FileStream file = new FileStream(Settings.FileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(file);
            bw.Write((int)Lang);
            bw.Write(BGMVolume);
            bw.Write(SEVolume);
            bw.Write(ItemTrans);
            bw.Write(BgmSync);
            bw.Flush();
            file.Close();
        }

        /// <summary>
        /// 从文件加载,失败时使用默认值并自动覆盖创立文件
        /// </summary>
        public static Settings LoadORCreate()
        {
            Settings loaddata;
            if (File.Exists(Settings.FileName))
            {
                try
                {
                    using (FileStream file = new FileStream(Settings.FileName, FileMode.Open))
                    {
                        file.Seek(0, SeekOrigin.Begin);
                        BinaryReader br = new BinaryReader(file);
                        loaddata = new Settings();
                        loaddata.Lang = (Language)br.ReadInt32();
                        loaddata.BGMVolume = br.ReadInt32();
                        loaddata.SEVolume = br.ReadInt32();
                        loaddata.ItemTrans = br.ReadInt32();
                        loaddata.BgmSync = br.ReadBoolean();
                        // Leftover bytes mean the layout does not match, so the file counts as a
                        // failure. A file that is too short already fails earlier, when the reader
                        // hits the end of the stream.
                        if (file.Position != file.Length)
                            throw new InvalidDataException(Settings.FileName);
                        file.Close();
                        return loaddata;
                    }
                }
                catch
                {
                    MessageBox.Show("fail to load " + Settings.FileName);
                }
            }
            //exception occurred or file not found
            loaddata = new Settings();
            // The defaults are written at once, so the next start finds a file of the right
            // length.
            loaddata.Save();
            return loaddata;
        }
    }
}
