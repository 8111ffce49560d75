/*
 * Grows or shrinks its object's local scale by ScaleVelocity each fixed step, without any bound.
 */
using UnityEngine;

public class ScaleController : MonoBehaviour
{

    public Vector3 ScaleVelocity;
    private Transform transform;
    void Awake()
    {
        transform = gameObject.transform;
    }
    void FixedUpdate()
    {
        transform.localScale += ScaleVelocity;
    }
}
