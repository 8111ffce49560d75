/*
 * Runs one spell card of the Neko boss. Init takes its name from entry 1 of the shared name table,
 * sends the boss toward (0, -120), and spawns the face, background, title and attack-text objects.
 * Shoot starts one barrage file at Time 80 and then keeps the boss bobbing.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_02 : BaseSpellCard
    {
        public SpellCardNeko_02() : base()
        {
        }

        public override void Init()
        {
            base.Init();


            SC_Name = GlobalDataPackage.PData.SCNameHL[1];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -120f);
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

            // This fires on one call only, the one where Time equals exactly 80; the bobbing above
            // begins on the call after it.
            if (Time == 80)
            {
                //путь к файлу
                string Way = "UserBarrage/St0/FinBoss/1F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), true, false);
            }

        }

    }
}
