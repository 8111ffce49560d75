/*
 * An angle value with a mode, shown in a property grid. ToString prints a fixed label instead of
 * the number when Value equals the followsMyPlane sentinel.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    [Serializable]
    [Description("自定义角度")]
    public struct MyAngle
    {
        [DisplayName("角度")]
        public double Value { get; set; }
        [DisplayName("模式")]
        public AngleMode mode { get; set; }
        public override string ToString()
        {
            if (this.Value == MagicNum.followsMyPlane)
            {
                return "自机";
            }
            else
                return this.Value.ToString();
        }
    }
}
