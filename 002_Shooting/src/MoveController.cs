/*
 * Drifts its object in local space by Velocity times Amplifier each fixed step, never stopping.
 */
using UnityEngine;

public class MoveController : MonoBehaviour
{
    private Transform transform;
    public Vector3 Velocity;
    public float Amplifier = 1.0f;
    void Start()
    {
        transform = gameObject.transform;
    }

    void FixedUpdate()
    {
        transform.localPosition += Velocity * Amplifier;
    }
}
