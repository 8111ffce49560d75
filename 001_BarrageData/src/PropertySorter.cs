/*
 * Lets a property table list an object's properties in a chosen order. PropertyOrderAttribute
 * marks a property with a number, and PropertySorter, when used as a type converter, sorts the
 * properties by that number.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace BarrageData
{
    /// <summary> 属性在属性表中的次序 </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public int Order { get; private set; }
        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }
    }

    /// <summary> 按 PropertyOrder 排列属性的类型转换器，没有次序的属性排在最后 </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            // Each property gets its Order, or int.MaxValue when unmarked. Sorting by Order and
            // then by original index keeps ties in their first order: properties A(2),
            // B(unmarked), C(1) come out as C, A, B.
            string[] names = pdc.Cast<PropertyDescriptor>()
                .Select((pd, index) => new { pd.Name, index, Order = (pd.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute)?.Order ?? int.MaxValue })
                .OrderBy(p => p.Order).ThenBy(p => p.index)
                .Select(p => p.Name).ToArray();
            return pdc.Sort(names);
        }
    }
}
