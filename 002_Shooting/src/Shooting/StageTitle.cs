/*
 * Fades the stage title through the shader's "Factor". Factor rises 0.004 per fixed step to about
 * 1 by step 250 and holds there until 480. The sprite then turns fully transparent and is
 * destroyed at step 600.
 */
using UnityEngine;

namespace Shooting
{
    public class StageTitle : MonoBehaviour
    {
        //标题淡出效果
        private Material Mat;
        private SpriteRenderer spriteRenderer;
        private int Time = 0;
        private float Factor = 0, Alpha = 1;

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            // Copying the material keeps Factor changes off other renderers that share the
            // original.
            Mat = UnityEngine.MonoBehaviour.Instantiate(spriteRenderer.material);
            spriteRenderer.material = Mat;
            Mat.SetFloat("Factor", Factor);
        }
        private void FixedUpdate()
        {
            Time++;
            if (Time < 250)
                Factor += 0.004f;
            else if (Time < 480)
            {
                Factor = 1;
            }
            else
                Alpha = 0;
            Mat.SetFloat("Factor", Factor);
            spriteRenderer.color = new Color(1, 1, 1, Alpha);
            if (Time >= 600)
                Destroy(gameObject);
        }
    }
}
