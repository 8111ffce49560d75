/*
 * Animates a screen warp shader centred on the boss. Each physics step with the static WarpEnabled
 * flag set, the radius grows by 4 up to 128 and the factor by 0.04 toward 1. Otherwise they shrink
 * by 4 and 0.02. The point and radius are sent divided by window size. Awake clears WarpEnabled,
 * so enabling must come after it.
 */
using UnityEngine;
using Shooting;
namespace Shooting
{
    [System.Serializable]
    public class WarpController : MonoBehaviour
    {
        public Material material;
        MeshRenderer meshRenderer;

        public static bool WarpEnabled = false;
        public static int WarpColorKey = 0;
        public static Color WarpColor = Color.white;

        public float WarpRadius;
        public float WarpFactor;
        public Vector2 WarpPoint = Vector2.zero;
        void Awake()
        {
            material = Instantiate(GetComponent<MeshRenderer>().material);
            meshRenderer = GetComponent<MeshRenderer>();
            meshRenderer.material = material;

            WarpEnabled = false;
            WarpRadius = 0;
        }
        void FixedUpdate()
        {
            if (GlobalDataPackage.PresentStageData.Boss != null)
            {
                // With no boss, the last known point is kept.
                WarpPoint = GlobalDataPackage.PresentStageData.Boss.GamePosition;
            }

            //--Radiusをいじる--
            if (WarpEnabled)
            {
                if (WarpRadius < 128) { WarpRadius += 4; }

                // Neither value is clamped: each stops at the first step past its limit, so the
                // radius takes 32 steps from 0 to 128, and the factor about 25.
                if (WarpFactor < 1.0f) { WarpFactor += 0.04f; }
            }
            else
            {
                if (WarpRadius > 0) { WarpRadius -= 4; }

                if (WarpFactor > 0f) { WarpFactor -= 0.02f; }
            }

            //shader更新
            material = meshRenderer.material;
            material.SetFloat("X", WarpPoint.x / GlobalDataPackage.WindowWidth);
            material.SetFloat("Y", WarpPoint.y / GlobalDataPackage.WindowHeight);
            // The radius is divided by the width only, so it stays a fraction of the window width.
            material.SetFloat("Radius", WarpRadius / GlobalDataPackage.WindowWidth);
            // TimeMain is divided by 20 before it is sent to the shader.
            material.SetFloat("Time", GlobalDataPackage.PresentStageData.TimeMain / 20f);
            material.SetColor("WarpColor", WarpColor);
            material.SetFloat("Factor", WarpFactor);
        }
    }
}
