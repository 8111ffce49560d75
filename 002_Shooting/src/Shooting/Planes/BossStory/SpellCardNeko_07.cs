/*
 * Sets up and runs the Neko spell card named by entry 6 of the shared table. Init places the boss
 * target at (0, -112), sets speed 4 and Armon 0.9, and spawns the usual face, background and title
 * objects. Shoot then starts the 6F barrage at Time 80 and bobs the boss on every later call.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_07 : BaseSpellCard
    {

        public SpellCardNeko_07() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            

            SC_Name = GlobalDataPackage.PData.SCNameHL[6];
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
            // The cast needs Boss to be a BaseBossTouhou.
            if (Time > 80)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            if (Time == 80)
            {
                //路径到文件
                string Way = "UserBarrage/St0/FinBoss/6F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

    }
}
