// Stand-in for Unity's UnityEngine.Random (Unity can't run here): a seeded generator as documented.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // 0.0 and 1.0 both included, as documented.
        public static float value => (float)(generator.Next() / (double)(int.MaxValue - 1));

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        // The maximum is excluded; when min equals max, min is returned.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            if (minInclusive < maxExclusive)
            {
                return (int)(minInclusive + (long)(generator.NextDouble() * ((long)maxExclusive - minInclusive)));
            }
            // A reversed range gives a value in (max, min], as documented.
            return (int)(minInclusive - (long)(generator.NextDouble() * ((long)minInclusive - maxExclusive)));
        }
    }
}
