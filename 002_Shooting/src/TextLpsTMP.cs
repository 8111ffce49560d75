/*
 * Shows physics steps per second on a TextMeshPro with one decimal. The value is measured over
 * every 30 FixedUpdate calls with the stopwatch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using TMPro;

public class TextLpsTMP : MonoBehaviour
{
    private long startTime;
    float FPS;
    long TimeMain;
    long TimeCount;

    TextMeshPro TMP;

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
        // Seeding TimeCount here makes the first 30-step sample valid instead of near zero.
        TimeCount = startTime;
        TMP = GetComponent<TextMeshPro>();
    }
    void FixedUpdate()
    {
        TimeMain++;
        if (TimeMain % 30 == 0)
        {
            long TimeNow = Stopwatch.GetTimestamp();
            // For example, 30 steps in Frequency/3 ticks gives 90 lps.
            FPS = 30f * Stopwatch.Frequency / (TimeNow - TimeCount);
            TimeCount = TimeNow;
        }
        TMP.text = FPS.ToString("F1") + "lps";
    }
}
