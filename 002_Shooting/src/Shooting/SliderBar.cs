/*
 * Places a slider knob on its local X axis in proportion to CurrentValue over MaxValue, recomputed
 * at start and every frame.
 */
using UnityEngine;

namespace Shooting
{
    public class SliderBar : MonoBehaviour
    {        /// <summary>
        /// 滑钮游戏物体
        /// </summary>
        public GameObject Slider;
        /// <summary>
        /// 当前值
        /// </summary>
        public float CurrentValue;
        /// <summary>
        /// 最大移动大小
        /// </summary>
        public float MaxPosX = 1.0f;
        /// <summary>
        /// 最大值（不得小于0）
        /// </summary>
        public float MaxValue = 10000;

        private void Start()
        {
            SetSliderPosition();
        }

        void Update()
        {
            SetSliderPosition();
        }

        void SetSliderPosition()
        {
            // A zero or negative maximum would divide by zero or reverse the direction, so the
            // knob is left where it is.
            if (MaxValue <= 0)
            {
                return;
            }
            if (Slider == null)
            {
                return;
            }
            // For example, with MaxPosX 1, CurrentValue 2500 and MaxValue 10000, X is 0.25. The
            // value is not clamped, so a value above MaxValue puts the knob past MaxPosX.
            var X = MaxPosX * CurrentValue / MaxValue;
            Slider.transform.localPosition = new Vector3(X, 0, 0);
        }
    }
}
