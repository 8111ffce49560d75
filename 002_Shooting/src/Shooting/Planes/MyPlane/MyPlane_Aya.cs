/*
 * Aya's player plane. Init sets her speeds, hit size and starting power. SubPlaneCtrl places up to
 * four option planes each tick: in a tight formation on the side the shots travel while Shift is
 * held, and spread on the opposite side, angled outward, otherwise. Shoot fires a pair of main
 * shots every third tick and lets each active option fire every fifth. SpellShoot starts the
 * Spell_AyaB bomb. PreMiss plays the death effect unless she is still invincible, already dying,
 * or a spell is running.
 */
using Shooting.Planes.Effect;
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    public class MyPlane_Aya : BaseMyPlane
    {
        public override void Init()
        {
            base.Init();
            HighSpeed = 5;
            LowSpeed = 2;
            Region = 2;
            Name = "Aya";
            WeaponType = "A";
            // These assignments follow base.Init, so they override whatever the base class set for
            // these fields.
            Power = 400;
            HiRes = true;
        }
        public override void SubPlaneCtrl()
        {
            // Focused formation: options sit at negative y offsets, toward where the -π/2 shots
            // travel, and every option fires straight.
            if (GlobalDataPackage.KClass.Key_Shift)
            {
                // PowerLevel indexes SubPlaneList directly, so the list needs at least PowerLevel
                // entries. Levels 0 and above 4 leave the destinations unchanged.
                switch (PowerLevel)
                {
                    case 0:
                        break;
                    case 1:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 25);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;

                        break;
                    case 2:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6, GamePosition.y - 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6, GamePosition.y - 30);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f;
                        break;
                    case 3:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 28);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 10, GamePosition.y - 22);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 10, GamePosition.y - 22);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2f;
                        break;
                    case 4:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 6, GamePosition.y - 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 6, GamePosition.y - 30);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 15, GamePosition.y - 22);
                        SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 15, GamePosition.y - 22);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[3].ShootDirection = -Mathf.PI / 2f;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Unfocused formation: options move to positive y offsets, and the outer ones fan
                // outward. At level 4, for example, they angle ±0.25 and ±0.5 rad from straight.
                switch (PowerLevel)
                {
                    case 0:
                        break;
                    case 1:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y - 35);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;
                        break;
                    case 2:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 30, GamePosition.y);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 30, GamePosition.y);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f - 0.25f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f + 0.25f;
                        break;
                    case 3:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x, GamePosition.y + 30);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x - 25, GamePosition.y + 20);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x + 25, GamePosition.y + 20);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f - 0.35f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2f + 0.35f;
                        break;
                    case 4:
                        SubPlaneList[0].DestPoint = new Vector2(GamePosition.x - 15, GamePosition.y + 26);
                        SubPlaneList[1].DestPoint = new Vector2(GamePosition.x + 15, GamePosition.y + 26);
                        SubPlaneList[2].DestPoint = new Vector2(GamePosition.x - 30, GamePosition.y + 15);
                        SubPlaneList[3].DestPoint = new Vector2(GamePosition.x + 30, GamePosition.y + 15);
                        SubPlaneList[0].ShootDirection = -Mathf.PI / 2f - 0.25f;
                        SubPlaneList[1].ShootDirection = -Mathf.PI / 2f + 0.25f;
                        SubPlaneList[2].ShootDirection = -Mathf.PI / 2f - 0.5f;
                        SubPlaneList[3].ShootDirection = -Mathf.PI / 2f + 0.5f;
                        break;
                    default:
                        break;
                }
            }
            // Only the first PowerLevel options are enabled and updated. The rest are disabled and
            // parked on the plane's own position.
            for (int i = 0; i < PowerLevel; i++)
            {
                SubPlaneList[i].SetEnable(true);
                SubPlaneList[i].MyUpdate();
            }
            for (int i = PowerLevel; i < SubPlaneList.Count; i++)
            {
                SubPlaneList[i].SetEnable(false);
                SubPlaneList[i].GamePosition = GamePosition;
            }
        }
        public override void Shoot()
        {
            // Main pairs fire on ticks 0, 3, 6 and so on, and options fire on multiples of 5, so
            // both fire together every 15th tick.
            if (Time % 3 == 0)
            {
                // The sound is panned by the x position divided by the play-area width.
                SoundManager.Instance.SoundPlay("se_plst00", GamePosition.x / BoundRect.width);
                float BulletInter = 7;
                var plobj = Object.Instantiate(MyBul);
                var baseBullet = plobj.GetComponent<BaseMyBullet>();
                // The two shots straddle the plane 7 units to either side, and both fly at -π/2
                // with speed 30.
                baseBullet.GamePosition = GamePosition - new Vector2(BulletInter, 0);
                baseBullet.Direction = -Mathf.PI / 2;
                baseBullet.Velocity = 30;
                baseBullet.HiRes = true;
                baseBullet.MyStart();
                plobj = Object.Instantiate(MyBul);
                baseBullet = plobj.GetComponent<BaseMyBullet>();
                baseBullet.GamePosition = GamePosition + new Vector2(BulletInter, 0);
                baseBullet.Direction = -Mathf.PI / 2;
                baseBullet.Velocity = 30;
                baseBullet.HiRes = true;
                baseBullet.MyStart();
            }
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
            // Spell_AyaB is added to a fresh copy of the base object and started at once.
            var MySpellObject = Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<Spell_AyaB>();
            MySpellObject.MyStart();
            SoundManager.Instance.SoundPlay("se_cat00");
            SoundManager.Instance.SoundPlay("se_nep00");
        }

        public override void PreMiss()
        {
            // There are three early exits: still invincible (Time below UnmatchedTime), a death
            // already pending (Time below DeadTime), or a spell still in SpellList.
            if (Time < UnmatchedTime) return;
            if (Time < DeadTime) return;
            if (SpellList.Count != 0) return;
            var MyEffObj = Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<EndMyPlane>();
            MyEffObj.GamePosition = GamePosition;
            MyEffObj.ParticleName = "ParticleStar1_15";
            MyEffObj.MyStart();
            SoundManager.Instance.SoundPlay("se_pldead00.wav", GamePosition.x / BoundRect.width);
            // Setting DeadTime 20 ticks ahead makes any further call in that window return at the
            // second check.
            DeadTime = Time + 20;
        }

        public override void GiveGrazeEffect()
        {
            var particle = ObjectManager.Instance.Generate_BaseEffect(GamePosition);
            particle.TxtureObject = SpriteManager.Instance.GetSprite("ParticleStar1_15");
            particle.Velocity = 5;
            // The graze spark gets a random heading over the full circle.
            particle.Direction = Ran.NextSingle() * Mathf.PI * 2;
            particle.Scale = 0.3f;
            // It fades by 20 and shrinks by 0.025 per step, so the 0.3 scale reaches zero after 12
            // steps.
            particle.TransparentVelocity = -20;
            particle.ScaleVelocity = -0.025f;
            particle.Active = true;
            particle.MyStart();
        }
    }
}
