/*
 * Destroys Target, not its own object, on exactly the DestTime-th fixed step of this component.
 */
using UnityEngine;

public class WaitToDestroyTarget : MonoBehaviour
{
    private int time;
    public int DestTime;
    public GameObject Target;

    void FixedUpdate()
    {
        time += 1;
        if (time == DestTime)
            Destroy(Target);
    }
}
