/*
 * Scales its object along x to show Value as a fraction of MaxValue, using the scale captured in
 * Awake as full length; other scripts write both values each frame.
 */
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// 自动适应范围的进度条
    /// </summary>
    public class BaseLine : MonoBehaviour
    {
        //返回阶段数据包
        public StageDataPackage StageData
        {
            get
            {
                return GlobalDataPackage.PresentStageData;
            }
        }
        //基础大小
        public Vector2 OriginScale;
        //线段要显示的值
        [SerializeField]
        private int lineValue;
        /// <summary>
        /// Setting clamps to 0..MaxValue using the MaxValue at that moment; a later MaxValue change
        /// does not re-clamp the stored value.
        /// </summary>
        public int Value
        {
            set
            {
                //控制范围
                if (value < 0)
                {
                    lineValue = 0;
                }
                else if (value > MaxValue)
                {
                    lineValue = MaxValue;
                }
                else
                    lineValue = value;
            }
            get
            {
                return lineValue;
            }

        }
        //线段要显示的最大值
        [SerializeField]
        private int maxValue = 1;
        public int MaxValue
        {
            // Zero or negative becomes 1, so the division in Update never divides by zero.
            set
            {
                //控制范围
                maxValue = value <= 0 ? 1 : value;
            }
            get
            {
                return maxValue;
            }

        }


        void Awake()
        {
            OriginScale = transform.localScale;
        }
        /// <summary>
        /// Example: OriginScale.x 2, Value 3 and MaxValue 4 give an x scale of 2*3/4 = 1.5.
        /// </summary>
        void Update()
        {
            //按比例缩放
            transform.localScale = new Vector2(OriginScale.x * Value / MaxValue, OriginScale.y);
        }

    }
}
