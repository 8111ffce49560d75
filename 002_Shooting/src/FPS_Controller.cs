/*
 * Paces Update to FPS frames per second by sleeping and then spinning until fpsTimer's duration
 * reaches one frame period. When the computed sleep falls more than delayTolerance periods behind,
 * it calls IncreaseOneFrame once for each period beyond that tolerance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
public class FPS_Controller : MonoBehaviour
{
    public static int FPS = 60;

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

    void Update()
    {
        fpsTimer.FPS = FPS;
        if (firstFrame)
        {
            fpsTimer.Start();
            firstFrame = false;
        }
        else
        {
            fpsTimer.IncreaseOneFrame();
        }
        float SleepTime = 1000 / FPS * presentInterval - fpsTimer.GetDuration();
        if (SleepTime > 0) Thread.Sleep((int)SleepTime);
        while ((1000f / FPS - 0.01f) * presentInterval - fpsTimer.GetDuration() > 0) ;
        if (fixedFPS && SleepTime < -(1000f / FPS) * delayTolerance)
        {
            // At FPS 60 with a sleep time of -200 ms, -200 is below -166.7, and 200/16.67 - 10 = 2
            // extra IncreaseOneFrame calls.
            for (int i = 0; i < -SleepTime / (1000f / FPS) - delayTolerance; i++)
            {
                fpsTimer.IncreaseOneFrame();
            }
        }
    }
}
