/*
 * Draws Num as digit sprites, one SpriteRenderer per digit, and fades thousands separators in or
 * out by digit count. Each frame it drops the sign, keeps the last SpriteRenderers.Length digits
 * zero-padded and gives each renderer the matching NumSprite. It can also hide leading zeros, and
 * then it sets the comma alphas.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Shooting.Interface
{
    /// <summary>
    /// 在控件组里显示和设置数字 显示由精灵组成的数字
    /// </summary>
    public class BaseTextImage : MonoBehaviour
    {
        public Sprite[] NumSprite;
        public SpriteRenderer[] SpriteRenderers;	//保存要使用的控件组
        public long Num;					//保存要显示的数值
        public bool DeletLeadingZero;		//删除前导的0
        public SpriteRenderer[] Commas;
        [SerializeField] public Dictionary<string, Sprite> SpriteDic = new Dictionary<string, Sprite>();

        void Start()
        {

        }
        void Update()
        {
            //获取字符数
            int Size = SpriteRenderers.Length;
            //使用D修饰符来获取定长的字符串
            if (Num < 0)
            {
                Num = -Num;
            }
            // "D" pads with leading zeros to the renderer count, e.g. Num 42 with six renderers
            // gives "000042"; a longer value keeps its last digits, e.g. 1234567 gives "234567".
            char[] TrueNum = (Num % (long)System.Math.Pow(10, Size)).ToString("D" + Size.ToString()).ToCharArray();



            //循环，对每一个Sprite控件执行设置图片的操作
            for (int i = 0; i < Size; i++)
            {
                // Each digit character indexes NumSprite directly, so NumSprite must hold ten
                // sprites ordered 0 to 9.
                SpriteRenderers[i].sprite = NumSprite[int.Parse(TrueNum[i].ToString())];
            }

            if (DeletLeadingZero)
            {
                //去除多余的前导的零
                int i = 0;
                // Both loops stop before the last renderer, so zero still shows one 0 and the last
                // renderer's enabled state is never changed here. For 000420, the first three
                // renderers are hidden.
                for (; i < TrueNum.Length - 1; i++)
                {
                    if (TrueNum[i] != '0')
                    {
                        break;
                    }
                    SpriteRenderers[i].enabled = false;
                }
                for (; i < TrueNum.Length - 1; i++)
                {
                    SpriteRenderers[i].enabled = true;
                }
            }
            // Counted from the full Num, not the truncated digits, and used for the comma
            // thresholds: 12345 has 5 digits, so the first comma stays visible and the second and
            // third are hidden.
            int DigitCount = Num.ToString().Length;


            for (int i = 0; i < Commas.Length; i++)
            {
                Color col = Commas[i].color;
                col.a = 1;
                Commas[i].color = col;
            }

            if (DigitCount <= 3 && Commas.Length > 0)
            {
                Color col = Commas[0].color;
                col.a = 0;
                Commas[0].color = col;
            }
            if (DigitCount <= 6 && Commas.Length > 1)
            {
                Color col = Commas[1].color;
                col.a = 0;
                Commas[1].color = col;
            }
            if (DigitCount <= 9 && Commas.Length > 2)
            {
                Color col = Commas[2].color;
                col.a = 0;
                Commas[2].color = col;
            }

        }
    }
}
