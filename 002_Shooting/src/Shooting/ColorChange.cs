/*
 * Adds ColorVelocity to the sprite's color per channel every physics step, so a nonzero fourth
 * component fades the sprite in or out.
 */
using UnityEngine;
namespace Shooting
{
    public class ColorChange : MonoBehaviour
    {
        // Use this for initialization
        SpriteRenderer spriteRenderer;
        public Vector4 ColorVelocity = new Vector4(0, 0, 0, 0);
        void Start()
        {
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        void FixedUpdate()
        {
            spriteRenderer.color += (Color)ColorVelocity;
        }
    }
}
