/*
 * Eases its sprite's color toward destColor each frame, covering Factor of the remaining gap per
 * frame: with Factor 0.08, an alpha gap of 1 shrinks to 0.92 after one frame. DestAlpha changes
 * only the target's alpha.
 */
using UnityEngine;

namespace Shooting
{
    public class ColorLerp : MonoBehaviour
    {
        public Color destColor = Color.white;
        public float Factor = 0.08f;

        private SpriteRenderer spriteRenderer;
        public float DestAlpha
        {
            get
            {
                return destColor.a;
            }
            set
            {
                destColor.a = value;
            }
        }
        private void Start()
        {
            spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }

        private void Update()
        {
            spriteRenderer.color = Color.Lerp(spriteRenderer.color, destColor, Factor);
        }

    }

}
