/*
 * Shows rendered frames per second in a UI Text. The value is recomputed every 30 frames from the
 * stopwatch ticks since the last sample.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class TextFpsScript : MonoBehaviour
{
    private long startTime;
    float FPS;
    long TimeMain;
    long TimeCount;

    /// <summary>
    /// Returns milliseconds since Start, or 0 before Start has run.
    /// </summary>
    public float GetDuration()
    {
        if (startTime == 0)
        {
            return 0.0f;
        }
        return 1000 * (Stopwatch.GetTimestamp() - startTime) / (float)Stopwatch.Frequency;
    }
    void Start()
    {
        startTime = Stopwatch.GetTimestamp();

    }
    void Update()
    {
        TimeMain++;
        if (TimeMain % 30 == 0)
        {
            long TimeNow = Stopwatch.GetTimestamp();
            // For example, 30 frames over Frequency/2 ticks gives 60. TimeCount starts at 0, so
            // the first reading is near zero until the second sample.
            FPS = 30f * Stopwatch.Frequency / (TimeNow - TimeCount);
            TimeCount = TimeNow;
        }
        UnityEngine.UI.Text textFPS = GetComponent<UnityEngine.UI.Text>();
        textFPS.text = FPS.ToString("F2") + "fps";
    }
}
