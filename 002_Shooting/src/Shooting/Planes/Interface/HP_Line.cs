/*
 * Tracks the current boss's HP for bar subclasses and fades a list of sprites with the boss. Each
 * Ctrl call copies Transparent/255 into their alpha and moves Transparent by 25, down with no boss
 * or up with one. It then takes MaxHP, the section HP and a climbing HP from the boss.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Shooting.Planes.Interface
{
    /// <summary>
    /// hp生命条基类
    /// </summary>
    public class HP_Line : BaseObject
    {
        public int HP
        {
            get
            {
                return hp;
            }
            set
            {
                if (value < 0)
                {
                    hp = 0;
                }
                else if (value > MaxHP)
                {
                    hp = MaxHP;
                }
                else
                {
                    hp = value;
                }
            }
        }
        public int MaxHP { set; get; }
        public int SubSectionHP { set; get; }

        private int hp;

        public List<SpriteRenderer> hpTransparentList;
        void Start()
        {
            
            MyStart();
            Transparent = 0;
        }
        // Update is called once per frame
        void Update()
        {
            MyUpdate(2);
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Alpha is written before Transparent changes below, so the sprites show the previous
            // call's value.
            for (int i = 0; i < hpTransparentList.Count; i++)
            {
                SpriteRenderer sprite = hpTransparentList[i];
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Transparent / 255);
            }

            //BOSS
            if (Boss == null)
            {
                Transparent -= 25;
                return;
            }

            Transparent += 25;
            MaxHP = Boss.MaxHP;
            // Zero while the boss is in a spell, otherwise the boss's SpellcardHP.
            SubSectionHP = Boss.OnSpell ? 0 : Boss.SpellcardHP;

            if (HP < (int)Boss.HealthPoint)
            {
                HP += 300;
            }
            else
            {
                HP = (int)Boss.HealthPoint;
            }
        }
    }
}
