/*
 * While the game is paused, raises a blur amount by 2 per frame up to 100 and applies it as a
 * full-screen effect; unpausing drops it to 0 at once.
 */
using UnityEngine;

namespace Shooting
{
    public class BlurController : ShaderToy
    {
        private float factor = 0.002f;

        [Range(0, 100)]public float blurLevel;

        void Update()
        {
            if (GlobalDataPackage.OnPause)blurLevel+=2;
            else blurLevel = 0;
            blurLevel = Mathf.Clamp(blurLevel, 0, 100);
        }
        
        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {

            // The shader receives a scaled level: 100 maps to 0.002 and 50 maps to 0.001.
            material.SetFloat("BlurLevel", blurLevel / 100f * factor);
            Graphics.Blit(source, destination, material);
        }


    }
}
