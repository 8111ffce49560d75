/*
 * Shows the player's spell count as icons: each frame, the first Spell icons are enabled and the
 * rest disabled.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Shooting
{
    public class MyPlaneSpellLine : MonoBehaviour
    {
        //最大符卡数
        private int MaxSpell;
        //当前符卡数
        private int Spell;
        ///<summary>
        ///保存每个需要使用的Sprite
        ///</summary>
        public List<SpriteRenderer> SpellIconList = new List<SpriteRenderer>();

        void Start()
        {
            MaxSpell = SpellIconList.Count;
        }

        void Update()
        {
            // Clamped to the icon count: 5 spells with 3 icons shows all 3, and a negative count
            // shows none.
            Spell = Mathf.Clamp(GlobalDataPackage.PresentStageData.MyPlane.Spell, 0, MaxSpell);

            //当前符卡数的图标显示
            int i = 0;
            for (; i < Spell; i++)
            {
                SpellIconList[i].enabled = true;
            }
            for (; i < MaxSpell; i++)
            {
                SpellIconList[i].enabled = false;
            }
        }


    }
}
