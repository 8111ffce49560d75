/*
 * Moves a bullet each frame along Direction, an angle in radians, by Velocity world units. Each
 * bullet adds one to Emit.BulletCount and is destroyed after 2000 frames.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    int Time;
    int LifeTime;
    public float Velocity;
    public float Direction;

    void Start()
    {
        Time = 0;
        LifeTime = 2000;
        Emit.BulletCount++;
    }

    void Update()
    {
        Time++;
        transform.position += new Vector3(Mathf.Cos(Direction), Mathf.Sin(Direction)) * Velocity;
        if (Time >= LifeTime)
        {
            DestroyImmediate(gameObject);
        }
    }
}
