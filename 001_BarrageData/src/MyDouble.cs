using System.Drawing.Design;

namespace BarrageData
{
    public struct MyDouble
    {
        public int Value { get; set; }
        public override string ToString()
        {
            string result;
            // Only the exact sentinel -99999 prints the aim-at-player text instead of the number.
            if (this.Value == MagicNum.followsMyPlane)
            {
                result = "指向自机";
            }
            else
                result = this.Value.ToString();
            return result;
        }
    }
}
