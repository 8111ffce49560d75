/*
 * Runs the final Neko spell card, worth a base score of 40,000,000. Shoot starts the 9F-0 barrage
 * at Time 80 and 9F at Time 160, then bobs the boss and tests player shots against two eye zones.
 * Four more barrages follow as health falls through fifths of SpellcardHP or time limits pass, and
 * ClearEmitter wipes enemies and bullets before each one.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_10 : BaseSpellCard
    {

        /// <summary>
        /// Phase counter that runs from 0 to 4; each value has exactly one branch that moves it on.
        /// </summary>
        private int flag = 0;

        public SpellCardNeko_10() : base()
        {
        }

        public override void Init()
        {
            base.Init();

            BaseScore = 40000000;
            SC_Name = GlobalDataPackage.PData.SCNameHL[9];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            
            Boss.DestPoint = new Vector2(0f, -32f);
            Boss.Velocity = 4f;
            Boss.Armon = 1f;
            Boss.HitEnabled = true;


            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            // Boss must be a BossNeko02 here, or the cast throws.
            GameObject.Instantiate(((Shooting.Planes.BossStory.BossNeko02)Boss).SpellBackground1);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);
        }

        public override void Shoot()
        {

            // Armon is recomputed at the start of every call: 0.95 while SpellList has entries and
            // 0.86 otherwise. The values set in Init and at Time 160 therefore last only until the
            // next call.
            if (SpellList.Count > 0)
            {
                Boss.Armon = 0.95f;
            }
            else
            {
                Boss.Armon = 0.86f;
            }

            if (Time > 160)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
                HitCheckQBEye();
            }


            if (Time == 80)
            {
                Boss.DestPoint = new Vector2(0f, -112f);
                Boss.Velocity = 2.5f;
                //путь к файлу
                string Way = "UserBarrage/St0/FinBoss/9F-0.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }
            
            else if (Time == 160)
            {
                Boss.Armon = 0.86f;
                string Way = "UserBarrage/St0/FinBoss/9F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

            // The branches are checked from the last phase down, so only one runs per call.
            // Example with SpellcardHP 1000: if health drops to 350 at once, flag goes from 0 to
            // 1, 1 to 2 and 2 to 3 on three successive calls, then stops, since 350 is not below
            // 200. The time limits are 1580, 3160, 4740 and 6320.
            if (((Boss.HealthPoint < (Boss.SpellcardHP * 1f / 5f)) || (Time > 1580 * 4f)) && flag == 3)
            {
                ClearEmitter();
                flag = 4;

                string Way = "UserBarrage/St0/FinBoss/9F-5.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }
            else if (((Boss.HealthPoint < (Boss.SpellcardHP * 2f / 5f)) || (Time > 1185 * 4f)) && flag == 2)
            {
                ClearEmitter();
                flag = 3;

                string Way = "UserBarrage/St0/FinBoss/9F-4.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }
            else if (((Boss.HealthPoint < (Boss.SpellcardHP * 3f / 5f)) || (Time > 790 * 4f)) && flag == 1)
            {
                ClearEmitter();
                flag = 2;

                string Way = "UserBarrage/St0/FinBoss/9F-3.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }
            else if (((Boss.HealthPoint < (Boss.SpellcardHP * 4f / 5f)) || (Time > 395 * 4f)) && flag == 0)
            {
                ClearEmitter();
                flag = 1;

                string Way = "UserBarrage/St0/FinBoss/9F-2.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), false, false);
            }

            
        }

        private void ClearEmitter()
        {
            SoundManager.Instance.SoundPlay("se_tan00.wav");
            // Walks from the end of the list. Spell cards and BaseEnemyPlane_Touhou planes are
            // kept, and every other enemy plane gets its end effect and is disposed.
            for (int i = EnemyPlaneList.Count - 1; i >= 0; i--)
            {
                if (!(EnemyPlaneList[i] is BaseSpellCard) && !(EnemyPlaneList[i] is Shooting.Planes.EnemyPlane.BaseEnemyPlane_Touhou))
                {
                    EnemyPlaneList[i].GiveEndEffect();
                    EnemyPlaneList[i].Dispose(i);
                }
            }

            // Every bullet drops its items and plays its end effect. Dispose gets -1 rather than
            // the index, and the list is emptied with Clear afterwards.
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {

                BulletList[i].GiveItems();
                BulletList[i].GiveEndEffect();
                BulletList[i].Dispose(-1);
            }
            BulletList.Clear();
        }

        /// <summary>
        /// A player shot hits when its distance to (81, -32) or (-81, -32), minus its Region, is
        /// under 30. These centres are fixed in game coordinates and do not follow the boss's
        /// bobbing.
        /// </summary>
        private void HitCheckQBEye()
        {
            if (Boss.HealthPoint <= 0) return;

            int YPoint = -32;
            int XPoint = 81;
            float FinHitSize = 30f;

            for (int i = MyBulletList.Count - 1; i >= 0; i--)
            {
                if ((MyBulletList[i].GetDistance(new Vector2(XPoint, YPoint) ) - MyBulletList[i].Region) < FinHitSize
                    || (MyBulletList[i].GetDistance(new Vector2(-XPoint, YPoint)) - MyBulletList[i].Region) < FinHitSize)
                {
                    // Damage is scaled by (1 - Armon) and applied only once Boss.Time exceeds
                    // UnmatchedTime; Damage 10 at Armon 0.86 removes 1.4 health. The shot is
                    // disposed and scores 10 even when no damage applies.
                    if (Boss.Time > Boss.UnmatchedTime) Boss.HealthPoint -= MyBulletList[i].Damage * (1 - Boss.Armon);

                    MyBulletList[i].GiveEndEffect();
                    MyBulletList[i].Dispose(i);

                    MyPlane.Score += 10;

                    // The se_damage01 sound plays once health is at or below an eighth of
                    // SpellcardHP (1000 for SpellcardHP 8000), provided that eighth is below
                    // MaxHP.
                    float threshold = Boss.SpellcardHP / 8;
                    if (Boss.HealthPoint <= threshold
                    && threshold < Boss.MaxHP)
                        SoundManager.Instance.SoundPlay("se_damage01.wav");
                    else
                        SoundManager.Instance.SoundPlay("se_damage01a.wav");

                }

            }
        }
    }
}
