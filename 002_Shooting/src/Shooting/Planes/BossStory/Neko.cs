/*
 * Defines a cat-themed boss family and one spell card, all driven tick by tick through Time.
 * BossNeko sets the shared stats, scatters point items and fades its sprite through ColorCtrl.
 * BossNeko01 and BossNeko02 override Init and the numbered phase methods. Each phase method
 * branches on OnSpell. The normal branch loads a barrage with StageData.LoadCS, hands it to
 * ObjectManager.Generate_CSController and then moves the boss. The spell branch clears bullets at
 * tick 1, sets SpellTime and attaches a SpellCard component to a fresh BaseObject. GiveEndEffect
 * closes the fight and passes a callback to the end-effect generator.
 */
using UnityEngine;
using Shooting.Interface;
using Shooting.Planes.CS;

namespace Shooting.Planes.BossStory
{
    //Boss根类
    public class BossNeko : BaseBossTouhou
    {
        //所属对象的控制器
        public ColorManagerAnima2d ColorCtrl;

        //参数初始化函数，继承法修改具体参数
        public override void Init()
        {
            // base.Init runs first so the values below replace whatever the base sets; subclasses
            // call this and then override SpellTime, GamePosition, DestPoint and Velocity in turn.
            base.Init();
            //依次为Boss的初始位置、目标位置、生命值、碰撞区域、驱动速度、朝向角度、卡片时间
            GamePosition = new Vector2(0f, BoundRect.yMin + 144f);
            DestPoint = new Vector2(0f, BoundRect.yMin + 144f);
            MaxHP = 10000;
            HealthPoint = MaxHP;
            Region = 20f;
            Velocity = 6f;
            DirectionDegree = 90f;
            SpellTime = 990;
            LifeTime = 100000;
            OnSpell = false;
            HiRes = false;

            // Fetched once here and used by TextureCtrl on every call, so the GameObject needs a
            // ColorManagerAnima2d, or GetComponent returns null and TextureCtrl fails.
            ColorCtrl = this.GetComponent<ColorManagerAnima2d>();
        }

        /// <summary>
        /// Scatters 50 items around the boss, each offset on both axes by Ran.Next(-59f, 60f). The
        /// first 25 are always blue points; the type of the other 25 depends on player power. With
        /// Power 300 the drop is 25 blue and 25 red; at 400 or more all 50 are blue.
        /// </summary>
        public override void GiveItems()
        {
            Vector2 temp;
            for (int i = 0; i < 25; i++)
            {
                temp = new Vector2(GamePosition.x + Ran.Next(-59f, 60f), GamePosition.y + Ran.Next(-59f, 60f));
                ObjectManager.Instance.Generate_Item(temp, ItemType.BluePoint);
            }
            for (int i = 0; i < 25; i++)
            {
                temp = new Vector2(GamePosition.x + Ran.Next(-59f, 60f), GamePosition.y + Ran.Next(-59f, 60f));
                if (MyPlane.Power >= 400) ObjectManager.Instance.Generate_Item(temp, ItemType.BluePoint);
                else ObjectManager.Instance.Generate_Item(temp, ItemType.RedPoint);
            }
        }

        /// <summary>
        /// Keeps the sprite's colour and only swaps in an alpha taken from Transparent on a 0–255
        /// scale: Transparent 255 gives alpha 1, and 51 gives 0.2.
        /// </summary>
        protected override void TextureCtrl()
        {
            Color temp = UnityColor;
            temp.a = Transparent / 255f;
            ColorCtrl.SetColor(temp);
        }
    }

    //一面Boss
    public class BossNeko01 : BossNeko
    {
        //参数初始化
        public override void Init()
        {
            // Enters from (100, yMin - 50), which is below the BoundRect in y, and heads for (0,
            // -120); Life 1 pairs with the single Ctrl1 override below.
            base.Init();
            SpellTime = 1590;
            Life = 1;
            GamePosition = new Vector2(100f, BoundRect.yMin - 50f);
            DestPoint = new Vector2(0, -120f);
            Velocity = 6f;
        }

