/*
 * Fades a sprite: Start makes it transparent, then each fixed tick adds TransparentVelocity to
 * alpha, clamped to 0–1, so a negative value fades it out.
 */
using UnityEngine;

public class CGCtrl : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

    public float TransparentVelocity = 0.2f;//每帧增加量

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.color = new Color(1,1,1,0);
    }

    private void FixedUpdate()
    {
        Color color = spriteRenderer.color;
        float a = Mathf.Clamp(color.a + TransparentVelocity, 0, 1);
        spriteRenderer.color = new Color(color.r, color.g, color.b, a);
    }
}
