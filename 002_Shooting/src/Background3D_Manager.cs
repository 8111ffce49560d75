/*
 * Holds the 3D and 2D background references, publishes the newest instance statically and shows or
 * hides the 3D render-target plane.
 */
using UnityEngine;

public class Background3D_Manager : MonoBehaviour
{
    public static Background3D_Manager Instance;

    public GameObject Background3D;

    public GameObject RenderTargetPlane3D;

    public GameObject Background2D;

    public GameObject RenderTargetPlane2D;

    public bool Enabled3D
    {
        set
        {
            if (RenderTargetPlane3D != null)
            {
                RenderTargetPlane3D.SetActive(value);
            }
        }
    }

    private void Awake()
    {
        // The earlier instance's whole GameObject is destroyed, so only the latest manager stays
        // reachable.
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
        Instance = this;
    }
}
