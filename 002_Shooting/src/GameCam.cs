/*
 * Shakes the camera each physics step while the current stage reports vibration, jittering it
 * around the position captured in Start, and puts it back once when vibration stops.
 */
using UnityEngine;
using Shooting;
using Shooting.Planes;
public class GameCam : MonoBehaviour
{
    new Transform transform;
    public Vector3 offset;
    Vector3 basePoint;
    MyRandom ran = new MyRandom();
    public float vibrateLength = 0.03f;
    void Start()
    {
        transform = gameObject.transform;
        basePoint = transform.position;
    }
    void FixedUpdate()
    {
        if (GlobalDataPackage.PresentStageData == null) return;

        if (GlobalDataPackage.PresentStageData.OnVibrate)
        {
            // Only x and y are jittered; z stays 0, so the camera's depth never changes.
            offset = new Vector3( vibrateLength * ran.NextPMDouble(), vibrateLength * ran.NextPMDouble());
            transform.position = basePoint + offset;
        }
        else
        {
            // Resetting only when the offset is nonzero avoids rewriting the position on every
            // idle step.
            if (offset != Vector3.zero)
            {
                offset = Vector3.zero;
                transform.position = basePoint;
            }
        }
    }
}
