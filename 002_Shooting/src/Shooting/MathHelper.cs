/*
 * Clamp limits Value to the inclusive range Min to Max, so Clamp(12, 0, 10) gives 10.
 */
namespace Shooting
{
    public static class MathHelper
    {
        public static int Clamp(int Value, int Min, int Max)
        {
            if (Value < Min) return Min;
            if (Value > Max) return Max;
            return Value;
        }
    }
}
