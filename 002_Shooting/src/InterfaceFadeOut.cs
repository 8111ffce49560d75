/*
 * A transparent black sprite gains 1/FadeTime alpha each fixed step, so with FadeTime 30 it is
 * opaque after 30 steps, and it is destroyed on step LifeTime (300 by default).
 */
using UnityEngine;

public class InterfaceFadeOut : MonoBehaviour
{
    public int FadeTime = 30;
    public int LifeTime = 300;
    int Time;
    public SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.color = new Color(0, 0, 0, 0);
    }

    void FixedUpdate()
    {
        Time++;
        if (Time == LifeTime)
        {
            Destroy(gameObject);
        }

        spriteRenderer.color = new Color(0, 0, 0, spriteRenderer.color.a + 1f / FadeTime);
    }
}
