using System.Collections.Generic;
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    /// <summary>
    /// The player's plane. Every tick it moves by the keys (slow with Shift), shoots while Shoot is
    /// held, bombs on Bomb, moves its options, grazes and is hit by bullets and enemies, and
    /// collects items. A hit starts a short window (PreMiss to DeadTime) in which a bomb still
    /// saves it; then Miss takes a life.
    /// </summary>
    public class BaseMyPlane : BaseObject
    {
        public float HighSpeed = 5;
        public float LowSpeed = 2;
        public int MaxLife = 8;
        public int MaxSpell = 8;
        public string Name = string.Empty;
        public string WeaponType = string.Empty;
        /// <summary>
        /// The name MyPlaneManager finds the plane by, e.g. "Aya" + "A".
        /// </summary>
        public string FullName
        {
            get { return Name + WeaponType; }
        }

        public GameObject MyBul;
        public GameObject MySpell;
        public List<BaseSubPlane> SubPlaneList = new List<BaseSubPlane>();

        private int power;
        /// <summary>
        /// 0 to 400; each full 100 is one option.
        /// </summary>
        public int Power
        {
            get { return power; }
            set { power = Mathf.Clamp(value, 0, MaxPower); }
        }
        public const int MaxPower = 400;
        public int PowerLevel
        {
            get { return Mathf.Clamp(Power / 100, 0, 4); }
        }

        public int Life;
        public int Spell;
        private long score;
        public long Score
        {
            get { return score; }
            set
            {
                score = value;
                if (score > HiScore)
                {
                    HiScore = score;
                }
                while (LifeUpCount < LifeUpScore.Length && score >= LifeUpScore[LifeUpCount])
                {
                    LifeUpCount++;
                    Extend();
                }
            }
        }
        public long HiScore;
        /// <summary>
        /// The most a blue point can score; green points raise it.
        /// </summary>
        public long HighItemScore = 10000;
        public int Graze;
        public int BluePoint;
        public int GreenPoint;
        /// <summary>
        /// The BluePoint count that gives the next bomb.
        /// </summary>
        public int NextBluePoint = FirstBluePoint;
        /// <summary>
        /// The GreenPoint count that next raises HighItemScore by a level.
        /// </summary>
        public int NextGreenPoint = FirstGreenPoint;
        const int FirstBluePoint = 200;
        const int FirstGreenPoint = 100;
        const long GreenLevelScore = 1000;
        /// <summary>
        /// Scores that each give one life.
        /// </summary>
        static readonly long[] LifeUpScore = { 2000000, 5000000, 10000000, 20000000, 40000000 };
        private int LifeUpCount;

        public int BombCount;
        public int MissCount;
        public int ShootTime;
        public int SlowTime;
        /// <summary>
        /// Ticks played under AI control; RepAITime is the count a replay or retry starts from.
        /// </summary>
        public int AITimeCount;
        public int RepAITime;

        public bool ShootEnabled = true;
        public bool SpellEnabled = true;
        public bool SlowMove;
        /// <summary>
        /// The AI has control this tick (Special key, by GlobalDataPackage.CtrlMode).
        /// </summary>
        public bool lastC;
        /// <summary>
        /// Invulnerable while Time is below this; Refresh sets Time to 0.
        /// </summary>
        public int UnmatchedTime = 360;
        /// <summary>
        /// The tick at which a hit becomes a miss unless a bomb is used first.
        /// </summary>
        public int DeadTime;
        private bool OnDead;
        const int DeadWindow = 20;
        const float GrazeRange = 16;
        const int InitLife = 2;
        const int InitSpell = 3;
        private BaseStory LastStory;

        public override void ParaInit()
        {
            base.ParaInit();
            // The plane starts where the scene put it.
            GamePosition = new Vector2(transform.position.x * 100, -transform.position.y * 100);
            AngleWithDirection = false;
            Angle = pi_2;
            Life = InitLife;
            Spell = InitSpell;
            score = 0;
            LifeUpCount = 0;
            HighItemScore = 10000;
            Graze = 0;
            BluePoint = 0;
            GreenPoint = 0;
            NextBluePoint = FirstBluePoint;
            NextGreenPoint = FirstGreenPoint;
            BombCount = 0;
            MissCount = 0;
            ShootTime = 0;
            SlowTime = 0;
            AITimeCount = RepAITime;
            ShootEnabled = true;
            SpellEnabled = true;
            OnDead = false;
            DeadTime = 0;
        }

        public override void Init()
        {
            base.Init();
            foreach (BaseSubPlane Sub in SubPlaneList)
            {
                Sub.GamePosition = GamePosition;
                Sub.MyStart();
            }
            Refresh();
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            KeyData Key = GlobalDataPackage.KClass;
            lastC = GlobalDataPackage.CtrlMode == AICtrlMode.PressCMelretorCtrl ? Key.Key_C : !Key.Key_C;
            if (lastC) AITimeCount++;

            // A story that starts stops shooting and bombs; its end turns them back on.
            if (Story != LastStory)
            {
                if (Story != null)
                {
                    ShootEnabled = false;
                    SpellEnabled = false;
                }
                LastStory = Story;
            }

            SlowMove = Key.Key_Shift;
            if (SlowMove) SlowTime++;
            float Speed = SlowMove ? LowSpeed : HighSpeed;
            float x = 0, y = 0;
            if (Key.ArrowLeft) x -= 1;
            if (Key.ArrowRight) x += 1;
            if (Key.ArrowUp) y -= 1;
            if (Key.ArrowDown) y += 1;
            if (x != 0 || y != 0)
            {
                Velocity = Speed;
                Direction = Mathf.Atan2(y, x);
            }
            else
            {
                Velocity = 0;
            }
            base.Ctrl();
            GamePosition = new Vector2(Mathf.Clamp(GamePosition.x, BoundRect.xMin, BoundRect.xMax), Mathf.Clamp(GamePosition.y, BoundRect.yMin, BoundRect.yMax));

            if (Key.Key_Z && ShootEnabled)
            {
                ShootTime++;
                Shoot();
            }
            SubPlaneCtrl();
            if (Key.Key_X && SpellEnabled && Spell > 0 && SpellList.Count == 0)
            {
                Spell--;
                BombCount++;
                // A bomb in the window after a hit saves the plane.
                OnDead = false;
                SpellShoot();
            }

            // The miss comes before this tick's hits: PreMiss takes hits again from DeadTime on, and
            // would otherwise push DeadTime on for as long as the plane touches a bullet or enemy.
            if (OnDead && Time >= DeadTime)
            {
                OnDead = false;
                Miss();
            }
            HitCheckAll();

            for (int i = ItemList.Count - 1; i >= 0; i--)
            {
                ItemList[i].HitCheckAll();
            }
            CheckGBLevel();
        }

        /// <summary>
        /// Grazes and hits from bullets, and hits from touching enemies or the boss.
        /// </summary>
        protected virtual void HitCheckAll()
        {
            bool Hit = false;
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                BaseBullet_Touhou Bullet = BulletList[i];
                if (!Bullet.Grazed && Bullet.HitCheck(this, Bullet.Region + GrazeRange))
                {
                    Bullet.Grazed = true;
                    Graze++;
                    GiveGrazeEffect();
                }
                if (!Hit && Bullet.HitCheck(this))
                {
                    Hit = true;
                }
            }
            for (int i = EnemyPlaneList.Count - 1; i >= 0 && !Hit; i--)
            {
                if (EnemyPlaneList[i].HitEnabled && EnemyPlaneList[i].HitCheck(this))
                {
                    Hit = true;
                }
            }
            if (!Hit && Boss != null && Boss.HitEnabled && Boss.HitCheck(this))
            {
                Hit = true;
                // Touching the cat (the Neko bosses) earns its achievement, outside replays.
                if (Boss is BossStory.BossNeko && !StageData.OnReplay)
                    SteamStatsAndAchievements.Instance.SetAchievement(THF_Achi.THF_TouchCat);
            }
            if (Hit)
            {
                int LastDeadTime = DeadTime;
                PreMiss();
                if (DeadTime != LastDeadTime)
                {
                    OnDead = true;
                }
            }
        }

        public virtual void SubPlaneCtrl()
        {

        }

        public virtual void SpellShoot()
        {

        }

        public virtual void GiveGrazeEffect()
        {

        }

        /// <summary>
        /// A hit: ignored while invulnerable, already hit or bombing; otherwise the death effect
        /// plays and DeadTime is set.
        /// </summary>
        public virtual void PreMiss()
        {
            if (Time < UnmatchedTime) return;
            if (Time < DeadTime) return;
            if (SpellList.Count != 0) return;
            GiveEndEffect();
            DeadTime = Time + DeadWindow;
        }

        /// <summary>
        /// Loses a life, a level of power (dropped as items) and gets the bombs back; with no life
        /// left the game-over menu opens.
        /// </summary>
        public virtual void Miss()
        {
            Life--;
            MissCount++;
            int Lost = Mathf.Min(Power, 100);
            Power -= Lost;
            for (int i = 0; i < Lost / 20; i++)
            {
                ObjectManager.Instance.Generate_Item(new Vector2(GamePosition.x + Ran.Next(-40f, 40f), GamePosition.y - Ran.Next(20f, 60f)), ItemType.RedPoint);
            }
            if (Spell < InitSpell)
            {
                Spell = InitSpell;
            }
            GamePosition = new Vector2(BoundRect.center.x, BoundRect.yMax - 48);
            Refresh();
            if (Life < 0)
            {
                SoundManager.Instance.SoundPlay("se_pause.wav");
                StageData.GamePause(true);
                Instantiate(ObjectManager.Instance.GameOverMenu);
            }
        }

        /// <summary>
        /// Starts the invulnerable time again.
        /// </summary>
        public virtual void Refresh()
        {
            Time = 0;
            DeadTime = 0;
            OnDead = false;
        }

        /// <summary>
        /// Continue after game over: lives and bombs back, score from zero.
        /// </summary>
        public void RetryClear()
        {
            Life = InitLife;
            Spell = InitSpell;
            score = 0;
            LifeUpCount = 0;
            Refresh();
        }

        public void Extend()
        {
            if (Life < MaxLife)
            {
                Life++;
                SoundManager.Instance.SoundPlay("se_extend.wav");
            }
        }

        public void SpellExtand()
        {
            if (Spell < MaxSpell)
            {
                Spell++;
                SoundManager.Instance.SoundPlay("se_cardget.wav");
            }
        }

        /// <summary>
        /// Counts the life-ups Score has already passed, so they are not given again.
        /// </summary>
        public void SetLifeUpCountByScore()
        {
            LifeUpCount = 0;
            while (LifeUpCount < LifeUpScore.Length && score >= LifeUpScore[LifeUpCount])
            {
                LifeUpCount++;
            }
        }

        /// <summary>
        /// Gives a bomb each time BluePoint reaches NextBluePoint (which then doubles), and raises
        /// HighItemScore each time GreenPoint reaches NextGreenPoint.
        /// </summary>
        private void CheckGBLevel()
        {
            while (BluePoint >= NextBluePoint)
            {
                NextBluePoint *= 2;
                SpellExtand();
            }
            while (GreenPoint >= NextGreenPoint)
            {
                NextGreenPoint += FirstGreenPoint;
                HighItemScore += GreenLevelScore;
            }
        }

        /// <summary>
        /// Puts NextBluePoint, NextGreenPoint and HighItemScore in step with the points already
        /// held, without giving anything.
        /// </summary>
        public void SetGBLevel()
        {
            NextBluePoint = FirstBluePoint;
            while (BluePoint >= NextBluePoint)
            {
                NextBluePoint *= 2;
            }
            NextGreenPoint = FirstGreenPoint * (GreenPoint / FirstGreenPoint + 1);
            HighItemScore = 10000 + GreenLevelScore * (GreenPoint / FirstGreenPoint);
        }

        public override void Dispose(int Index = -1)
        {
            foreach (BaseSubPlane Sub in SubPlaneList)
            {
                Sub.Dispose();
            }
            base.Dispose(Index);
        }
    }
}
