/*
 * Applies the same sleep-then-spin pacing to FixedUpdate at LPS steps per second, blocking until
 * fpsTimer reaches one step period and skipping any backlog beyond delayTolerance steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
public class LPS_Controller : MonoBehaviour
{
    public static int LPS = 60;

    Watch fpsTimer = new Watch();



    bool firstFrame = true;
    int delayTolerance = 10;
    bool fixedFPS = true;
    int presentInterval = 1;


    void Start()
    {
        Watch w = new Watch();
        w.Start();
    }

    void FixedUpdate()
    {
        fpsTimer.FPS = LPS;
        if (firstFrame)
        {
            fpsTimer.Start();
            firstFrame = false;
        }
        else
        {
            fpsTimer.IncreaseOneFrame();
        }
        // 1000 / LPS is integer division, giving 16 at LPS 60, so Sleep stops short and the spin
        // below finishes near 16.657 ms.
        float SleepTime = 1000 / LPS * presentInterval - fpsTimer.GetDuration();
        if (SleepTime > 0) Thread.Sleep((int)SleepTime);
        while ((1000f / LPS - 0.01f) * presentInterval - fpsTimer.GetDuration() > 0) ;
        if (fixedFPS && SleepTime < -(1000f / LPS) * delayTolerance)
        {
            for (int i = 0; i < -SleepTime / (1000f / LPS) - delayTolerance; i++)
            {
                fpsTimer.IncreaseOneFrame();
            }
        }
    }
}
