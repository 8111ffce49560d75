/*
 * Holds an int Value. ToString shows a fixed label for the followsMyPlane sentinel and the number
 * otherwise.
 */
using System.Drawing.Design;

namespace BarrageData
{
    public struct MyDouble
    {
        public int Value { get; set; }
        public override string ToString()
        {
            if (this.Value == MagicNum.followsMyPlane)
            {
                return "指向自机";
            }
            else
                return this.Value.ToString();
        }
    }
}
