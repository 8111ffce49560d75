/*
 * Flashes a menu Image for TwinkleTIme frames after StartTwinkle. After that it shows a pulsing
 * gray while MenuSelected is true and the original white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class Twinkle : MonoBehaviour
    {
        int Time;
        public int TwinkleTIme = 20;
        public Color TwinkleColor = Color.black;
        int TwinkleTImeRemaining = 0;
        Color OriginColor = Color.white;

        public bool MenuSelected { get; set; }
        Image image;
        void Start()
        {
            image = GetComponent<Image>();
        }
        void Update()
        {
            Time++;
            if (TwinkleTImeRemaining > 0)
            {
                // A remainder of 0 sets the flash color and 2 restores white. With TwinkleTIme 20,
                // the flash shows at counts 20, 16 and so on down to 4, and the original at 18
                // down to 2, so the color changes every two frames.
                if (TwinkleTImeRemaining % 4 == 0)
                {
                    image.color = TwinkleColor;
                }
                else if (TwinkleTImeRemaining % 4 == 2)
                {
                    image.color = OriginColor;
                }
                TwinkleTImeRemaining--;
            }
            else
            {
                if (MenuSelected)
                {
                    // The gray level swings between 0.15 and 0.35 with a period of 10π, about 31
                    // frames.
                    var f = 0.25f + 0.1f * Mathf.Sin(Time / 5.0f);
                    image.color = new Color(f, f, f, 1);
                }
                else
                {
                    image.color = OriginColor;
                }
            }
        }

        public void StartTwinkle()
        {
            TwinkleTImeRemaining = TwinkleTIme;
        }


    }
}
