/*
 * Resizes three render textures, assigned in the inspector, once in Awake according to the current
 * quality level index. Index 2 and above gets the largest sizes. Index 1 keeps the 1080 game
 * target but halves both backgrounds. Index 0 also halves the game target to 540.
 */
using UnityEngine;

public class RenderTextureManager : MonoBehaviour {

    public RenderTexture RenderTargetGame;
    public RenderTexture RenderTargetBackground2D;
    public RenderTexture RenderTargetBackground3D;

    void Awake() {
        // The level is compared by index, not by name. For example, level 3 takes this branch,
        // level 1 the next one, and level 0 the last.
        if (QualitySettings.GetQualityLevel() > 1) {
            RenderTargetGame.width = 1080;
            RenderTargetGame.height = 1080;
            RenderTargetBackground2D.width = 1280;
            RenderTargetBackground2D.height = 960;
            RenderTargetBackground3D.width = 1024;
            RenderTargetBackground3D.height = 1024;
        } else if (QualitySettings.GetQualityLevel() > 0) {
            RenderTargetGame.width = 1080;
            RenderTargetGame.height = 1080;
            RenderTargetBackground2D.width = 640;
            RenderTargetBackground2D.height = 480;
            RenderTargetBackground3D.width = 512;
            RenderTargetBackground3D.height = 512;
        } else {
            RenderTargetGame.width = 540;
            RenderTargetGame.height = 540;
            RenderTargetBackground2D.width = 640;
            RenderTargetBackground2D.height = 480;
            RenderTargetBackground3D.width = 512;
            RenderTargetBackground3D.height = 512;
        }
    }
}
