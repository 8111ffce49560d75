/*
 * Returns the DescriptionAttribute text of an enum member's field, or the member name if it has
 * none. EventData builds its readable summary from these texts.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    public class EnumService
    {
        public static string GetEnumDescription(Enum enumValue)
        {
            string value = enumValue.ToString();
            System.Reflection.FieldInfo field = enumValue.GetType().GetField(value);
            object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0) return value;
            return ((DescriptionAttribute)objs[0]).Description;
        }
    }
}
