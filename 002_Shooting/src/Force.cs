using UnityEngine;

public class Force : MonoBehaviour
{
    /// <summary>
    ///  改代码用于背景碎片受到爆炸力
    /// </summary>
    public Rigidbody piece;
    float force = 50;
    int Time;
    Vector3 Axis;
    void Start()
    {
        piece = GetComponent<Rigidbody>();
        // Blast from behind the piece, offset randomly within ±0.75 in x and y, radius 2 with 0.5
        // upward lift.
        piece.AddExplosionForce(force, transform.position + Vector3.back + new Vector3(Random.value - 0.5f, Random.value - 0.5f, 0) * 1.5f, 2, 0.5f);
        float x = Random.value * Mathf.PI * 2;
        Axis = new Vector3(Mathf.Cos(x), Mathf.Sin(x), 0);
    }

    void FixedUpdate()
    {
        Time++;
        transform.Rotate(Axis, Random.value * 12f);
        // After 10 steps shrinks 0.012 per step, so a unit piece lasts about 80 more steps before
        // sqrMagnitude falls below 0.001.
        if (Time > 10)
        {
            transform.localScale -= Vector3.one * 0.012f;
            if (transform.localScale.sqrMagnitude < 0.001f)
            {
                Destroy(gameObject);
            }
        }
    }
}
