/*
 * Runs a Neko spell card that holds the boss near (0, -112). Init names it from entry 4 of the
 * shared table, sets speed 4 and Armon 0.9, and spawns the face, background and title objects.
 * Shoot loads the 4F barrage once at Time 80, centred on the boss's start point, and bobs the boss
 * afterwards.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_05 : BaseSpellCard
    {

        public SpellCardNeko_05() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            

            SC_Name = GlobalDataPackage.PData.SCNameHL[4];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -112);
            Boss.Velocity = 4f;
            Boss.Armon = 0.9f;


            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            GameObject.Instantiate(Boss.SpellBackground);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);
        }

        public override void Shoot()
        {
            if (Time > 80)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            // The barrage appears only if some call sees Time equal to exactly 80.
            if (Time == 80)
            {
                //路径到文件
                string Way = "UserBarrage/St0/FinBoss/4F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

    }
}
