// Stand-in for Unity's AudioSource and FFTWindow (Unity can't run here): nothing is heard, but the
// playing state and the play position are real. The position (timeSamples) advances with unscaled
// time (audio ignores Time.timeScale) x clip frequency x pitch, and is brought up to date whenever
// it is read or changed; a clip that is not looped ends by itself.
using System;

namespace UnityEngine
{
    public enum FFTWindow
    {
        Rectangular = 0,
        Triangle = 1,
        Hamming = 2,
        Hanning = 3,
        Blackman = 4,
        BlackmanHarris = 5
    }

    public class AudioSource : Behaviour
    {
        private AudioClip m_Clip;
        private float m_Volume = 1f;
        private float m_Pitch = 1f;
        private float m_PanStereo;
        private bool m_Loop;
        private bool m_PlayOnAwake = true;
        private bool m_Playing;
        private bool m_Paused;
        // Play position in samples at the clock reading m_Anchor.
        private double m_Position;
        private double m_Anchor;

        private static double Clock => Time.unscaledTime;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                // A new clip stops playback and starts at its beginning.
                m_Clip = value;
                m_Playing = false;
                m_Paused = false;
                m_Position = 0;
                m_Anchor = Clock;
            }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set
            {
                Advance();
                m_Pitch = Mathf.Clamp(value, -3f, 3f);
            }
        }

        public float panStereo
        {
            get { return m_PanStereo; }
            set { m_PanStereo = Mathf.Clamp(value, -1f, 1f); }
        }

        public bool loop
        {
            get { return m_Loop; }
            set
            {
                Advance();
                m_Loop = value;
            }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        // Playing and not paused; false once a clip that does not loop has reached its end.
        public bool isPlaying
        {
            get
            {
                Advance();
                return m_Playing && !m_Paused;
            }
        }

        public int timeSamples
        {
            get
            {
                Advance();
                return (int)m_Position;
            }
            set
            {
                Advance();
                m_Position = m_Clip == null ? 0 : Math.Max(0, Math.Min(value, m_Clip.samples));
            }
        }

        // Starts the clip; called while it plays, it starts again from the beginning.
        public void Play()
        {
            Advance();
            if (m_Clip == null)
            {
                return;
            }
            if (m_Playing)
            {
                m_Position = 0;
            }
            m_Playing = true;
            m_Paused = false;
        }

        public void Pause()
        {
            Advance();
            m_Paused = true;
        }

        public void UnPause()
        {
            Advance();
            m_Paused = false;
        }

        public void Stop()
        {
            Advance();
            m_Playing = false;
            m_Paused = false;
            m_Position = 0;
        }

        // Brings the position up to the clock: adds the samples played since the last anchor, then
        // wraps (loop) or ends (no loop) at the clip's end.
        private void Advance()
        {
            double now = Clock;
            double elapsed = now - m_Anchor;
            m_Anchor = now;
            if (!m_Playing || m_Paused || m_Clip == null || elapsed <= 0)
            {
                return;
            }
            int length = m_Clip.samples;
            m_Position += elapsed * m_Clip.frequency * m_Pitch;
            if (length <= 0)
            {
                m_Playing = false;
                m_Position = 0;
            }
            else if (m_Position >= length || m_Position < 0)
            {
                if (m_Loop)
                {
                    m_Position %= length;
                    if (m_Position < 0)
                    {
                        m_Position += length;
                    }
                }
                else
                {
                    m_Playing = false;
                    m_Position = 0;
                }
            }
        }

        // Spectrum of the sound playing now: samples.Length bins (a power of two, 64 to 8192) from
        // 0 Hz to half the clip's frequency, the magnitudes of an FFT of the last 2 x samples.Length
        // samples of the channel, weighted by window and scaled by volume. Silence when not playing.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            int bins = samples.Length;
            Array.Clear(samples, 0, bins);
            if (!isPlaying || bins < 64 || bins > 8192 || (bins & (bins - 1)) != 0)
            {
                return;
            }
            int n = bins * 2;
            int channels = m_Clip.channels;
            float[] interleaved = new float[n * channels];
            int start = (int)m_Position - n;
            int length = m_Clip.samples;
            start = ((start % length) + length) % length;
            m_Clip.GetData(interleaved, start);
            double[] re = new double[n];
            double[] im = new double[n];
            int c = Math.Min(Math.Max(channel, 0), channels - 1);
            for (int i = 0; i < n; i++)
            {
                re[i] = interleaved[i * channels + c] * Window(window, i, n) * m_Volume;
            }
            Fft(re, im);
            for (int k = 0; k < bins; k++)
            {
                samples[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / bins);
            }
        }

        private static double Window(FFTWindow window, int i, int n)
        {
            double x = 2.0 * Math.PI * i / (n - 1);
            switch (window)
            {
                case FFTWindow.Triangle: return 1.0 - Math.Abs((i - (n - 1) / 2.0) / ((n - 1) / 2.0));
                case FFTWindow.Hamming: return 0.54 - 0.46 * Math.Cos(x);
                case FFTWindow.Hanning: return 0.5 - 0.5 * Math.Cos(x);
                case FFTWindow.Blackman: return 0.42 - 0.5 * Math.Cos(x) + 0.08 * Math.Cos(2 * x);
                case FFTWindow.BlackmanHarris: return 0.35875 - 0.48829 * Math.Cos(x) + 0.14128 * Math.Cos(2 * x) - 0.01168 * Math.Cos(3 * x);
                default: return 1.0;
            }
        }

        // In-place radix-2 FFT; the length is a power of two.
        private static void Fft(double[] re, double[] im)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = -2.0 * Math.PI / len;
                double wr = Math.Cos(angle);
                double wi = Math.Sin(angle);
                for (int i = 0; i < n; i += len)
                {
                    double cr = 1.0, ci = 0.0;
                    for (int k = 0; k < len / 2; k++)
                    {
                        int a = i + k;
                        int b = i + k + len / 2;
                        double tr = re[b] * cr - im[b] * ci;
                        double ti = re[b] * ci + im[b] * cr;
                        re[b] = re[a] - tr;
                        im[b] = im[a] - ti;
                        re[a] += tr;
                        im[a] += ti;
                        double nr = cr * wr - ci * wi;
                        ci = cr * wi + ci * wr;
                        cr = nr;
                    }
                }
            }
        }
    }
}
