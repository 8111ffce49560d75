/*
 * A floating score popup. Init splits ScoreValue into digit characters and gives each slot in
 * NumSpriteList the matching font sprite. It hides the unused slots and sets the popup moving at
 * speed 1 in direction -π/2. Ctrl then fades the digits and the plus sign together through the
 * shared Transparent value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shooting
{
    public class ItemScore : BaseEffect
    {
        [SerializeField]//改为在unity内部输入
        private SpriteRenderer NumPlusSprite;
        [SerializeField]//改为在unity内部输入
        private List<SpriteRenderer> NumSpriteList;
        [SerializeField]//改为在unity内部输入
        private char[] ScoreCharArray;
        public long ScoreValue;

        public override void Init()
        {
            base.Init();
            AsBackground = true;
            LifeTime = 50;
            Active = false;
            // ScoreValue must be set before Init. For example, 1200 becomes '1','2','0','0', which
            // needs at least four NumSpriteList entries or the index goes out of range.
            ScoreCharArray = ScoreValue.ToString().ToCharArray();
            AngleWithDirection = false;
            Angle = Mathf.PI/2;
            Direction = -Mathf.PI/2;
            Velocity = 1;
            // -255 / 50 = -5.1 per step, a full 255 alpha range across the 50-step LifeTime.
            TransparentVelocity = -255f / LifeTime;
            for (int i = 0; i < ScoreCharArray.Length; i++)
            {
                NumSpriteList[i].sprite = SpriteManager.Instance.GetSprite("ScoreFont_" + ScoreCharArray[i].ToString());
                NumSpriteList[i].color = UnityColor;
            }
            NumPlusSprite.color = UnityColor;
            for (int i = ScoreCharArray.Length; i < NumSpriteList.Count; i++)
            {
                NumSpriteList[i].color = new Color(0, 0, 0, 0);
            }
        }
        public override void Ctrl()
        {
            base.Ctrl();
            for (int i = 0; i < ScoreCharArray.Length; i++)
            {
                NumSpriteList[i].color = new Color(UnityColor.r, UnityColor.g, UnityColor.b, Transparent / 255f);
            }
            NumPlusSprite.color = new Color(UnityColor.r, UnityColor.g, UnityColor.b, Transparent / 255f);
        }
    }
}
