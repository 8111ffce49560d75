using UnityEngine;

/// <summary>
/// Logs the order in which Unity calls these callbacks.
/// </summary>
public class TestSequential : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        print("Start");
    }

    // Update is called once per frame
    void Update()
    {
        print("Update");
    }
    void FixedUpdate()
    {
        print("FixedUpdate");
    }
    /// <summary>
    /// Implementing this without writing to destination leaves that image unset.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        print("OnRenderImage");
    }
}
