/*
 * Shows physics steps per second in a UI Text. The value is measured over every 30 FixedUpdate
 * calls with the stopwatch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class TextLpsScript : MonoBehaviour
{
    private long startTime;
    float FPS;
    long TimeMain;
    long TimeCount;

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
        // Seeding TimeCount with the start time makes the first sample, after 30 steps, valid.
        TimeCount = startTime;

    }
    void FixedUpdate()
    {
        TimeMain++;
        if (TimeMain % 30 == 0)
        {
            long TimeNow = Stopwatch.GetTimestamp();
            // For example, 30 steps over Frequency/2 ticks gives 60 lps.
            FPS = 30f * Stopwatch.Frequency / (TimeNow - TimeCount);
            TimeCount = TimeNow;
        }
        UnityEngine.UI.Text textFPS = GetComponent<UnityEngine.UI.Text>();
        textFPS.text = FPS.ToString("F2") + "lps";
    }
}
