/*
 * Extends System.Random so the Next overloads and NextSingle also store a value in ranValue, which
 * callers can read back afterwards. The float overloads truncate their bounds to int before
 * drawing.
 */
using System;
using UnityEngine;

namespace Shooting
{
    [Serializable]
    public class MyRandom : System.Random
    {
        /// <summary>
        /// Holds the last integer from Next. NextSingle stores its float times 100, truncated, and
        /// NextBytes resets it to 0.
        /// </summary>
        public int ranValue { get; private set; }

        public MyRandom() : base()
        {

        }
        public MyRandom(int Seed) : base(Seed)
        {

        }
        public override int Next()
        {
            ranValue = base.Next();
            return ranValue;
        }
        public override int Next(int maxValue)
        {
            ranValue = base.Next(maxValue);
            return ranValue;
        }
        public int Next(float maxValue)
        {
            // The cast truncates toward zero: 3.9 becomes 3, so results fall in 0..2.
            ranValue = base.Next((int)maxValue);
            return ranValue;
        }
        public override int Next(int minValue, int maxValue)
        {
            ranValue = base.Next(minValue, maxValue);
            return ranValue;
        }
        public int Next(float minValue, float maxValue)
        {
            ranValue = base.Next((int)minValue, (int)maxValue);
            return ranValue;
        }

        public float NextSingle()
        {
            float ranFloat = (float)NextDouble();
            // For example, 0.4567 stores 45, so ranValue stays in 0..99.
            ranValue = (int)(ranFloat * 100);
            return ranFloat;
        }
        public override void NextBytes(byte[] buffer)
        {
            ranValue = 0;
            base.NextBytes(buffer);
        }
        public float NextPMDouble()
        {
            // Maps [0,1) to [-1,1): 0 gives -1 and 0.75 gives 0.5.
            return 2f * NextSingle() - 1f;
        }
    }
}
