/*
 * Shakes the object for VibrateTime frames after StartVibration by adding a random offset between
 * 0 and Range to the local position captured in Start. Requests are ignored before the first
 * Update, and every idle frame puts the object back at that captured position.
 */
using UnityEngine;

public class Vibration : MonoBehaviour
{
    public int VibrateTime = 10;
    Vector3 OriginPoint;
    int Vibrate;
    int Time;
    public Vector2 Range = new Vector2(2f, 3f);

    void Start()
    {
        OriginPoint = transform.localPosition;
    }


    void Update()
    {
        Time++;
        if (Vibrate > 0)
        {
            Vibrate--;

            var VibPos = new Vector3(Random.Range(0, Range.x), Random.Range(0, Range.y), 000000);
            transform.localPosition = OriginPoint + VibPos;
        }
        else
        {
            transform.localPosition = OriginPoint;
        }
    }

    public void StartVibration()
    {
        if (Time == 0)
        {
            return;
        }
        Vibrate = VibrateTime;
    }
}
