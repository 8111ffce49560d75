/*
 * Pulses the text's alpha about its starting value each fixed step by Amplitude/255 times
 * sin(2π·Time/Circle), so Amplitude 255 swings alpha by up to 1. Circle must be nonzero.
 */
using TMPro;
using UnityEngine;

namespace Shooting
{
    public class TMPColorSin : MonoBehaviour
    {
        private int Time;
        public int Circle;
        public int Amplitude;
        private Color BaseColor;
        private TextMeshPro TMP;
        private void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
            BaseColor = TMP.color;
        }
        private void FixedUpdate()
        {
            Time += 1;
            TMP.color = BaseColor + (Amplitude / 255f) * Mathf.Sin(Time * 2 * Mathf.PI / Circle) * new Color(0, 0, 0, 1);
        }

    }
}
