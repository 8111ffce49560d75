/*
 * Shows the player's lives as icons: each frame, the first Life icons are enabled and the rest
 * disabled, with Life clamped to the icon count.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Shooting
{
    public class MyPlaneLifeLine : MonoBehaviour
    {
        //最大生命
        private int MaxLife;
        //当前生命
        private int Life;
        ///<summary>
        ///保存每个需要使用的Sprite
        ///</summary>
        public List<SpriteRenderer> LifeIconList = new List<SpriteRenderer>();

        void Start()
        {
            // The icon count is read once in Start, so icons added to the list later are not
            // counted.
            MaxLife = LifeIconList.Count;
        }

        void Update()
        {
            Life = Mathf.Clamp(GlobalDataPackage.PresentStageData.MyPlane.Life, 0, MaxLife);

            //当前生命的图标显示
            int i = 0;
            for (; i < Life; i++)
            {
                LifeIconList[i].enabled = true;
            }
            for (; i < MaxLife; i++)
            {
                LifeIconList[i].enabled = false;
            }
        }


    }
}
