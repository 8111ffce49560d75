/*
 * Pulses only the sprite's alpha around its starting color once per fixed step, adding
 * Amplitude/255 times sin(2π·Time/Circle), so Amplitude 51 at a quarter period adds 0.2. Circle
 * must be nonzero.
 */
using UnityEngine;

namespace Shooting
{
    public class ColorSin : MonoBehaviour
    {
        private int Time;
        public int Circle;
        public int Amplitude;
        private Color BaseColor;
        private SpriteRenderer spriteRenderer;

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            BaseColor = spriteRenderer.color;
        }
        private void FixedUpdate()
        {
            Time += 1;
            spriteRenderer.color = BaseColor + (Amplitude / 255f) * Mathf.Sin(Time * 2 * Mathf.PI / Circle) * new Color(0, 0, 0, 1);
        }

    }
}
