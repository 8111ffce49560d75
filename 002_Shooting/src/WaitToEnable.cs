/*
 * Hides TargetObj in Awake and shows it again after DestTime fixed steps, then switches itself
 * off.
 */
using UnityEngine;

public class WaitToEnable : MonoBehaviour
{
    private int time;
    public int DestTime;
    public GameObject TargetObj;

    private void Awake()
    {
        TargetObj.SetActive(false);
    }

    private void FixedUpdate()
    {
        time += 1;
        if (time == DestTime)
        {
            TargetObj.SetActive(true);
            this.enabled = false;
        }
    }
}
