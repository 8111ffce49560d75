/*
 * Shows the current boss's remaining spell time as sprite digits through BaseTextImage. The digits
 * turn redder as time runs low and fade while the player's plane is high on screen. Each frame it
 * derives the time from the boss, picks a color, and writes the number. It then moves Transparent,
 * which feeds the alpha of the next color update.
 */
using Shooting.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Interface
{
    public class SpellClock1 : MonoBehaviour
    {
        public BaseTextImage TextGroup;
        public List<SpriteRenderer> NumList;
        public SpriteRenderer NumDot;

        float timeRemaining;
        float transparent;
        public float TimeRemaining
        {
            get => timeRemaining;
            // A negative result reads as 0, and the value cannot exceed the fixed cap.
            set => timeRemaining = Mathf.Clamp(value, 0, (5999 + 0.4f));
        }
        public float Transparent
        {
            get => transparent;
            set => transparent = Mathf.Clamp(value, 0, 255);
        }

        void Awake()
        {
            // Replaces any TextGroup assigned in the inspector with the component on this object.
            TextGroup = GetComponent<BaseTextImage>();
        }

        void Update()
        {
            BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
            if (boss == null)
            {
                return;
            }

            // Until boss.Time passes UnmatchedTime, the clock holds at SpellTime - UnmatchedTime,
            // then counts down. For example, SpellTime 1800, UnmatchedTime 120 and Time 300 give
            // 1500.
            TimeRemaining = boss.Time > boss.UnmatchedTime ? boss.SpellTime - boss.Time : boss.SpellTime - boss.UnmatchedTime;

            // Once the boss has no life left, the digits and color stop updating and keep their
            // last state.
            if (boss.Life > 0)
            {
                if (TimeRemaining <= 300)
                {
                    SetNumColor(new Color(255 / 255f, 100 / 255f, 100 / 255f));
                }
                else if (TimeRemaining <= 600)
                {
                    SetNumColor(new Color(255 / 255f, 200 / 255f, 200 / 255f));
                }
                else
                {
                    SetNumColor(Color.white);
                }
                SetNum();
            }

            // Color is applied before this step, so the alpha on screen lags one frame behind.
            // Transparent drops 10 per frame to a floor of 50 and rises 10 per frame up to 255.
            if (GlobalDataPackage.PresentStageData.MyPlane.GamePosition.y > 200)
            {
                Transparent -= 10;
                if (Transparent < 50)
                {
                    Transparent = 50;
                }
            }
            else
            {
                Transparent += 10;
            }

        }

        private void SetNumColor(Color UnityColor)
        {
            UnityColor.a = Transparent / 255;
            for (int i = 0; i < NumList.Count; i++)
            {
                NumList[i].color = UnityColor;
            }
            NumDot.color = UnityColor;
        }
        private void SetNum()
        {
            // Whole units of 60, truncated: 1500 shows 25, and 1559 also shows 25.
            TextGroup.Num = (int)(TimeRemaining / 60);
        }

    }
}
