/*
 * Runs a timed Neko spell card, built on BaseTimeSC rather than BaseSpellCard, during which the
 * boss's hit check stays off. Init names it from entry 8, moves the boss to (0, -32) and disables
 * hits. At Time 40, Shoot sets a negative transparency velocity and turns off warping and the back
 * fire. At Time 80 it starts four barrage files together, and GiveEndEffect reverses the Time 40
 * switches.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_09 : BaseTimeSC
    {

        public SpellCardNeko_09() : base()
        {
        }

        public override void Init()
        {
            base.Init();


            SC_Name = GlobalDataPackage.PData.SCNameHL[8];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0f, -32f);
            Boss.Velocity = 3f;
            Boss.Armon = 1f;
            Boss.HitEnabled = false;

            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            GameObject.Instantiate(Boss.SpellBackground);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);

        }

        public override void Shoot()
        {

            if (Time == 40)
            {
                // These switches pair with the ones in GiveEndEffect, which sets them back, so a
                // change here needs the matching change there.
                Boss.HitEnabled = false;
                Boss.TransparentVelocity = -5f;
                WarpController.WarpEnabled = false;
                Boss.BackFire.SetActive(false);
            }

            if (Time == 80)
            {
                // All four controllers start on the same call at the same point, so their patterns
                // overlap from the first frame.
                CS_Data L;
                //путь к файлу
                string Way = "UserBarrage/St0/FinBoss/8F.brg";
                L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);

                Way = "UserBarrage/St0/FinBoss/8F-1.brg";
                L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);

                Way = "UserBarrage/St0/FinBoss/8F-2.brg";
                L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);

                Way = "UserBarrage/St0/FinBoss/8F-3.brg";
                L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

        }

        public override void GiveEndEffect()
        {
            // The base end effect runs first. Then an energy-charge effect in colour (160, 255,
            // 255) appears at the boss's position, and the 3D background is switched on.
            base.GiveEndEffect();
            ObjectManager.Instance.Generate_EnergyCharge(new MyColor(160, 255, 255).ToUnityColor(), Boss.GamePosition);

            Boss.HitEnabled = false;
            Boss.TransparentVelocity = 20f;
            WarpController.WarpEnabled = true;
            Boss.BackFire.SetActive(true);
            Background3D_Manager.Instance.Enabled3D = true;

        }
    }
}
