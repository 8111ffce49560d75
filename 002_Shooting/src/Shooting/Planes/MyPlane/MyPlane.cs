/*
 * Defines the "Reimu" player plane and its option units. Each tick, SubPlaneCtrl places up to four
 * sub planes around the player in a formation picked by PowerLevel and by whether Shift is held.
 * It enables and updates as many sub planes as PowerLevel, and hides the rest on the player's
 * position. Shoot fires a pair of main bullets every 3 ticks and has the enabled sub planes fire
 * every 5 ticks. The other overrides spawn the spell, graze and death effects, and SubPlane_Reimu
 * fires the sub planes' bullets.
 */
using Shooting;
using Shooting.Planes;
using UnityEngine;
using Random = System.Random;

namespace Shooting.Planes.MyPlane
{
    public class MyPlane_Reimu : BaseMyPlane
    {
        /// <summary>
        /// base.Init runs first so these values replace whatever the base class sets.
        /// </summary>
        public override void Init()
        {
            base.Init();
            HighSpeed = 4.5f;
            LowSpeed = 2;
            Region = 2;
            MaxLife = 8;
            MaxSpell = 8;
            Name = "Reimu";
            WeaponType = "";
            Power = 400;
            HighItemScore = 10000;
            HiRes = true;
        }

        /// <summary>
        /// With PowerLevel 2 and Shift held, the two sub planes go to (x-6, y-30) and (x+6, y-30)
        /// and both fire at -π/2. Without Shift they spread to x±30 at the player's y and fan out
        /// by ±0.25 rad.
        /// </summary>
        public override void SubPlaneCtrl()
        {
            // Shift selects the tight formation, where every sub plane fires at -π/2; otherwise
            // sub planes spread out and angle their shots apart.
            if (GlobalDataPackage.KClass.Key_Shift)
                switch (PowerLevel)
                {
                    case 0:
                        break;
                    case 1:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 25);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        break;
                    case 2:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6, GamePosition.y - 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6, GamePosition.y - 30);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2;
                        break;
                    case 3:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 28);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 10, GamePosition.y - 22);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 10, GamePosition.y - 22);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2;
                        break;
                    case 4:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6, GamePosition.y - 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6, GamePosition.y - 30);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 15, GamePosition.y - 22);
                        SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 15, GamePosition.y - 22);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[3].ShootDirection = -Mathf.PI / 2;
                        break;
                }
            else
                switch (PowerLevel)
                {
                    case 0:
                        break;
                    case 1:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 35);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        break;
                    case 2:
                        // The unfocused formations mirror left and right: sub plane 0 gets the
                        // negative offset and angle, sub plane 1 the positive.
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 30, GamePosition.y);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 30, GamePosition.y);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2 - 0.25f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2 + 0.25f;
                        break;
                    case 3:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y + 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 25, GamePosition.y + 20);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 25, GamePosition.y + 20);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2 - 0.35f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2 + 0.35f;
                        break;
                    case 4:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 15, GamePosition.y + 26);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 15, GamePosition.y + 26);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 30, GamePosition.y + 15);
                        SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 30, GamePosition.y + 15);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2 - 0.25f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2 + 0.25f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2 - 0.5f;
                        SubPlaneList[3].ShootDirection = -Mathf.PI / 2 + 0.5f;
                        break;
                }

            // Indexes 0 to PowerLevel-1, so SubPlaneList must hold at least PowerLevel entries.
            // PowerLevel values above 4 match no case and leave positions unchanged.
            for (int i = 0; i < PowerLevel; i++)
            {
                SubPlaneList[i].SetEnable(true);
                SubPlaneList[i].MyUpdate(-1);
            }

            // Unused sub planes are disabled and kept at the player's position, so one that is
            // enabled later starts from the player.
            for (int i = PowerLevel; i < SubPlaneList.Count; i++)
            {
                SubPlaneList[i].SetEnable(false);
                SubPlaneList[i].GamePosition = GamePosition;
            }
        }

        public override void Shoot()
        {
            // The modulo gates fire rates: main shots come on ticks 0, 3, 6… and sub plane shots
            // on 0, 5, 10…, so both fire together every 15 ticks.
            if (Time % 3 == 0)
            {
                SoundManager.Instance.SoundPlay("se_plst00", GamePosition.x / BoundRect.width);

                // The two main bullets sit 7 units to either side of the plane, 14 apart, and both
                // fly at -π/2 with velocity 30.
                float center = 7;
                var bulletObj1 = Object.Instantiate(MyBul);
                var bul1 = bulletObj1.GetComponent<BaseMyBullet>();
                bul1.GamePosition = GamePosition - new Vector2(center, 0);
                bul1.Direction = -Mathf.PI / 2;
                bul1.Velocity = 30;
                bul1.HiRes = true;
                bul1.MyStart();

                var bulletObj2 = Object.Instantiate(MyBul);
                var bul2 = bulletObj2.GetComponent<BaseMyBullet>();
                bul2.GamePosition = GamePosition + new Vector2(center, 0);
                bul2.Direction = -Mathf.PI / 2;
                bul2.Velocity = 30;
                bul2.HiRes = true;
                bul2.MyStart();
            }

            // Only the first PowerLevel sub planes fire, matching the ones SubPlaneCtrl enabled.
            if (Time % 5 == 0)
                for (int i = 0; i < PowerLevel; i++)
                    SubPlaneList[i].Shoot();
        }

        /// <summary>
        /// Each call instantiates a new MySpell prefab and starts its FantasySeal component.
        /// </summary>
        public override void SpellShoot()
        {
            var obj = Object.Instantiate(MySpell);
            var seal = obj.GetComponent<FantasySeal>();
            seal.MyStart();
        }

        /// <summary>
        /// Each graze spawns one star particle from the plane's position, with velocity 5, scale
        /// 0.3 and negative transparency and scale velocities.
        /// </summary>
        public override void GiveGrazeEffect()
        {
            var be = ObjectManager.Instance.Generate_BaseEffect(GamePosition, null, 0f, 0f, false);
            be.TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar3_2");
            be.Velocity = 5.0f;
            // NextSingle returns a value in [0, 1), so multiplying by 2π gives a direction
            // anywhere around the circle.
            be.Direction = Ran.NextSingle() * Mathf.PI * 2.0f;
            be.Scale = 0.3f;
            be.TransparentVelocity = -20.0f;
            be.ScaleVelocity = -0.025f;
            be.Active = true;
            be.MyStart();
        }

        /// <summary>
        /// The death effect uses the same star sprite as the graze effect and plays the death
        /// sound.
        /// </summary>
        public override void GiveEndEffect()
        {
            var effectObj = Object.Instantiate(ObjectManager.Instance.BaseObject);
            var effect = effectObj.AddComponent<Effect.EndMyPlane>();
            effect.GamePosition = GamePosition;
            effect.ParticleName = "ParticleStar3_2";
            effect.MyStart();
            SoundManager.Instance.SoundPlay("se_pldead00.wav", GamePosition.x / BoundRect.width);
        }
    }

    /// <summary>
    /// Option unit of the Reimu plane. SubPlaneCtrl sets its DestPoint and ShootDirection each tick
    /// before Shoot is called.
    /// </summary>
    public class SubPlane_Reimu : BaseSubPlane
    {
        public override void Init()
        {
            base.Init();
            AngleWithDirection = false;
            AngularVelocityDegree = 5;
        }

        /// <summary>
        /// Each shot is a new MyBulletGuide with damage 4 and velocity 8. It starts along the
        /// ShootDirection that SubPlaneCtrl chose for this sub plane.
        /// </summary>
        public override void Shoot()
        {
            var bulletObj = Object.Instantiate(ObjectManager.Instance.BaseObject);
            var myBulletGuide = bulletObj.AddComponent<MyBulletGuide>();
            myBulletGuide.TxtureObject = SpriteManager.Instance.GetSprite("ReimuSubBullet0");
            myBulletGuide.GamePosition = GamePosition;
            myBulletGuide.Direction = ShootDirection;
            myBulletGuide.Velocity = 8;
            myBulletGuide.Angle = Mathf.PI / 2;
            myBulletGuide.Damage = 4;
            myBulletGuide.Transparent = 150;
            myBulletGuide.ColorValue = new MyColor(255, 200, 200);
            myBulletGuide.AngleWithDirection = true;
            myBulletGuide.ColorType = BulletColorType.Red;
            myBulletGuide.HiRes = true;
            myBulletGuide.MyStart();
        }
    }
}
