/*
 * Scrolls the assigned material's main texture offset by a fixed velocity each physics step,
 * starting from zero on wake.
 */
using UnityEngine;

namespace Shooting
{
    public class TextureWarpCtrl : MonoBehaviour
    {
        /// <summary>
        ///  改代码用于调速脚本
        /// </summary>
        public Material Mat;//使用调速脚本的材质球
        public float VelocityX;//设置贴图X的移动速度。
        public float VelocityY;//设置贴图Y的移动速度。

        void Awake()
        {
            Mat.mainTextureOffset = Vector2.zero;
        }
        void FixedUpdate()
        {
            // Velocity is in UV units per fixed step: 0.01 moves one full texture width every 100
            // steps.
            Mat.mainTextureOffset += new Vector2(VelocityX, VelocityY);
        }
    }
}
