/*
 * Shows rendered frames per second on a TextMeshPro with one decimal. The value is recomputed
 * every 30 frames from the stopwatch ticks since the previous sample.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using TMPro;

public class TextFpsTMP : MonoBehaviour
{
    private long startTime;
    float FPS;
    long TimeMain;
    long TimeCount;
    TextMeshPro TMP;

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
        TMP = GetComponent<TextMeshPro>();
    }
    void Update()
    {
        TimeMain++;
        if (TimeMain % 30 == 0)
        {
            long TimeNow = Stopwatch.GetTimestamp();
            // TimeCount is never seeded, so the first sample divides by the whole timestamp and
            // reads near zero.
            FPS = 30f * Stopwatch.Frequency / (TimeNow - TimeCount);
            TimeCount = TimeNow;
        }
        TMP.text = FPS.ToString("F1") + "fps";
    }
}
