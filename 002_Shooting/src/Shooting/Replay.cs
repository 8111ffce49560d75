using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Shooting
{
    /// <summary>
    /// Records the keys of every tick of a run together with the random seed, writes them with the
    /// ReplayInfo header to a .rpy file and feeds them back in playback. DataPosition is the index of
    /// the next tick to write or read.
    /// The stage data records with WriteKey(KClass) each live tick and feeds with ReadKey(ref KClass)
    /// each replay tick; it seeds its random generator from Seed when the run starts.
    /// </summary>
    public class Replay : IDisposable
    {
        private List<ushort> Keys = new List<ushort>();
        private bool Recording;
        private bool Playing;

        public long DataPosition { get; set; }

        /// <summary>
        /// Seed of the run's random generator; new for every recording, read back from the file.
        /// </summary>
        public int Seed { get; set; }

        /// <summary>
        /// Starts a fresh recording with a new seed.
        /// </summary>
        public void CreatRpy()
        {
            Keys.Clear();
            DataPosition = 0;
            Seed = Environment.TickCount;
            Recording = true;
            Playing = false;
        }

        /// <summary>
        /// Ends the current recording or playback; the keys stay until the next CreatRpy, LoadRpy or
        /// Dispose.
        /// </summary>
        public void CloseRpy()
        {
            Recording = false;
            Playing = false;
        }

        public void Dispose()
        {
            CloseRpy();
            Keys.Clear();
            DataPosition = 0;
            Seed = 0;
        }

        /// <summary>
        /// Appends the keys of one tick while recording.
        /// </summary>
        public void WriteKey(KeyData Key)
        {
            if (!Recording)
            {
                return;
            }
            Keys.Add(Pack(Key));
            DataPosition = Keys.Count;
        }

        /// <summary>
        /// Sets the keys of the next tick while playing. Past the end every key is released. The
        /// speed keys (plus/minus) stay as the viewer presses them.
        /// </summary>
        public void ReadKey(ref KeyData Key)
        {
            if (!Playing)
            {
                return;
            }
            ushort bits = DataPosition < Keys.Count ? Keys[(int)DataPosition] : (ushort)0;
            DataPosition++;
            Key.ArrowLeft = (bits & 1) != 0;
            Key.ArrowRight = (bits & 2) != 0;
            Key.ArrowUp = (bits & 4) != 0;
            Key.ArrowDown = (bits & 8) != 0;
            Key.Key_Shift = (bits & 16) != 0;
            Key.Key_Z = (bits & 32) != 0;
            Key.Key_X = (bits & 64) != 0;
            Key.Key_R = (bits & 128) != 0;
            Key.Key_C = (bits & 256) != 0;
            Key.Key_Ctrl = (bits & 512) != 0;
            Key.Key_ESC = (bits & 1024) != 0;
        }

        private static ushort Pack(KeyData Key)
        {
            int bits = 0;
            if (Key.ArrowLeft) bits |= 1;
            if (Key.ArrowRight) bits |= 2;
            if (Key.ArrowUp) bits |= 4;
            if (Key.ArrowDown) bits |= 8;
            if (Key.Key_Shift) bits |= 16;
            if (Key.Key_Z) bits |= 32;
            if (Key.Key_X) bits |= 64;
            if (Key.Key_R) bits |= 128;
            if (Key.Key_C) bits |= 256;
            if (Key.Key_Ctrl) bits |= 512;
            if (Key.Key_ESC) bits |= 1024;
            if (Key.Key_plus) bits |= 2048;
            if (Key.Key_minus) bits |= 4096;
            return (ushort)bits;
        }

        /// <summary>
        /// Writes the header, the seed and every recorded tick to FileName, creating its folder.
        /// </summary>
        public void SaveRpy(string FileName, ReplayInfo Info)
        {
            string dir = Path.GetDirectoryName(FileName);
            if (dir != string.Empty)
            {
                Directory.CreateDirectory(dir);
            }
            using (BinaryWriter writer = new BinaryWriter(new FileStream(FileName, FileMode.Create), Encoding.UTF8))
            {
                writer.Write(Information.RepVersion);
                writer.Write((int)Info.Lang);
                WriteString(writer, Info.PlayerName);
                WriteString(writer, Info.MyPlaneName);
                WriteString(writer, Info.Date);
                WriteString(writer, Info.Time);
                WriteString(writer, Info.WeaponType);
                writer.Write((int)Info.Rank);
                WriteString(writer, Info.StartStage);
                WriteString(writer, Info.LastStage);
                WriteString(writer, Info.SlowRate);
                writer.Write(Info.MyPlaneData.Count);
                foreach (MyPlaneInfo p in Info.MyPlaneData)
                {
                    writer.Write(p.Spell);
                    writer.Write(p.Life);
                    writer.Write(p.Power);
                    writer.Write(p.Score);
                    writer.Write(p.Graze);
                    writer.Write(p.PosX);
                    writer.Write(p.PosY);
                    writer.Write(p.NextBluePoint);
                    writer.Write(p.NextGreenPoint);
                    writer.Write(p.BluePoint);
                    writer.Write(p.GreenPoint);
                    writer.Write(p.RepAITime);
                    writer.Write(p.ShootDirection);
                    writer.Write(p.DataPosition);
                }
                writer.Write(Seed);
                writer.Write(Keys.Count);
                foreach (ushort k in Keys)
                {
                    writer.Write(k);
                }
            }
        }

        /// <summary>
        /// Loads a file for playback from its first tick.
        /// </summary>
        public void LoadRpy(string FileName)
        {
            using (BinaryReader reader = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read), Encoding.UTF8))
            {
                ReadInfo(reader);
                Seed = reader.ReadInt32();
                int count = reader.ReadInt32();
                Keys.Clear();
                for (int i = 0; i < count; i++)
                {
                    Keys.Add(reader.ReadUInt16());
                }
            }
            DataPosition = 0;
            Recording = false;
            Playing = true;
        }

        /// <summary>
        /// Reads only the header; null when the file is not a replay of this version.
        /// </summary>
        public static ReplayInfo ReadTitle(string FileName)
        {
            using (BinaryReader reader = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read), Encoding.UTF8))
            {
                return ReadInfo(reader);
            }
        }

        private static ReplayInfo ReadInfo(BinaryReader reader)
        {
            ReplayInfo info = new ReplayInfo();
            info.RepVersion = reader.ReadString();
            if (info.RepVersion != Information.RepVersion)
            {
                return null;
            }
            info.Lang = (Language)reader.ReadInt32();
            info.PlayerName = ReadString(reader);
            info.MyPlaneName = ReadString(reader);
            info.Date = ReadString(reader);
            info.Time = ReadString(reader);
            info.WeaponType = ReadString(reader);
            info.Rank = (DifficultLevel)reader.ReadInt32();
            info.StartStage = ReadString(reader);
            info.LastStage = ReadString(reader);
            info.SlowRate = ReadString(reader);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                MyPlaneInfo p = new MyPlaneInfo();
                p.Spell = reader.ReadInt32();
                p.Life = reader.ReadInt32();
                p.Power = reader.ReadInt32();
                p.Score = reader.ReadInt64();
                p.Graze = reader.ReadInt32();
                p.PosX = reader.ReadSingle();
                p.PosY = reader.ReadSingle();
                p.NextBluePoint = reader.ReadInt32();
                p.NextGreenPoint = reader.ReadInt32();
                p.BluePoint = reader.ReadInt32();
                p.GreenPoint = reader.ReadInt32();
                p.RepAITime = reader.ReadInt32();
                p.ShootDirection = reader.ReadSingle();
                p.DataPosition = reader.ReadInt64();
                info.MyPlaneData.Add(p);
            }
            return info;
        }

        // A null string is kept as null: a flag byte, then the text.
        private static void WriteString(BinaryWriter writer, string s)
        {
            writer.Write(s != null);
            if (s != null)
            {
                writer.Write(s);
            }
        }

        private static string ReadString(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }
    }
}
