using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// A boss: hit points split into phases (Life), each with a non-spell part and a spell part
    /// of SpellTime ticks, which the derived bosses drive. Moves toward DestPoint and takes the
    /// player's shots and bombs, reduced by Armon.
    /// </summary>
    public class BaseBoss : BaseObject
    {
        public int MaxHP = 10000;
        /// <summary>
        /// The spell part starts when HealthPoint falls below this; MaxHP means a spell from the
        /// first tick.
        /// </summary>
        public int SpellcardHP = 3000;
        /// <summary>
        /// Phases left.
        /// </summary>
        public int Life = 1;
        public bool OnSpell = false;
        public int SpellTime = 1800;
        /// <summary>
        /// Damage is taken only while Time is past this tick.
        /// </summary>
        public int UnmatchedTime = 0;
        /// <summary>
        /// Boss clock, not reset between phases.
        /// </summary>
        public int TimeTotal = 0;
        /// <summary>
        /// Damage reduction: a hit takes Damage * (1 - Armon).
        /// </summary>
        public float Armon = 0;
        /// <summary>
        /// Set by the bosses (BaseBossTouhou: 4); nothing reads it.
        /// </summary>
        public int ImageTransition;
        public GameObject BackFire;
        public GameObject MagicCircle;
        public GameObject SpellBackground;

        public override void Init()
        {
            base.Init();
            // Without an aura of its own the boss gets one that follows it, hidden until a phase
            // shows it.
            if (BackFire == null)
            {
                BackFire = Instantiate(ObjectManager.Instance.BackFire, transform);
                BackFire.SetActive(false);
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Enabled && HitEnabled)
            {
                HitCheckAll();
            }
        }

        /// <summary>
        /// Heads for DestPoint and slows down on the way in, so Velocity falls to 0 on arrival.
        /// </summary>
        public override void Move()
        {
            if (OnMovePoint)
            {
                float Dis = GetDistance(DestPoint);
                if (Dis < 0.5f || Dis <= Velocity)
                {
                    GamePosition = DestPoint;
                    Velocity = 0;
                    return;
                }
                Direction = GetDirection(DestPoint);
                if (Velocity > Dis / 8)
                {
                    Velocity = Dis / 8;
                }
            }
            base.Move();
        }

        /// <summary>
        /// Each player shot that touches the boss is used up and scores 10; bombs hurt on every
        /// tick they touch.
        /// </summary>
        protected virtual void HitCheckAll()
        {
            bool Hurt = false;
            for (int i = MyBulletList.Count - 1; i >= 0; i--)
            {
                if (HitCheck(MyBulletList[i]))
                {
                    if (Time > UnmatchedTime) HealthPoint -= MyBulletList[i].Damage * (1 - Armon);
                    MyBulletList[i].GiveEndEffect();
                    MyBulletList[i].Dispose(i);
                    MyPlane.Score += 10;
                    Hurt = true;
                }
            }
            for (int i = SpellList.Count - 1; i >= 0; i--)
            {
                if (SpellList[i].HitCheck(this))
                {
                    if (Time > UnmatchedTime) HealthPoint -= SpellList[i].Damage * (1 - Armon);
                    Hurt = true;
                }
            }
            if (Hurt)
            {
                // The lower damage sound marks the last eighth of the spell part.
                if (HealthPoint <= SpellcardHP / 8 && SpellcardHP / 8 < MaxHP)
                    SoundManager.Instance.SoundPlay("se_damage01.wav");
                else
                    SoundManager.Instance.SoundPlay("se_damage01a.wav");
            }
        }

        public override void Dispose(int Index = -1)
        {
            base.Dispose(Index);
            if (Boss == this)
            {
                Boss = null;
            }
        }

        public override void ShowRegion()
        {
            if (HitEnabled)
            {
                MySprite.Instance.Draw2D("Region", transform.position, Color.red, 2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.width, 2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.height);
            }
        }
    }
}
