/*
 * Shows the current boss's remaining lives as a row of icons and slides the row through
 * MoveToPointGame. Each frame, with a boss present, it targets its starting spot and enables one
 * icon per life. Without a boss, it targets a point one unit higher and disables every icon.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Shooting
{
    public class BossLifeLine : MonoBehaviour
    {

        //最大生命
        private int MaxLife;
        //当前生命
        private int Life;
        ///<summary>
        ///保存每个需要使用的Sprite
        ///</summary>
        public List<SpriteRenderer> LifeIconList = new List<SpriteRenderer>();
        //上一个boss
        private bool lastBoss;
        //控制变速移动
        private MoveToPointGame MTP;
        //控制移动量
        private Vector2 DestPoint1;
        private Vector2 DestPoint2;

        void Awake()
        {
            MaxLife = LifeIconList.Count;

            //重置位置
            for (int i = 0; i < MaxLife; i++)
            {
                // Lays the icons out 0.3 units apart along x, so four icons sit at 0, 0.3, 0.6 and
                // 0.9.
                LifeIconList[i].transform.localPosition = new Vector3(i * 0.3f, 0, 0);
            }

            MTP = GetComponent<MoveToPointGame>();
            DestPoint1 = transform.localPosition;
            DestPoint2 = DestPoint1 + new Vector2(0, 1);
            MTP.DestPoint = DestPoint1;
        }
        void Update()
        {
            if (GlobalDataPackage.PresentStageData.Boss == null)
            {
                //收回
                MTP.DestPoint = DestPoint2;

                Life = 0;
                lastBoss = false;
            }
            else
            {
                //释放
                MTP.DestPoint = DestPoint1;
                // Clamped to the icon count, so a boss with 7 lives and 5 icons shows 5, and
                // negative lives show none.
                Life = Mathf.Clamp(GlobalDataPackage.PresentStageData.Boss.Life, 0, MaxLife);
                lastBoss = true;
            }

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


        private void SetIcon()
        {
            for (int i = 0; i < MaxLife; i++)
            {
                LifeIconList[i].sprite = GlobalDataPackage.PresentStageData.Boss.TxtureObject;
            }
        }
    }
}
