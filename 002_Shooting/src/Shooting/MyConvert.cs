/*
 * Parses dot-decimal number strings under any culture by swapping the dot for the current
 * culture's decimal separator.
 */
namespace Shooting
{
    public class MyConvert
    {
        static string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        public static float ToSingle(string Num)
        {
            return float.Parse(Num.Replace(".", separator));
        }
    }
}
