/*
 * Runs the Neko spell card named by entry 7 of the shared table, with the boss aimed at (0, -112),
 * speed 4 and Armon 0.9. Init also spawns the face picture, background, title and attack text.
 * Shoot creates the 7F barrage controller once at Time 80, at the same point the boss heads for,
 * and then keeps the boss bobbing.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_08 : BaseSpellCard
    {

        public SpellCardNeko_08() : base()
        {
        }

        public override void Init()
        {
            base.Init();

            SC_Name = GlobalDataPackage.PData.SCNameHL[7];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -112f);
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

            if (Time == 80)
            {
                //路径到文件
                string Way = "UserBarrage/St0/FinBoss/7F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

    }
}
