// Stand-in for Unity's UnityEngine.AudioClip (Unity can't run here): a sound read from a WAV file,
// with its length, rate, channels and samples. No sound is played.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private int m_Samples;
        private int m_Channels;
        private int m_Frequency;
        // Interleaved samples in -1..1.
        private float[] m_Data;

        private AudioClip()
        {
        }

        // Samples per channel.
        public int samples => m_Samples;

        public int channels => m_Channels;

        public int frequency => m_Frequency;

        // Seconds.
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;

        // Fills data with interleaved samples starting at offsetSamples (per channel), wrapping
        // round the end of the clip.
        public bool GetData(float[] data, int offsetSamples)
        {
            // Only an empty clip gives false here, because every clip made by FromWav holds
            // decoded samples. Unity also gives false for clips that stay compressed or are
            // streamed.
            if (m_Data.Length == 0)
            {
                return false;
            }
            int start = offsetSamples * m_Channels;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = m_Data[(start + i) % m_Data.Length];
            }
            return true;
        }

        // Reads a RIFF/WAVE file: PCM 8, 16, 24 or 32 bit, or 32-bit float.
        internal static AudioClip FromWav(string name, byte[] bytes)
        {
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                {
                    throw new InvalidDataException(name + ": not a RIFF file");
                }
                reader.ReadInt32();
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE")
                {
                    throw new InvalidDataException(name + ": not a WAVE file");
                }
                int format = 0, channels = 0, rate = 0, blockAlign = 0, bits = 0;
                byte[] data = null;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        format = reader.ReadUInt16();
                        channels = reader.ReadUInt16();
                        rate = reader.ReadInt32();
                        reader.ReadInt32();
                        blockAlign = reader.ReadUInt16();
                        bits = reader.ReadUInt16();
                        if (format == 0xFFFE && size >= 26)
                        {
                            // WAVE_FORMAT_EXTENSIBLE: the real format is the first two bytes of the sub-format GUID.
                            reader.ReadUInt16();
                            reader.ReadUInt16();
                            reader.ReadInt32();
                            format = reader.ReadUInt16();
                        }
                    }
                    else if (id == "data")
                    {
                        int available = (int)Math.Min(size, reader.BaseStream.Length - reader.BaseStream.Position);
                        data = reader.ReadBytes(available);
                    }
                    if (next > reader.BaseStream.Length)
                    {
                        break;
                    }
                    reader.BaseStream.Position = next;
                }
                if (channels <= 0 || blockAlign <= 0 || data == null)
                {
                    throw new InvalidDataException(name + ": no fmt or data chunk");
                }
                // Unity builds clips from imported assets or from AudioClip.Create. Here a clip
                // comes only from this reader, which takes its name, channel count, rate and
                // sample count from the fmt and data chunks.
                AudioClip clip = new AudioClip();
                clip.name = name;
                clip.m_Channels = channels;
                clip.m_Frequency = rate;
                clip.m_Samples = data.Length / blockAlign;
                clip.m_Data = Decode(data, clip.m_Samples * channels, format, bits / 8);
                return clip;
            }
        }

        private static float[] Decode(byte[] data, int count, int format, int bytesPerSample)
        {
            float[] result = new float[count];
            for (int i = 0; i < count; i++)
            {
                int p = i * bytesPerSample;
                switch (bytesPerSample)
                {
                    case 1:
                        result[i] = (data[p] - 128) / 128f;
                        break;
                    case 2:
                        result[i] = BitConverter.ToInt16(data, p) / 32768f;
                        break;
                    case 3:
                        result[i] = ((data[p] << 8 | data[p + 1] << 16 | data[p + 2] << 24) >> 8) / 8388608f;
                        break;
                    case 4:
                        result[i] = format == 3 ? BitConverter.ToSingle(data, p) : BitConverter.ToInt32(data, p) / 2147483648f;
                        break;
                }
            }
            return result;
        }
    }
}
