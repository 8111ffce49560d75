/*
 * Shows the boss's remaining spell time as TextMeshPro text with two decimals, and hides it when
 * there is no boss. It sets its MoveToPoint target to y 4.1 during a spell and to 4.7 otherwise.
 * It plays warning sounds at whole multiples of 60 in the last 600 and tints the text redder as
 * time runs low. It fades while the plane is below -200, with the alpha taken from Transparent.
 */
using Shooting.Menu;
using TMPro;
using UnityEngine;

namespace Shooting.Interface
{
    public class SpellClockTMP : MonoBehaviour
    {
        float timeRemaining;
        float transparent;
        TextMeshPro TMP;
        MoveToPoint MP;

        public float TimeRemaining
        {
            get => timeRemaining;
            set => timeRemaining = Mathf.Clamp(value, 0, (5999 + 0.4f));
        }
        public float Transparent
        {
            get => transparent;
            set => transparent = Mathf.Clamp(value, 0, 255);
        }
        

        void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
            MP = GetComponent<MoveToPoint>();
        }

        void Update()
        {
            BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
            if (boss == null)
            {
                // With no boss, alpha 0 makes the text invisible, and the early return leaves the
                // time and text untouched.
                Transparent = 0;
                SetNumColor(Color.white);
                return;
            }

            if (MP != null)
            {
                MP.DestPoint = boss.OnSpell ? new Vector2(0, 4.1f) : new Vector2(0, 4.7f);
            } 

            TimeRemaining = boss.Time > boss.UnmatchedTime ? boss.SpellTime - boss.Time : boss.SpellTime - boss.UnmatchedTime;

            if (boss.Life > 0)
            {
                if (TimeRemaining <= 300)
                {
                    SetNumColor(new Color(255 / 255f, 100 / 255f, 100 / 255f));
                    // Float modulo matches only exact multiples. At 300, 240 and 180 it plays
                    // se_timeout, at 120 and 60 it plays se_timeout2, and 0 stays silent.
                    if (TimeRemaining > 0 && TimeRemaining % 60 == 0)
                    {
                        if (timeRemaining <= 120)
                        {
                            SoundManager.Instance.SoundPlay("se_timeout2.wav");
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_timeout.wav");
                        }
                    }
                }
                else if (TimeRemaining <= 600)
                {
                    SetNumColor(new Color(255 / 255f, 200 / 255f, 200 / 255f));
                    // This branch covers only values above 300, so it needs no zero check.
                    if (TimeRemaining % 60 == 0)
                    {
                        SoundManager.Instance.SoundPlay("se_timeout.wav");
                    }
                }
                else
                {
                    SetNumColor(Color.white);
                }
                SetNum();
            }

            // This is the mirror of SpellClock1's test: the text fades when the plane is low
            // rather than high, down to a floor of 50.
            if (GlobalDataPackage.PresentStageData.MyPlane.GamePosition.y < -200)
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
            TMP.color = UnityColor;
        }
        private void SetNum()
        {
            // 1500 / 60 formats as "25.00" and splits into "25" and "00". Invariant culture
            // guarantees the '.' separator, and the fraction is drawn 1.5 units smaller.
            string[] num = (TimeRemaining / 60).ToString("F2", System.Globalization.CultureInfo.InvariantCulture).Split('.');
            TMP.text = num[0]+"<size=-1.5>." + num[1]; 
        }


    }
}
