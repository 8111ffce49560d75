/*
 * An opaque black sprite loses 1/FadeTime alpha each fixed step and is destroyed on step LifeTime;
 * with both at 60, it reaches zero alpha on that step.
 */
using UnityEngine;

public class InterfaceFadeIn : MonoBehaviour
{
    public int FadeTime = 60;
    public int LifeTime = 60;
    int Time;
    public SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.color = new Color(0, 0, 0, 1f);
    }

    void FixedUpdate()
    {
        Time++;
        if (Time == LifeTime)
        {
            Destroy(gameObject);
        }
        spriteRenderer.color = new Color(0, 0, 0, spriteRenderer.color.a - 1f / FadeTime);
    }

}
