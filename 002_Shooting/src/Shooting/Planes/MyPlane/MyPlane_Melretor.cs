/*
 * Defines the Melretor player plane: its stats, experience and level, clamped energy, and how it
 * fires. SubPlaneCtrl places the first PowerLevel option planes in a tight or spread formation
 * depending on Shift, updates them and parks the rest on the plane. Shoot fires the twin main shot
 * and, on its own cadence, the active options. SpellShoot starts a FantasySeal from the MySpell
 * prefab, and the override hooks add graze, death and miss effects tied to the face display and
 * MelretorData.
 */
using System;
using UnityEngine;
using Shooting.Planes.Effect;
using Shooting.Interface;
using Shooting.Data;

using Random = System.Random;

namespace Shooting.Planes.MyPlane
{
    public class MyPlane_Melretor : BaseMyPlane
    {
        private int exp;
        public int Exp
        {
            get { return exp; }
            set
            {
                // Only one level is gained per assignment; a gain bigger than two thresholds
                // leaves the surplus in exp. Reaching exactly the threshold does not level up, and
                // the last level (29) keeps its exp.
                if(value > ExpNextLevel && Level < expNextLevel.Length - 1)
                {
                    // For example, at Level 0 (threshold 1000), assigning 1500 leaves exp 500 and
                    // Level 1, adds a skill point and plays the level-up sound.
                    exp = value - ExpNextLevel;
                    Level++;
                    MelretorData.Instance.SkillPoint++;
                    SoundManager.Instance.SoundPlay("levelup");
                }
                else
                {
                    exp = value;
                }
            }
        }
        /// <summary>
        /// 30 entries, so valid levels are 0 to 29; Exp levels up no further than 29.
        /// </summary>
        private readonly int[] expNextLevel = new int[]{1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,
            11000,12000,13000,14000,15000,16000,17000,18000,19000,20000,
            21000,22000,23000,24000,25000,26000,27000,28000,29000,30000};
        /// <summary>
        /// Reads the threshold for the current Level, so Level must stay within 0–29 or the array
        /// read throws.
        /// </summary>
        public int ExpNextLevel
        { get { return expNextLevel[Level]; } }

        public int Level;

        private int energy;
        /// <summary>
        /// Upper bound for Energy; changing it later does not re-clamp the stored value.
        /// </summary>
        public int MaxEN = 10000;
        public int Energy
        {
            get { return energy; }
            // Out-of-range values are clamped: 12000 stores 10000, and −5 stores 0.
            set { energy = Mathf.Clamp(value, 0, MaxEN); }
        }


        public MyPlane_Melretor()
        {
            
        }

        public override void Init()
        {
            base.Init();

            HighSpeed = 5.0f;
            LowSpeed = 2.0f;
            Region = 2;

            MaxLife = 8;
            MaxSpell = 8;

            Name = "Melretor";
            WeaponType = string.Empty;
            Power = 400;
            HiRes = true;

            // Energy starts full, written to the field directly rather than through the Energy
            // property.
            energy = MaxEN;

            MelretorData.Instance.SetAIPara();
        }

