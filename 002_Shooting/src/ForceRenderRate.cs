/*
 * Caps rendering at Rate frames per second. vSync is turned off and Unity's target rate is set
 * very high, so only this coroutine paces frames.
 */
using System.Collections;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
public class ForceRenderRate : MonoBehaviour
{
    public float Rate = 50;
    float currentFrameTime;

    private void Start()
    {
        QualitySettings.vSyncCount = 0;  // VSyncを無効
        Application.targetFrameRate = 9999;

        currentFrameTime = Time.realtimeSinceStartup;
        StartCoroutine("WaitForNextFrame");
    }

    private IEnumerator WaitForNextFrame()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            // Deadlines build up from startup in steps of 1/Rate, which is 0.02 s at Rate 50. The
            // coroutine sleeps until 10 ms before each deadline and spins for the rest, and after
            // a late frame it skips waiting until the schedule catches up.
            currentFrameTime += 1.0f / Rate;
            var t = Time.realtimeSinceStartup;
            var sleepTime = currentFrameTime - t - 0.01f;
            if (sleepTime > 0)
                Thread.Sleep((int)(sleepTime * 1000));

            while (t < currentFrameTime)
            {
                t = Time.realtimeSinceStartup;
            }
        }
    }
}
