/*
 * Scales its object along x to show the current boss's HP, read from the stage data each frame;
 * the bar rises by up to 300 per frame and drops straight to the real value.
 */
using UnityEngine;

namespace Shooting
{
    public class BossHPLine_H : MonoBehaviour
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
        private int lineValue;
        public int LineValue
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
        public int MaxValue;


        void Awake()
        {
            OriginScale = transform.localScale;
        }
        void Update()
        {
            // With no boss, the scale keeps whatever it was last set to.
            if (StageData.Boss == null)
            {
                return;
            }
            //获取值
            MaxValue = StageData.Boss.MaxHP;
            // Example: from 0 with HP 900, the bar shows 300, 600 and 900 on successive frames;
            // any fall in HP is applied at once.
            if (LineValue < (int)StageData.Boss.HealthPoint)
                LineValue += 300;
            else
            {
                LineValue = (int)StageData.Boss.HealthPoint;
            }

            //按比例缩放
            transform.localScale = new Vector2(OriginScale.x * LineValue / MaxValue, OriginScale.y);
        }

    }
}
