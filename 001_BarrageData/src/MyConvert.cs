/*
 * Parses numbers written with '.' under any culture by swapping '.' for the current decimal
 * separator. For example, "1.5" becomes "1,5" where the separator is a comma.
 */
using System;
using System.Globalization;

namespace BarrageData
{
    public class MyConvert
    {
        /// <summary>
        /// Read once, when the class is first used, from the culture current at that moment.
        /// </summary>
        static string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        //解决convert不识别点号的问题
        public static float ToSingle(string Num)
        {
            return float.Parse(Num.Replace(".", separator));
        }
        public static double ToDouble(string Num)
        {
            return Convert.ToDouble(Num.Replace(".", separator));
        }
    }
}
