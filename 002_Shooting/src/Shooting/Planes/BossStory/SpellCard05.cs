/*
 * Spell cards whose patterns come from St05 FinBoss barrage files, each run by its own Time
 * counter. Every Init places the boss and sets Armon. At tick 40, Shoot maps Difficulty 0 to 3
 * onto the E, N, H and L folders, with any other value using Ultra, then builds a CS_Data and a
 * controller for it. From tick 101 each card calls MoveUpDown(100) every tick. Some cards add a
 * second barrage file, SpellCard05_04 also fires scripted butterfly rings on Ultra, and
 * SpellCard05_02 hides the boss and restores it in GiveEndEffect.
 */
using UnityEngine;
using Shooting.Interface;
using Shooting.Planes.Effect;
using Shooting.Planes.Bullet;
using Shooting.Planes.CS;

namespace Shooting.Planes.BossStory
{
    /// <summary>
    /// 怪异「一天到晚被吵醒的猫之行状」
    /// </summary>
    public class SpellCard05_01 : BaseSpellCard
    {
        public override void Init()
        {
            //可修改的参数项
            base.Init();
            Boss.DestPoint = new Vector2(0, -120f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.76f;
            ObjectManager.Instance.Generate_FullPic("FaceFrenio1_no", true);
            GameObject.Instantiate(Boss.SpellBackground);
        }

        public override void Shoot()
        {
            //在这下面自由编写符卡的弹幕内容
            if (Time > 100)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            if (Time == 40)
            {
                string barragefilepath;
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/1F.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/1F.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/1F.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/1F.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/1F.mbg"; break;
                }
                CS_Data cs = new CS_Data(barragefilepath);
                // Both controllers start at the fixed point (0, -96); the controller variable is
                // reused to hold the second one.
                CSEmitterController controller = ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/1F2.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/1F2.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/1F2.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/1F2.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/1F2.mbg"; break;
                }
                cs = new CS_Data(barragefilepath);
                controller = ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
                // The assignment chains right to left: the card's own Time and the second
                // controller's Time both become Boss.TimeTotal, while the first controller keeps
                // its own clock. The card's later tick checks, including the MoveUpDown threshold,
                // then count from TimeTotal.
                controller.Time = Time = Boss.TimeTotal;
            }
            
        }
    }

    /// <summary>
    /// 「太阳的跌光」
    /// </summary>
    public class SpellCard05_02 : BaseTimeSC
    {
        public override void Init()
        {
            //可修改的参数项
            base.Init();
            Boss.DestPoint = new Vector2(0, -140f);
            Boss.Velocity = 4f;
            Boss.Armon = 1f;
            StageData.InterfaceTrans = 150;
            Boss.MagicCircle.GetComponent<MagicCircle>().SetSizeMode(true);
            ObjectManager.Instance.Generate_FullPic("FaceFrenio_ct2", true);
            // Casts Boss to BossFrenio01 to reach SpellBackground1; a boss of any other type makes
            // the cast throw InvalidCastException. SpellCard05_05 relies on the same cast.
            GameObject.Instantiate(((BossFrenio01)Boss).SpellBackground1);
        }

        public override void Shoot()
        {
            //在这下面自由编写符卡的弹幕内容
            if (Time > 100)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            // OnAction gets 90 here; SpellCard05_04 sets 2000 and SpellCard05_05 sets 9000 on the
            // same field.
            if (Time == 1)
            {
                ((BaseBossTouhou)Boss).OnAction = 90;
            }

            // Tick 40 makes the boss unhittable, fades it out with TransparentVelocity -20, and
            // turns off warp and back fire; GiveEndEffect reverses all four.
            if (Time == 40)
            {
                Boss.HitEnabled = false;
                Boss.TransparentVelocity = -20f;
                WarpController.WarpEnabled = false;
                Boss.BackFire.SetActive(false);
                string barragefilepath;
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/2F.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/2F.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/2F.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/2F.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/2F.mbg"; break;
                }
                CS_Data cs = new CS_Data(barragefilepath);
                ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/2F2.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/2F2.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/2F2.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/2F2.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/2F2.mbg"; break;
                }
                cs = new CS_Data(barragefilepath);
                // The first barrage stays at (0, -96), but this one is placed at the boss's
                // position and passes true, as the Neko bosses' phase barrages do.
                ObjectManager.Instance.Generate_CSController(cs, Boss.GamePosition, true);
            }
        }
        /// <summary>
        /// Restores what tick 40 turned off, fading back in at +20 with a violet charge effect, and
        /// also switches off the 3D background.
        /// </summary>
        public override void GiveEndEffect()
        {
            base.GiveEndEffect();
            ObjectManager.Instance.Generate_EnergyCharge(new MyColor(238, 130, 238).ToUnityColor(), Boss.GamePosition);
            Boss.HitEnabled = true;
            Boss.TransparentVelocity = 20f;
            WarpController.WarpEnabled = true;
            Boss.BackFire.SetActive(true);
            Background3D_Manager.Instance.Enabled3D = false;
        }
    }

    /// <summary>
    /// 「青光黄色鼠」
    /// </summary>
    public class SpellCard05_03 : BaseSpellCard
    {
        public override void Init()
        {
            //可修改的参数项
            base.Init();
            // Parks the boss at (0, 100), while the other cards here use a negative y.
            Boss.DestPoint = new Vector2(0f, 100f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.85f;
            ObjectManager.Instance.Generate_FullPic("FaceFrenio1_no", true);
        }

        public override void Shoot()
        {
            //在这下面自由编写符卡的弹幕内容
            if (Time > 100)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            if (Time == 40)
            {
                string barragefilepath;
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/3F.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/3F.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/3F.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/3F.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/3F.mbg"; break;
                }
                CS_Data cs = new CS_Data(barragefilepath);
                ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
            }
        }
    }

    /// <summary>
    /// 「悠长丧钟」
    /// </summary>
    class SpellCard05_04 : BaseSpellCard
    {
        //符卡分支内容可修改，尽量保证不比同名符卡难吧，至少Ultra不可以比原版难
        //第一到第四符有原版可以参考，难度改小。尽量保证自机狙弹对普通射击有足够的破绽
        //原版文件与难度E的符卡决不可以修改

        //下面的是自定义一些需要的参数
        float rdi = 0f;
        /// <summary>
        /// Firing direction in radians, starting at π/2. It is updated on every Ultra tick after
        /// 40, not only on ticks when a ring fires.
        /// </summary>
        float edi = Mathf.PI / 2;
        Vector2 p;
        int way = 13; //环的瓣数
        int r = 20;    //环半径
        float v = 1f;   //射弹速度
        int circle = 5;//环出现间隔

        public override void Init()
        {
            //可修改的参数项
            base.Init();
            Boss.DestPoint = new Vector2(0, -140f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.88f;
            ObjectManager.Instance.Generate_FullPic("FaceFrenio1_no", true);
            GameObject.Instantiate(Boss.SpellBackground);
        }

        public override void Shoot()
        {
            //在这下面自由编写符卡的弹幕内容
            if (Time > 100)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }

            if (Time == 20)
            {
                ((BaseBossTouhou)Boss).OnAction = 2000; //应该表现为这是特殊动作种类
            }

            if (Time == 40)
            {
                string barragefilepath;
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/4F.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/4F.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/4F.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/4F.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/4F.mbg"; break;
                }
                CS_Data cs = new CS_Data(barragefilepath);
                ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
            }

            // On Ultra, scripted rings are added on top of the barrage file; other difficulties
            // use the file alone.
            if (Difficulty == DifficultLevel.Ultra && Time > 40)
            {
                // The ring radius follows a cosine with a 1280-tick period, truncated to int. Time
                // 320 gives 0, so bullets start at the boss centre. Time 640 gives -60, which
                // places each bullet on the opposite side of its ring angle.
                r = (int)(60f * Mathf.Cos(Time / 1280f * 2 * Mathf.PI));
                //弧度制，一次脉冲的方向变化
                float shiftR = 75f / 180 * Mathf.PI;
                //控制一次脉冲的缓变时间
                int _halfPeriod = 20;
                float _shiftDegree = 100f;
                float _period = 160;

                // _residue cycles over 960 ticks (6 × 160), offset by 20. The branches make
                // shiftR, in radians, a step wave: +100° for residues 20–140, −100° for 181–300,
                // +100° for 341–620 and −100° for 661–940. Straight 40-tick ramps centred on 160,
                // 320, 640 and 0 join the steps. Example: residue 150 gives −100/20 × (150 − 160)
                // = +50°.
                int _residue = (Time - 20) % (int)(_period * 6);
                if (_residue < _halfPeriod)
                    shiftR = _shiftDegree / 180 * Mathf.PI / _halfPeriod * _residue;
                else if (_residue <= _period - _halfPeriod)
                    shiftR = _shiftDegree / 180 * Mathf.PI;
                else if (_residue <= _period + _halfPeriod)
                    shiftR = -_shiftDegree / 180 * Mathf.PI / _halfPeriod * (_residue - _period);
                else if (_residue <= 2 * _period - _halfPeriod)
                    shiftR = -_shiftDegree / 180 * Mathf.PI;
                else if (_residue <= 2 * _period + _halfPeriod)
                    shiftR = _shiftDegree / 180 * Mathf.PI / _halfPeriod * (_residue - 2 * _period);
                else if (_residue <= 4 * _period - _halfPeriod)
                    shiftR = _shiftDegree / 180 * Mathf.PI;
                else if (_residue <= 4 * _period + _halfPeriod)
                    shiftR = -_shiftDegree / 180 * Mathf.PI / _halfPeriod * (_residue - 4 * _period);
                else if (_residue <= 6 * _period - _halfPeriod)
                    shiftR = -_shiftDegree / 180 * Mathf.PI;
                else
                    shiftR = _shiftDegree / 180 * Mathf.PI / _halfPeriod * (_residue - 6 * _period);

                if (Time <= 20 + _halfPeriod)
                    shiftR = _shiftDegree / 180 * Mathf.PI;

                // edi turns +2° per tick for residues below 160, −2° from 160 to 639, and +2° from
                // 640 on. That is +320°, −960° and +640°, so the net turn over one cycle is zero
                // before noise.
                if (_residue < _period)
                    edi += Mathf.PI / 90;
                else if (_residue < 2 * _period)
                    edi -= Mathf.PI / 90;
                else if (_residue < 4 * _period)
                    edi -= Mathf.PI / 90;
                else
                    edi += Mathf.PI / 90;

                // Adds a random perturbation on every tick, with NextPMDouble read as degrees.
                edi += Ran.NextPMDouble() / 180 * Mathf.PI; //加微扰 

                // A ring of way (13) bullets fires whenever Time is a multiple of circle (5).
                if (Time % circle == 0)
                {
                    for (int i = 0; i < way; i++)
                    {
                        //射出产生位置
                        p = new Vector2(Boss.GamePosition.x + r * Mathf.Cos(rdi), Boss.GamePosition.y + r * Mathf.Sin(rdi));

                        //调用蝶形射弹
                        BaseBullet_Touhou bullet1 = ObjectManager.Instance.Generate_Bullet(BulletType.Bullet_Touhou_01);
                        bullet1.TxtureObject = SpriteManager.Instance.GetSprite("ButterFly");
                        bullet1.GamePosition = p;
                        bullet1.Velocity = v;
                        // Takes the edi value at spawn time; the callback below bends it
                        // afterwards.
                        bullet1.Direction = edi;
                        bullet1.ColorType = (int)BulletColor.Purple;
                        ((Bullet_Touhou_01)bullet1).Time1 = 20;
                        ((Bullet_Touhou_01)bullet1).Velocity1 = 0f;
                        ((Bullet_Touhou_01)bullet1).Time2 = 100; //转向结束继续直行时间
                        ((Bullet_Touhou_01)bullet1).Velocity2 = 7f;
                        bullet1.Active = true;

                        // Gives each bullet its own phase for the width pulse in the callback.
                        int TimeOffset = Ran.Next(20f);
                        // Captures bullet1, TimeOffset and shiftR. Each is a fresh variable per
                        // iteration or per Shoot call and is not reassigned afterwards, so each
                        // bullet keeps the shiftR of the tick it was fired on. From bullet tick 21
                        // to 99 it turns by shiftR/80 per tick, 79 steps, about 98.75° for a full
                        // 100°. Width oscillates between 0.4 and 1.0 every 20 bullet ticks.
                        BaseObject.ActionCallBack action = () =>
                        {
                            if (bullet1.Time > 20 && bullet1.Time < 100)
                            {
                                bullet1.Direction -= shiftR / 80; //按照子弹转向过程时间控制，转到垂直收缩至0时射弹直行，按照Bullet01中velocity2时设置100个tick控制
                            }
                            //尺寸收缩
                            bullet1.ScaleWidth = 0.7f + 0.3f * Mathf.Sin((bullet1.Time + TimeOffset) / 20f * 2 * Mathf.PI);
                        };
                        bullet1.CtrlCall = action;

                        // After 13 steps, edi and rdi have each advanced 2π. Successive rings
                        // therefore share spawn angles, and the pattern rotates only through the
                        // per-tick turning and the noise above.
                        edi += Mathf.PI * 2 / way; //方向间隔偏移

                        rdi += Mathf.PI * 2 / way; //环上位置间隔
                    }
                    SoundManager.Instance.SoundPlay("se_tan00a.wav"); //卡保一帧只播放一次这个SE
                }
            }
        }
    }

    /// <summary>
    /// 「名为猫的绅士」
    /// </summary>
    class SpellCard05_05 : BaseSpellCard
    {
        /// <summary>
        /// Stays 0 until the second barrage has been started, then becomes 1, so that barrage
        /// starts only once.
        /// </summary>
        int flag;
        public override void Init()
        {
            //可修改的参数项
            base.Init();
            Boss.DestPoint = new Vector2(0, -140f);
            Boss.Velocity = 4f;
            Boss.Armon = 0.7f;
            SoundManager.Instance.SoundPlay("se_cat00.wav");
            ObjectManager.Instance.Generate_FullPic("FaceFrenio_ct2", true);
            GameObject.Instantiate(((BossFrenio01)Boss).SpellBackground1);
        }

        public override void Shoot()
        {
            //在这下面自由编写符卡的弹幕内容
            if (Time > 100)
            {
                ((BaseBossTouhou)Boss).MoveUpDown(100);
            }
            // Re-evaluated every tick: Armon is 0.85 while SpellList has entries and 0.7, the Init
            // value, when it is empty.
            if (SpellList.Count > 0)
            {
                Boss.Armon = 0.85f;
            }
            else
            {
                Boss.Armon = 0.7f;
            }
            if (Time == 10)
            {
                ((BaseBossTouhou)Boss).OnAction = 9000;
            }

            if (Time == 40)
            {
                string barragefilepath;
                switch ((int)Difficulty)
                {
                    case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/5F.mbg"; break;
                    case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/5F.mbg"; break;
                    case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/5F.mbg"; break;
                    case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/5F.mbg"; break;
                    default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/5F.mbg"; break;
                }
                CS_Data cs = new CS_Data(barragefilepath);
                ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
            }

            // Whichever comes first triggers the second barrage: HP below a third of SpellcardHP
            // (for example below 3000 of 9000), or Time past 2812.5, which means tick 2813.
            if (Boss.HealthPoint < Boss.SpellcardHP * 1f / 3f || Time > 2812.5f)
            {
                if (flag == 0)
                {
                    flag = 1;
                    string barragefilepath;
                    switch ((int)Difficulty)
                    {
                        case 0: barragefilepath = "UserBarrage/St05/FinBoss/E/5F2.mbg"; break;
                        case 1: barragefilepath = "UserBarrage/St05/FinBoss/N/5F2.mbg"; break;
                        case 2: barragefilepath = "UserBarrage/St05/FinBoss/H/5F2.mbg"; break;
                        case 3: barragefilepath = "UserBarrage/St05/FinBoss/L/5F2.mbg"; break;
                        default: barragefilepath = "UserBarrage/St05/FinBoss/Ultra/5F2.mbg"; break;
                    }
                    CS_Data cs = new CS_Data(barragefilepath);
                    ObjectManager.Instance.Generate_CSController(cs, new Vector2(0f, -96f));
                }
            }
        }
    }
}