        /// <summary>
        /// Normal phase: at tick 70 turns on back fire and warp, plays the charge effect and sound,
        /// and starts the mid-boss barrage at the boss. From tick 71 the boss tours four points on
        /// a 332-tick cycle. Spell phase clears bullets and spawns SpellCardNeko_01.
        /// </summary>
        protected override void Ctrl1()
        {
            if (!OnSpell)
            {
                // Forced to 0 on every normal-phase tick, so any Armon left over from elsewhere is
                // overwritten here.
                Armon = 0.0f;
                //初始化动画
                if (Time == 70)
                {
                    //开启活动
                    BackFire.SetActive(true);
                    WarpController.WarpEnabled = true;
                    WarpController.WarpColor = new Color(0.0f, 0.4f, 0.7f);
                    ObjectManager.Instance.Generate_EnergyCharge((new MyColor(160, 255, 255)).ToUnityColor(), Boss.GamePosition);
                    SoundManager.Instance.SoundPlay("se_ch02.wav");

                    string barragefilepath = "UserBarrage/St0/MidBoss/01.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                // temp counts ticks since the setup at tick 70. Before tick 71 temp is zero or
                // negative, and C#'s % then yields zero or a negative value, so none of the cases
                // below match. Example: Time 71 gives temp 1, a move to the right; Time 403 gives
                // temp 333, and 333 % 332 = 1, so the tour repeats.
                int temp = Time - 70;
                if (temp % 332 == 1)
                {
                    Velocity = 4f;
                    // NextPMDouble scaled by 10 jitters each stop around its base point. The tour
                    // goes right (60, -120) at cycle tick 1, left at 42, right again at 83 and
                    // centre at 125; ticks 126 to 331 set no new target.
                    DestPoint = new Vector2(60f + 10f * Ran.NextPMDouble(), -120f + 10f * Ran.NextPMDouble());
                }
                else if (temp % 332 == 42)
                {
                    Velocity = 4f;
                    DestPoint = new Vector2(-60f + 10f * Ran.NextPMDouble(), -120f + 10f * Ran.NextPMDouble());
                }
                else if (temp % 332 == 83)
                {
                    Velocity = 4f;
                    DestPoint = new Vector2(60f + 10f * Ran.NextPMDouble(), -120f + 10f * Ran.NextPMDouble());
                }
                else if (temp % 332 == 125)
                {
                    Velocity = 4f;
                    DestPoint = new Vector2(0 + 10f * Ran.NextPMDouble(), -120f + 10f * Ran.NextPMDouble());
                }
            }
            else //符卡
            {
                // Tick 1 of the spell clears bullets around the boss and resets the timer to 1590,
                // the same value Init sets.
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 1590;
                }
                // The window 41..123 spans 83 consecutive ticks, so exactly one multiple of 83
                // falls in it if TimeTotal counts up together with Time. The spawn tick is
                // therefore chosen by the global counter, not by the spell's own tick.
                if (40 < Time && Time <= 123 && TimeTotal % 83 == 0)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_01>().MyStart();
                }
            }
        }

