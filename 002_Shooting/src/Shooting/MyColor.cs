/*
 * Serializable ARGB color with int channels, each set through MathHelper.Clamp with bounds 0 and
 * 255. Every constructor assigns through those setters, so their input passes the same clamp.
 * ToUnityColor divides each channel by 255 to get Unity's float color.
 */
using System;
namespace Shooting
{
    [Serializable]
    public class MyColor
    {
        int a, r, g, b;
        public int A { get { return a; } set { a = MathHelper.Clamp(value, 0, 255); } }
        public int R { get { return r; } set { r = MathHelper.Clamp(value, 0, 255); } }
        public int G { get { return g; } set { g = MathHelper.Clamp(value, 0, 255); } }
        public int B { get { return b; } set { b = MathHelper.Clamp(value, 0, 255); } }

        /// <summary>
        /// Leaves every channel at 0, alpha included.
        /// </summary>
        public MyColor()
        {
        }
        public MyColor(int A, int R, int G, int B)
        {
            this.A = A;
            this.R = R;
            this.G = G;
            this.B = B;
        }
        /// <summary>
        /// The cast truncates float channels instead of rounding them, so 254.9 becomes 254.
        /// </summary>
        public MyColor(float A, float R, float G, float B)
        {
            this.A = (int)A;
            this.R = (int)R;
            this.G = (int)G;
            this.B = (int)B;
        }

        public MyColor(int R, int G, int B) : this(255, R, G, B) { }
        public MyColor(int A, MyColor Color) : this(A, Color.R, Color.G, Color.B) { }


        /// <summary>
        /// A Unity alpha of 0.5 becomes 127.5 and truncates to 127, and ToUnityColor then turns
        /// that into 127/255, about 0.498.
        /// </summary>
        public MyColor(UnityEngine.Color UnityColor) : this(UnityColor.a * 255, UnityColor.r * 255, UnityColor.g * 255, UnityColor.b * 255) { }


        public static MyColor FromArgb(int A, int R, int G, int B) { return new MyColor(A, R, G, B); }
        public static MyColor FromArgb(int A, MyColor Color) { return new MyColor(A, Color); }
        public static MyColor FromArgb(int R, int G, int B) { return new MyColor(255, R, G, B); }

        public UnityEngine.Color ToUnityColor()
        {
            return new UnityEngine.Color(((float)R) / 255, ((float)G) / 255, ((float)B) / 255, ((float)A) / 255);
        }

    }
}
