/*
 * Paces frames. Start marks a time base, IncreaseOneFrame moves that base forward by one frame
 * period, and SleepTo blocks until a given millisecond offset past the base.
 */
using UnityEngine;
using System.Threading;
using System.Diagnostics;
public class Watch
{
    private long startTime;
    public int FPS = 60;
    public void Start()
    {
        startTime = Stopwatch.GetTimestamp();
    }

    public float GetDuration()
    {
        if (startTime == 0)
        {
            return 0.0f;
        }
        return 1000 * (Stopwatch.GetTimestamp() - startTime) / (float)Stopwatch.Frequency;
    }
    public void IncreaseOneFrame()
    {
        // For example, FPS 60 moves the base by Frequency/60 ticks, integer-divided.
        startTime += Stopwatch.Frequency / FPS;
    }
    public void SleepTo(float Time)
    {
        // Time is in milliseconds past the base; only a positive remainder sleeps, truncated to
        // whole milliseconds.
        Time -= GetDuration();
        if (Time > 0)
        {
            Thread.Sleep((int)Time);
        }
    }
}