        /// <summary>
        /// Ends the fight: shuts off back fire, magic circle and warp, spawns the small end effect
        /// and drops a life item. The callback handed to Generate_EndBossSmall aims the boss 400
        /// lower in y than its position at that moment, at speed 4, and sets LifeTime to 80 ticks
        /// past the current Time.
        /// </summary>
        public override void GiveEndEffect()
        {
            BackFire.SetActive(false);
            MagicCircle.SetActive(false);
            OnSpell = false;
            base.GiveEndEffect();
            // Pins the target to where the boss stands until the callback below sets a new one.
            DestPoint = GamePosition;
            WarpController.WarpEnabled = false;
            ObjectManager.Instance.Generate_EndBossSmall((new MyColor(160, 255, 255)).ToUnityColor(), (new MyColor(220, 255, 255)).ToUnityColor(), () =>
            {
                DestPoint = new Vector2(10f, GamePosition.y - 400f);
                Velocity = 4f;
                LifeTime = Time + 80;
            });
            ObjectManager.Instance.Generate_Item(GamePosition, ItemType.LifeItem);
        }
    }

    //二面Boss
    public class BossNeko02 : BossNeko
    {
        public GameObject SpellBackground1;
        /// <summary>
        /// Story object handed to Generate_Story in the end effect's callback.
        /// </summary>
        public GameObject Story2;
        /// <summary>
        /// Key_minus state from the previous BGMRelocate call, compared with the current state to
        /// detect the key being released.
        /// </summary>
        bool lastMinus = false;
        public override void Init()
        {
            base.Init();
            // 2190 is only the initial timer: every spell branch below sets 2790 at its tick 1,
            // and Ctrl2 and Ctrl1 set their own values.
            SpellTime = 2190;
            Life = 9;
            GamePosition = new Vector2(0f, BoundRect.yMin + 140f);
            DestPoint = new Vector2(0, -120f);
            Velocity = 6f;
        }

        /// <summary>
        /// Normal phase: charge effect and sound at tick 40, barrage 01 at tick 60, then random
        /// movement. Spell phase: bullets cleared at tick 1 and SpellCardNeko_02 at tick 80. Ctrl8
        /// through Ctrl3 repeat this shape with barrages 02 to 07, Armon 0.1, barrage start at tick
        /// 80 and movement after tick 100.
        /// </summary>
        protected override void Ctrl9()
        {
            if (!OnSpell)
            {
                Armon = 0.0f;
                //初始化动画
                if (Time == 40)
                {
                    ObjectManager.Instance.Generate_EnergyCharge((new MyColor(160, 255, 255)).ToUnityColor(), Boss.GamePosition);
                    SoundManager.Instance.SoundPlay("se_ch02.wav");
                }
                if (Time == 60)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/01.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 60)
                {
                    // Movement starts only after the barrage controller exists. The Rect spans x
                    // -30 to 30 and y -120 to -90, since a Unity Rect takes x, y, width and
                    // height; every later phase passes the same arguments.
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_02>().MyStart();
                }
            }
        }

        protected override void Ctrl8()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 40)
                {
                    ObjectManager.Instance.Generate_EnergyCharge((new MyColor(160, 255, 255)).ToUnityColor(), Boss.GamePosition);
                    SoundManager.Instance.SoundPlay("se_ch02.wav");
                }
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/02.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_03>().MyStart();
                }
            }
        }

        protected override void Ctrl7()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 1)
                {
                    // Tick 1 of this normal phase drops a SpellItem at the boss; Ctrl4 does the
                    // same, and Ctrl6 drops a LifeItem instead.
                    ObjectManager.Instance.Generate_Item(gamePosition, ItemType.SpellItem);
                }
                if (Time == 40)
                {
                    ObjectManager.Instance.Generate_EnergyCharge((new MyColor(160, 255, 255)).ToUnityColor(), Boss.GamePosition);
                    SoundManager.Instance.SoundPlay("se_ch02.wav");
                }
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/03.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_04>().MyStart();
                }
            }
        }

        protected override void Ctrl6()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_Item(gamePosition, ItemType.LifeItem);
                }
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/04.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    //为了消去打拐杖时的视线遮挡
                    ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -112f), true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_05>().MyStart();
                }
            }
        }

        protected override void Ctrl5()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 40)
                {
                    ObjectManager.Instance.Generate_EnergyCharge((new MyColor(160, 255, 255)).ToUnityColor(), Boss.GamePosition);
                    SoundManager.Instance.SoundPlay("se_ch02.wav");
                }
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/05.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_06>().MyStart();
                }
            }
        }

        protected override void Ctrl4()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_Item(gamePosition, ItemType.SpellItem);
                }
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/06.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_07>().MyStart();
                }
            }
        }

        /// <summary>
        /// Unlike most earlier phases, no charge effect or sound is played before this barrage.
        /// </summary>
        protected override void Ctrl3()
        {
            if (!OnSpell)
            {
                Armon = 0.1f;
                //初始化动画
                if (Time == 80)
                {
                    string barragefilepath = "UserBarrage/St0/FinBoss/07.brg";
                    CS_Data cs = StageData.LoadCS(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, GamePosition, true);
                }
                if (Time > 100)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30f, -120f, 60f, 30f));
                }
            }
            else
            {
                if (Time == 1)
                {
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                    SpellTime = 2790;
                }
                if (Time == 80)
                {
                    GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_08>().MyStart();
                }
            }
        }

        /// <summary>
        /// Ctrl2 and Ctrl1 have no normal branch. Tick 1 switches straight into a spell, refills
        /// SpellcardHP from MaxHP and sets Armon to 1, and the card itself appears at tick 150.
        /// </summary>
        protected override void Ctrl2()
        {
            if (Time == 1)
            {
                OnSpell = true;
                ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                SpellcardHP = MaxHP;
                Armon = 1f;
                SpellTime = 3690;
            }
            else if (Time == 150)
            {
                GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_09>().MyStart();
            }
        }

        protected override void Ctrl1()
        {
            if (Time == 1)
            {
                // Before the last spell, the 50-item drop from GiveItems plus one big red point
                // are released at the boss, and its Velocity is zeroed.
                GiveItems();
                ObjectManager.Instance.Generate_Item(GamePosition, ItemType.RedPointBig);
                Boss.Velocity = 0f;
                OnSpell = true;
                ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                SpellcardHP = MaxHP;
                Armon = 1f;
                SpellTime = 8050;
            }
            else if (Time == 150)
            {
                GameObject.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<SpellCardNeko_10>().MyStart();
            }
        }

        /// <summary>
        /// Ends the stage: sets SlowMode to 300 and turns off spell and warp before
        /// base.GiveEndEffect. The end effect's callback then opens Story2 with the story file.
        /// </summary>
        public override void GiveEndEffect()
        {
            StageData.SlowMode = 300;
            OnSpell = false;
            WarpController.WarpEnabled = false;
            base.GiveEndEffect();
            ObjectManager.Instance.Generate_EndBoss((new MyColor(160, 255, 255)).ToUnityColor(), (new MyColor(160, 255, 255)).ToUnityColor(), () =>
            {
                ObjectManager.Instance.Generate_Story(Story2, @"TouhouStory1.sry");
            });
        }

        /// <summary>
        /// Runs only during replays. A released Skip button, or a minus key that was down on the
        /// last call and is up now, seeks the BGM to match the game clock. TimeTotal * 44100 / 60
        /// converts ticks to samples at 60 ticks per second and 44,100 Hz, which is 735 samples per
        /// tick. TimeTotal 600 therefore seeks to sample 441,000, ten seconds in.
        /// </summary>
        protected override void BGMRelocate()
        {
            if (StageData.OnReplay)
            {
                if (Input.GetButtonUp("Skip") || (!GlobalDataPackage.KClass.Key_minus && lastMinus))
                {
                    BGMPlayer.Instance.ReLocate(TimeTotal * 44100 / 60);
                }
                // Updated after the check on every replay call, so the next call compares against
                // this call's state.
                lastMinus = GlobalDataPackage.KClass.Key_minus;
            }
        }
    }

    //以下为一面符卡
    /// <summary>
    /// 符卡：什么都会被分解的极彩吱吱起音
    /// </summary>
    public class SpellCardNeko_01 : BaseSpellCard
    {
        /// <summary>
        /// Sets a base score of 30,000,000 and the name from the first SCNameHL entry. Pulls the
        /// boss to (0, -120) at speed 4 with Armon 0.82, then spawns the face picture, the spell
        /// background, the title and the attack text.
        /// </summary>
        public override void Init()
        {
            base.Init();
            BaseScore = 30000000;
            SC_Name = GlobalDataPackage.PData.SCNameHL[0];
            SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = new Vector2(0, -120f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.82f;
            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            GameObject.Instantiate(Boss.SpellBackground);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);
        }

        /// <summary>
        /// At the card's tick 83, starts the 1F barrage at the fixed point (0, -112) rather than at
        /// the boss. From tick 84, MoveUpDown(100) is called every tick.
        /// </summary>
        public override void Shoot()
        {
            if (Time > 83)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }
            if (Time == 83)
            {
                string barragefilepath = "UserBarrage/St0/MidBoss/1F.brg";
                CS_Data cs = StageData.LoadCS(barragefilepath);
                ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -112f), true);
            }
        }
    }
}
