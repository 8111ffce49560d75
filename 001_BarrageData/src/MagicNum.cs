/*
 * Sentinel numbers. MyAngle and MyDouble compare Value with followsMyPlane to print a label.
 */
using System;

namespace BarrageData
{
    [Serializable]
    public class MagicNum
    {
        public static readonly int followsMyPlane = -99999;
        public static readonly int followsEmitter = -99998;
    }
}
