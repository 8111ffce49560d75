/*
 * Runs a Neko spell card. Init pulls its name from entry 5 of the shared table, points the boss at
 * (0, -112) with speed 4 and Armon 0.85, and creates the face picture, spell background, title and
 * attack text. Shoot spawns the 5F barrage controller once at Time 80, and every later call moves
 * the boss up and down.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_06 : BaseSpellCard
    {

        public SpellCardNeko_06() : base()
        {
        }

        public override void Init()
        {
            base.Init();

            SC_Name = GlobalDataPackage.PData.SCNameHL[5];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -112f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.85f;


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
                string Way = "UserBarrage/St0/FinBoss/5F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

    }
}
