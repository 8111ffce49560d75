/*
 * Turns a Color into text and back. Named colors become "NamedColor:Name" and all others become
 * "ARGBColor:A:R:G:B". DeserializeColor splits on ':' and dispatches on the first part, so the two
 * methods must agree on that layout.
 */
using System;
using System.Drawing;

namespace BarrageData
{
    public class ColorConverter
    {
        /// <summary>
        /// 序列化颜色
        /// 这可以将颜色结构扁平化成文本形式
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string SerializeColor(Color color)
        {
            // Named colors keep only their name, so Color.FromName can rebuild them. Example: an
            // unnamed color with A=255, R=10, G=20, B=30 gives "ARGBColor:255:10:20:30".
            if (color.IsNamedColor)
                return string.Format("{0}:{1}", ColorFormat.NamedColor, color.Name);
                                                    //枚举直接拿类似SWAMP，CMYK的变量名就可以了
            else
                return string.Format("{0}:{1}:{2}:{3}:{4}", ColorFormat.ARGBColor
                                    , color.A, color.R, color.G, color.B);
        }
        /// <summary>
        /// 反序列化颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color DeserializeColor(string color)
        {
            string[] colorPart = color.Split(':');  //扁平化--一维化
            // The format name is parsed ignoring case, and an unknown name makes Enum.Parse throw.
            switch ((ColorFormat)Enum.Parse(typeof(ColorFormat), colorPart[0], true))
            {
                case ColorFormat.NamedColor:
                    return Color.FromName(colorPart[1]);
                case ColorFormat.ARGBColor:
                    // Each channel must be 0–255, because byte.Parse throws on larger values,
                    // negative values or missing parts.
                    byte a = byte.Parse(colorPart[1]);//字符串中取"八位整数" 
                    byte r = byte.Parse(colorPart[2]);
                    byte g = byte.Parse(colorPart[3]);
                    byte b = byte.Parse(colorPart[4]);
                    return (Color.FromArgb(a, r, g, b));
                // Reached for any ColorFormat member other than the two handled above.
                default:
                    return Color.Empty;
            }
        }
    }
}
