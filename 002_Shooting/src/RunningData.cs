/*
 * Shows stage debug values in a UI Text. Each physics step appends a block with the bullet count,
 * frame counters, real elapsed time and slow rate to a buffer. Each rendered frame displays that
 * buffer and clears it.
 */
using Shooting;
using UnityEngine;
using UnityEngine.UI;

public class RunningData : MonoBehaviour
{
    UnityEngine.UI.Text tex;
    string tmpText;
    private void Awake()
    {
        tex = GetComponent<UnityEngine.UI.Text>();
    }
    void Update()
    {
        // If several fixed steps ran since the last frame, the text holds several blocks; if none
        // ran, it shows empty.
        tex.text = tmpText;
        tmpText = string.Empty;
    }
    private void FixedUpdate()
    {
        tmpText += "Bullet:" + GlobalDataPackage.PresentStageData.BulletList.Count + "\n";
        tmpText += "TimeMain:" + GlobalDataPackage.PresentStageData.TimeMain.ToString() + "\n";
        tmpText += "Time:" + (GlobalDataPackage.PresentStageData.TimeMain / 60f).ToString("F2") + "\n";
        tmpText += "TimeCount:" + GlobalDataPackage.PresentStageData.TimeCount.ToString() + "\n";
        // RealTimeTotal is in stopwatch ticks: dividing by Frequency gives seconds, and times 60
        // scales it like TimeMain; one Frequency's worth of ticks shows 60.
        tmpText += "RealTime:" + (60f * GlobalDataPackage.PresentStageData.RealTimeTotal / System.Diagnostics.Stopwatch.Frequency).ToString() + "\n";
        tmpText += "TimeTotal:" + GlobalDataPackage.PresentStageData.TimeTotal.ToString() + "\n";
        tmpText += "SlowRate:" + GlobalDataPackage.PresentStageData.SlowRate.ToString() + "\n";
    }
}
