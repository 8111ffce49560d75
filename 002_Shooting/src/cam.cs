using UnityEngine;

public class cam : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        // Runs at the fixed timestep, so the spin rate does not depend on frame rate.
        transform.Rotate(Vector3.up, 0.05f);

    }
}
