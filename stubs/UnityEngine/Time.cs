// Stand-in for Unity's UnityEngine.Time (Unity can't run here). One frame is 1/60 s of
// unscaled time; the fixed step (1/60 s) follows the scaled clock, as Unity's does.
using System.Diagnostics;

namespace UnityEngine
{
    public class Time
    {
        internal const double FrameLength = 1.0 / 60.0;

        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        internal static double s_Time;
        private static double s_FixedTime;
        private static double s_UnscaledTime;
        private static double s_DeltaTime;
        private static bool s_InFixedStep;
        private static float s_TimeScale = 1f;
        private static double s_FixedDeltaTime = FrameLength;
        private static int s_FrameCount;

        /// <summary>Scaled seconds of this frame; in FixedUpdate, the fixed step.</summary>
        public static float deltaTime => (float)(s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime);

        public static float fixedDeltaTime
        {
            get { return (float)s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount => s_FrameCount;

        /// <summary>Scaled seconds since start; in FixedUpdate, fixedTime.</summary>
        public static float time => (float)(s_InFixedStep ? s_FixedTime : s_Time);

        public static float fixedTime => (float)s_FixedTime;

        public static float unscaledTime => (float)s_UnscaledTime;

        /// <summary>Real (wall-clock) seconds since start or since Engine.Reset.</summary>
        public static float realtimeSinceStartup => (float)s_Clock.Elapsed.TotalSeconds;

        internal static void BeginFrame()
        {
            s_FrameCount++;
            s_UnscaledTime += FrameLength;
            s_DeltaTime = FrameLength * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        internal static bool BeginFixedStep()
        {
            if (s_FixedDeltaTime <= 0 || s_FixedTime + s_FixedDeltaTime > s_Time + 1e-9)
                return false;
            s_FixedTime += s_FixedDeltaTime;
            s_InFixedStep = true;
            return true;
        }

        internal static void EndFixedStep()
        {
            s_InFixedStep = false;
        }

        internal static void Reset()
        {
            s_Clock.Restart();
            s_Time = 0;
            s_FixedTime = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0;
            s_InFixedStep = false;
            s_TimeScale = 1f;
            s_FixedDeltaTime = FrameLength;
            s_FrameCount = 0;
        }
    }
}
