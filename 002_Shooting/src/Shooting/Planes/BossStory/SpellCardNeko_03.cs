/*
 * Drives another Neko spell card. Init reads entry 2 of the shared name table for the title, aims
 * the boss at (0, -32) at speed 4, and spawns the face picture, background and title objects.
 * Shoot loads the 2F barrage at Time 80 and, from the next call on, moves the boss up and down.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_03 : BaseSpellCard
    {
        public SpellCardNeko_03() : base()
        {
        }

        public override void Init()
        {
            base.Init();


            SC_Name = GlobalDataPackage.PData.SCNameHL[2];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -32f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.85f;


            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            GameObject.Instantiate(Boss.SpellBackground);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);
        }

        public override void Shoot()
        {
            // The cast needs Boss to be a BaseBossTouhou, or it throws.
            if (Time > 80)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            if (Time == 80)
            {
                //путь к файлу
                string Way = "UserBarrage/St0/FinBoss/2F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

    }
}