        public override void SubPlaneCtrl()
        {
            // With Shift held, options gather in a narrow block at negative y offsets, which lie
            // in the −PI/2 shot direction, and all shoot straight.
            if(GlobalDataPackage.KClass.Key_Shift)
            {
                // Each case writes positions for exactly PowerLevel options, so SubPlaneList needs
                // at least that many entries. PowerLevel 0 places none, and values above 4 match
                // no case.
                switch (PowerLevel)
                {
                    case 0:
                        {

                        }break;
                    case 1:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 25.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                        }break;
                    case 2:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6.0f, GamePosition.y - 30.0f);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6.0f, GamePosition.y - 30.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                            SubPlaneList[1].ShootDirection = -PI / 2;
                        }break;
                    case 3:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 28.0f);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 10.0f, GamePosition.y - 22.0f);
                            SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 10.0f, GamePosition.y - 22.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                            SubPlaneList[1].ShootDirection = -PI / 2;
                            SubPlaneList[2].ShootDirection = -PI / 2;
                        }break;
                    case 4:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6.0f, GamePosition.y - 30.0f);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6.0f, GamePosition.y - 30.0f);
                            SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 15.0f, GamePosition.y - 22.0f);
                            SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 15.0f, GamePosition.y - 22.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                            SubPlaneList[1].ShootDirection = -PI / 2;
                            SubPlaneList[2].ShootDirection = -PI / 2;
                            SubPlaneList[3].ShootDirection = -PI / 2;
                        }break;
                }
            }
            else
            {
                // With Shift released, options spread sideways or to positive y offsets and fan
                // their shots outward. At PowerLevel 4, for example, the outer pair aims 0.5 rad
                // either side of −PI/2.
                switch (PowerLevel)
                {
                    case 0:
                        {

                        }break;
                    case 1:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 35.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                        }break;
                    case 2:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 30.0f, GamePosition.y);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 30.0f, GamePosition.y);
                            SubPlaneList[0].ShootDirection = -PI / 2 - 0.25f;
                            SubPlaneList[1].ShootDirection = -PI / 2 + 0.25f;
                        }break;
                    case 3:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y + 30.0f);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 25.0f, GamePosition.y + 20.0f);
                            SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 25.0f, GamePosition.y + 20.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2;
                            SubPlaneList[1].ShootDirection = -PI / 2 - 0.35f;
                            SubPlaneList[2].ShootDirection = -PI / 2 + 0.35f;
                        }break;
                    case 4:
                        {
                            SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 15.0f, GamePosition.y + 26.0f);
                            SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 15.0f, GamePosition.y + 26.0f);
                            SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 30.0f, GamePosition.y + 15.0f);
                            SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 30.0f, GamePosition.y + 15.0f);
                            SubPlaneList[0].ShootDirection = -PI / 2 - 0.25f;
                            SubPlaneList[1].ShootDirection = -PI / 2 + 0.25f;
                            SubPlaneList[2].ShootDirection = -PI / 2 - 0.5f;
                            SubPlaneList[3].ShootDirection = -PI / 2 + 0.5f;
                        }break;
                }
            }


            // Active options are updated from here through MyUpdate(-1).
            for (int i = 0; i < PowerLevel; i++)
            {
                SubPlaneList[i].SetEnable(true);
                SubPlaneList[i].MyUpdate(-1);
            }

            // Inactive options are snapped to the plane on every call, so a newly enabled one
            // starts from the plane's position.
            for (int i = PowerLevel; i < SubPlaneList.Count; i++)
            {
                SubPlaneList[i].SetEnable(false);
                SubPlaneList[i].GamePosition = GamePosition;
            }
        }

        public override void Shoot()
        {
            // The main shot fires every 3 frames: two bullets 7 units either side of the plane at
            // speed 30 toward −PI/2. The sound takes the plane's x as a fraction of the field
            // width.
            if (Time % 3 == 0)
            {
                SoundManager.Instance.SoundPlay("se_plst00", GamePosition.x / BoundRect.width);
                float x = 7.0f;
                GameObject g = Instantiate(MyBul);
                BaseMyBullet b = g.GetComponent<BaseMyBullet>();
                b.GamePosition = GamePosition - new Vector2(x, 0.0f);
                b.Direction = -PI / 2;
                b.Velocity = 30.0f;
                b.HiRes = true;
                b.MyStart();

                g = Instantiate(MyBul);
                b = g.GetComponent<BaseMyBullet>();
                b.GamePosition = GamePosition + new Vector2(x, 0.0f);
                b.Direction = -PI / 2;
                b.Velocity = 30.0f;
                b.HiRes = true;
                b.MyStart();
            }
            // Options fire every 5 frames, so frames divisible by 15, such as 0 and 15, fire both
            // the main shot and the options.
            if (Time % 5 == 0)
            {
                for (int i = 0; i < PowerLevel; i++)
                {
                    SubPlaneList[i].Shoot();
                }
            }
        }

        public override void SpellShoot()
        {
            GameObject g;
            FantasySeal s;
            // MySpell must carry a FantasySeal component, or GetComponent returns null and the
            // MyStart call throws.
            g = Instantiate(MySpell);
            s = g.GetComponent<FantasySeal>();
            s.MyStart();
        }

        public override void GiveGrazeEffect()
        {
            // Each graze gives one star particle sent in a random direction, shrinking and fading
            // as it moves.
            BaseEffect e = ObjectManager.Instance.Generate_BaseEffect(GamePosition, null, 0, 0, false);
            e.TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar3_10");
            e.Velocity = 5.0f;
            e.Direction = Ran.NextSingle() * PI2;
            e.Scale = 0.3f;
            e.TransparentVelocity = -20.0f;
            e.ScaleVelocity = -0.025f;
            e.Active = true;
            e.MyStart();
        }

        public override void GiveEndEffect()
        {
            // Death visuals run on a separate EndMyPlane object placed at the plane's last
            // position.
            GameObject g = Instantiate(ObjectManager.Instance.BaseObject);
            EndMyPlane p = g.AddComponent<EndMyPlane>();
            p.GamePosition = GamePosition;
            p.ParticleName = "ParticleStar3_10";
            p.MyStart();
            SoundManager.Instance.SoundPlay("se_pldead00.wav", GamePosition.x / BoundRect.width);
            QMelretorFace.Instance.SetState(QMelretorFace.EmotState.Angry, 120);
        }

        public override void Miss()
        {
            // The Loss face is set after the base miss handling has run.
            base.Miss();
            QMelretorFace.Instance.SetState(QMelretorFace.EmotState.Loss, 120);
        }

        public override void Refresh()
        {
            Time = 300;
            SpellEnabled = MelretorData.Instance.BombEnabled;
        }
    }
}
