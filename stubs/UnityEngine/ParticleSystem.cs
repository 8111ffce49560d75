// Stand-in for Unity's ParticleSystem and its modules (Unity can't run here): the settings the game
// writes are kept on the system and read back; no particles are simulated or drawn.
namespace UnityEngine
{
    /// <summary>
    /// Only two of Unity's curve modes exist here; Unity also has Curve (1) and TwoCurves (2),
    /// which this stub cannot represent because it stores no curves, only constants.
    /// </summary>
    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        TwoConstants = 3
    }

    /// <summary>
    /// Unity also has Gradient, TwoGradients and RandomColor modes; this stub keeps no gradients,
    /// so only a single colour or a pair of colours can be stored.
    /// </summary>
    public enum ParticleSystemGradientMode
    {
        Color = 0,
        TwoColors = 2
    }

    public class ParticleSystem : Component
    {
        private MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);
        private MinMaxCurve m_RateOverTime = new MinMaxCurve(10f);
        private int m_BurstCount;
        private bool m_EmissionEnabled = true;

        // Modules are views on the system: setting a property through a copy of the struct
        // changes the system, as in Unity.
        public MainModule main => new MainModule(this);

        public EmissionModule emission => new EmissionModule(this);

        /// <summary>
        /// Only startColor is kept here, while Unity's MainModule carries many more settings, such
        /// as duration, start lifetime, start speed and start size.
        /// </summary>
        public struct MainModule
        {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxGradient startColor
            {
                get { return m_System.m_StartColor; }
                set { m_System.m_StartColor = value; }
            }
        }

        /// <summary>
        /// Unity's EmissionModule also has rateOverDistance and burst accessors such as SetBursts;
        /// this stub stores only the enabled flag, the rate over time and a bare burst count.
        /// </summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled
            {
                get { return m_System.m_EmissionEnabled; }
                set { m_System.m_EmissionEnabled = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return m_System.m_RateOverTime; }
                set { m_System.m_RateOverTime = value; }
            }

            public int burstCount
            {
                get { return m_System.m_BurstCount; }
                set { m_System.m_BurstCount = value; }
            }
        }

        public struct MinMaxCurve
        {
            private ParticleSystemCurveMode m_Mode;
            private float m_ConstantMin;
            private float m_ConstantMax;

            public MinMaxCurve(float constant)
            {
                m_Mode = ParticleSystemCurveMode.Constant;
                m_ConstantMin = constant;
                m_ConstantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                m_Mode = ParticleSystemCurveMode.TwoConstants;
                m_ConstantMin = min;
                m_ConstantMax = max;
            }

            public ParticleSystemCurveMode mode => m_Mode;

            public float constant
            {
                get { return m_ConstantMax; }
                set { m_ConstantMax = value; }
            }

            public float constantMin
            {
                get { return m_ConstantMin; }
                set { m_ConstantMin = value; }
            }

            public float constantMax
            {
                get { return m_ConstantMax; }
                set { m_ConstantMax = value; }
            }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            private ParticleSystemGradientMode m_Mode;
            private Color m_ColorMin;
            private Color m_ColorMax;

            public MinMaxGradient(Color color)
            {
                m_Mode = ParticleSystemGradientMode.Color;
                m_ColorMin = color;
                m_ColorMax = color;
            }

            public MinMaxGradient(Color min, Color max)
            {
                m_Mode = ParticleSystemGradientMode.TwoColors;
                m_ColorMin = min;
                m_ColorMax = max;
            }

            public ParticleSystemGradientMode mode => m_Mode;

            public Color color
            {
                get { return m_ColorMax; }
                set { m_ColorMax = value; }
            }

            public Color colorMin
            {
                get { return m_ColorMin; }
                set { m_ColorMin = value; }
            }

            public Color colorMax
            {
                get { return m_ColorMax; }
                set { m_ColorMax = value; }
            }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }
}
