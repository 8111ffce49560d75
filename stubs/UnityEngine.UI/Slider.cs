// Stand-in for Unity's UnityEngine.UI.Slider (UI package), which can't be had here.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A left-to-right slider: value kept in [minValue, maxValue] (whole numbers if asked);
    /// Left/Right moves change it, Up/Down navigate.
    /// </summary>
    public class Slider : Selectable
    {
        private float m_MinValue = 0;
        private float m_MaxValue = 1;
        private bool m_WholeNumbers = false;
        private float m_Value;

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set
            {
                m_WholeNumbers = value;
                Set(m_Value);
            }
        }

        public virtual float value
        {
            get { return m_WholeNumbers ? (float)System.Math.Round(m_Value) : m_Value; }
            set { Set(value); }
        }

        /// <summary>
        /// Unity's Slider also raises onValueChanged and redraws its fill and handle when the value
        /// changes; this stub only clamps the value, rounds it when wholeNumbers is set, and stores
        /// it.
        /// </summary>
        private void Set(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
            {
                newValue = (float)System.Math.Round(newValue);
            }
            m_Value = newValue;
        }

        private float stepSize
        {
            get { return m_WholeNumbers ? 1 : (m_MaxValue - m_MinValue) * 0.1f; }
        }

        public override void OnMove(AxisEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                base.OnMove(eventData);
                return;
            }
            switch (eventData.moveDir)
            {
                case MoveDirection.Left:
                    Set(value - stepSize);
                    break;
                case MoveDirection.Right:
                    Set(value + stepSize);
                    break;
                default:
                    base.OnMove(eventData);
                    break;
            }
        }
    }
}
