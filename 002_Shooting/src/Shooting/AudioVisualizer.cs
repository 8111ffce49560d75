/*
 * Draws a spectrum display for the background music. Each frame it reads 64 FFT bins from
 * BGMPlayer's AudioSource and stretches one bar per column along X by a log-scaled level. A
 * matching peak marker rises to the highest level of the last 10 frames and then falls slowly. A
 * SetGroupAlpha group fades from 0 toward DestAlpha. Awake lays out the bars and needs Maxs to be
 * at least as long as Columns.
 */
using UnityEngine;
namespace Shooting
{
    public class AudioVisualizer : MonoBehaviour
    {
        int Time;

        public FFTWindow FFTW = new FFTWindow();
        int SampleCount = 64;
        int LastCount = 10;
        float[] spectrum = null;

        public GameObject[] Columns;
        public GameObject[] Maxs;

        public float DestAlpha = 0.8f;

        //cache
        float[,] LastMaxValue;
        SetGroupAlpha AlphaCtrl;
        float Alpha;

        private void Awake()
        {
            // GetSpectrumData needs a power-of-two array length, and 64 meets that.
            spectrum = new float[SampleCount];

            float x = 0;
            for (int i = 0; i < Columns.Length; i++)
            {
                Columns[i].transform.localPosition = new Vector3(x, 0, 0);
                Columns[i].transform.localScale = new Vector3(0, 1, 1);

                Maxs[i].transform.localPosition = new Vector3(x, 0, 0);

                x += 0.1f;
            }

            // Per column, a window of the last LastCount levels, with index 0 the oldest; the loop
            // below shifts it by one each frame.
            LastMaxValue = new float[Columns.Length, LastCount];

            AlphaCtrl = GetComponent<SetGroupAlpha>();
            AlphaCtrl.SetColor(0);
        }
        private void Update()
        {
            Time++;
            // Moving 8% of the remaining gap per frame approaches DestAlpha without overshooting,
            // e.g. 0, then 0.064, then about 0.123 for a target of 0.8.
            Alpha = Mathf.Lerp(Alpha, DestAlpha, 0.08f);
            AlphaCtrl.SetColor(Alpha);

            AudioSource ado = BGMPlayer.Instance.ado;
            if (ado == null) return;

            ado.GetSpectrumData(spectrum, 0, FFTW);

            for (int i = 0; i < Columns.Length; i++)
            {
                // Columns are spread evenly over the bins; with 16 columns, column i reads bin
                // 4*i.
                float data = spectrum[SampleCount * i / Columns.Length];

                // Higher columns get a larger gain before the base-3 log, which compresses loud
                // bins; a silent bin gives log(1) = 0.
                data = Mathf.Log(data * (2 + i * i * 0.005f) * 80 + 1, 3) * 4;
                data = Mathf.Clamp(data, 0, 15);

                Columns[i].transform.localScale = new Vector3(data, 1, 1);

                //------------Maxの処理------------
                float lastmax = LastMaxValue[i, 0];
                float nextmax = 0;

                //最近Max値を更新
                for (int t = 0; t < (LastCount - 1); t++)
                {
                    LastMaxValue[i, t] = LastMaxValue[i, t + 1];
                    if (LastMaxValue[i, t] > nextmax)
                    { nextmax = LastMaxValue[i, t]; }
                }
                LastMaxValue[i, (LastCount - 1)] = data;
                if (data > nextmax) { nextmax = data; }

                //今回の値がそれ以下の場合は、上から一定の割合で減らす
                if (nextmax < lastmax)
                {
                    // When the window peak drops below the shown marker, the marker falls 0.05 per
                    // frame but never below the current level.
                    nextmax = lastmax - 0.05f;
                    if (nextmax < data)
                    { nextmax = data; }
                }

                Vector3 v = Maxs[i].transform.localPosition;
                Maxs[i].transform.localPosition = new Vector3(v.x, nextmax * 0.08f, 0);
            }
        }
    }
}
