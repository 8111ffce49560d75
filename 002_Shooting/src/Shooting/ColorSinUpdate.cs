/*
 * Same alpha pulse as ColorSin but advanced once per rendered frame, so its period in seconds
 * follows the frame rate: Circle 60 at 60 frames per second cycles once a second.
 */
using UnityEngine;

namespace Shooting
{
    public class ColorSinUpdate : MonoBehaviour
    {
        private int Time;
        public int Circle;
        public int Amplitude;
        private Color BaseColor;
        private SpriteRenderer spriteRenderer;

        void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            BaseColor = spriteRenderer.color;
        }
        void Update()
        {
            Time += 1;
            spriteRenderer.color = BaseColor + (Amplitude / 255f) * Mathf.Sin(Time * 2 * Mathf.PI / Circle) * new Color(0, 0, 0, 1);
        }

    }
}
