/*
 * Destroys its own object on the DestTime-th fixed step; a zero or negative DestTime never fires.
 */
using UnityEngine;

public class WaitToDestroy : MonoBehaviour
{
    private int time;
    public int DestTime;

    private void FixedUpdate()
    {
        time += 1;
        if (time == DestTime)
            Destroy(gameObject);
    }
}
