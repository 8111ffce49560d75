/*
 * Sets up a boss with a 3×5 sprite grid and five-frame animations, and scripts a five-Life fight
 * on top of the shared phase machine. BossFrenio fixes sprites, start position, HP and timing, and
 * swaps the base animation rules for its own. BossFrenio01 starts with Life at 5, so Ctrl
 * dispatches Ctrl5 first and then each lower handler as Lives are lost. Non-spell stages launch
 * barrage controllers from .mbg files picked by Difficulty. Spell stages add SpellCard components
 * to new objects. Several deadlines are computed from TimeTotal so that phases line up with a
 * fixed global timeline. The end effect computes the clear bonus and closes the stage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Barrage;
using Shooting.Planes.Effect;
using Shooting.Planes.Bullet;

namespace Shooting.Planes.BossStory
{
	public class BossFrenio : BaseBossTouhou
	{
        public GameObject SpellBackground1;

        public override void Init()
        {
			base.Init();
            // Rows follow TextureCtrl's IndexY: 0 idle, 1 sideways, 2 action, each with five
            // frames.
            TxtureObjects = new Sprite[3, 5]{{
                SpriteManager.Instance.GetSprite("BossFrenio-00"),SpriteManager.Instance.GetSprite("BossFrenio-01"),
                SpriteManager.Instance.GetSprite("BossFrenio-02"),SpriteManager.Instance.GetSprite("BossFrenio-03"),
                SpriteManager.Instance.GetSprite("BossFrenio-04")},{
                SpriteManager.Instance.GetSprite("BossFrenio-10"),SpriteManager.Instance.GetSprite("BossFrenio-11"),
                SpriteManager.Instance.GetSprite("BossFrenio-12"),SpriteManager.Instance.GetSprite("BossFrenio-13"),
                SpriteManager.Instance.GetSprite("BossFrenio-14")},{
                SpriteManager.Instance.GetSprite("BossFrenio-20"),SpriteManager.Instance.GetSprite("BossFrenio-21"),
                SpriteManager.Instance.GetSprite("BossFrenio-22"),SpriteManager.Instance.GetSprite("BossFrenio-23"),
                SpriteManager.Instance.GetSprite("BossFrenio-24")}};
            TxtureObject = TxtureObjects[0, 0];

            // Start and destination are the same point, so the boss does not drift until a phase
            // sets a new target.
            GamePosition = new Vector2(0, BoundRect.yMin + 144);
            DestPoint = new Vector2(0, BoundRect.yMin + 144);

            #region 
            MaxHP = 10000;
            HealthPoint = MaxHP;

            Region = 20;
            Velocity = 6f;
            DirectionDegree = 90;
            #endregion

			#region 剧情安排
            SpellTime = 990;
            // LifeTime is large enough that OutBoundary stays false until GiveEndEffect shortens
            // it.
            LifeTime = 100000;
			#endregion
			#region 弹幕安排
			OnSpell = false;
			#endregion
		}

        /// <summary>
        /// Like the base animation, but with five frames, 1/6 frame per tick for the action pose,
        /// and facing mirrored the other way (moving left means not mirrored). The fast sideways
        /// run climbs 0.5 frame per tick to frame 4 and holds there instead of alternating; from
        /// frame 0 that takes 8 ticks.
        /// </summary>
        protected override void TextureCtrl()
        {
            int rTemp = Mirrored ? IndexY : -IndexY;
            if (OnAction > 0)
            {
                IndexY = 2;
                IndexX += 0.16666667f;
                OnAction--;
            }
            else
            {
                if (Vx < -0.05)
                {
                    Mirrored = false;
                    IndexY = 1;
                    if (Vx < -1)
                    {
                        if (IndexX < 4)
                        {
                            IndexX += 0.5f;
                        }
                    }
                    else
                    {
                        if (Vx < -0.5f)
                        {
                            IndexX = 1f;
                        }
                        else
                        {
                            IndexX = 0.0f;
                        }
                    }
                }
                else if (Vx > 0.05)
                {
                    Mirrored = true;
                    IndexY = 1;
                    if (Vx > 1)
                    {
                        if (IndexX < 4)
                        {
                            IndexX += 0.5f;
                        }
                    }
                    else
                    {
                        if (Vx > 0.5f)
                        {
                            IndexX = 1f;
                        }
                        else
                        {
                            IndexX = 0.0f;
                        }
                    }
                }
                else
                {
                    IndexY = 0;
                    // The idle loop cycles frames 0–4, holding each frame for 8 ticks.
                    IndexX = TimeMain % 40 / 8;
                }
            }
            if (rTemp != (Mirrored ? IndexY : -IndexY))
            {
                IndexX = 0;
            }
            if (IndexX > 4)
            {
                IndexX = 4;
            }
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];
        }
    }

	#region 弗雷尼奥
	public class BossFrenio01 : BossFrenio
	{
		public override void Init()
		{
			base.Init();
            Velocity = 6f;
            SpellTime = 1290;
            // Five Lives, so the fight opens in Ctrl5.
            Life = 5;
		}

        protected override void Ctrl5()
		{
			if (!OnSpell)
			{
				Armon = 0.2f;
                if (Enabled)
				{
                    if (TimeTotal == 1)
                    {
                        DestPoint = new Vector2(0, BoundRect.yMin + 154);
                        Velocity = 1f;
                    }
					if (TimeTotal == 90 || TimeTotal == 270)
					{
						BackFire.SetActive(true);
						ObjectManager.Instance.Generate_EnergyCharge(new MyColor(238, 130, 238).ToUnityColor(), Boss.GamePosition);
                        SoundManager.Instance.SoundPlay("se_ch02.wav");
					}
					if (TimeTotal == 360  || TimeTotal == 370 || TimeTotal == 380)
					{
						WarpController.WarpEnabled = true;
						WarpController.WarpColorKey = 1;
						ObjectManager.Instance.Generate_EnergyCharge(new MyColor(238, 130, 238).ToUnityColor(), Boss.GamePosition);
						SoundManager.Instance.SoundPlay("se_ch02.wav");
					}
				}
				#region 符卡一 「十字架」
				//十字架
				if (Time == 60)
				{
					string FilePath;
					// Difficulty 0–3 select the E, N, H and L folders; 4 and any other value fall
					// to Ultra.
					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/01.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/01.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/01.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/01.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/01.mbg";
							break;
					}
					CS_Data CSData = new CS_Data(FilePath);
					ObjectManager.Instance.Generate_CSController(CSData, GamePosition, true, false);
					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/012.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/012.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/012.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/012.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/012.mbg";
							break;
					}
					CSData = new CS_Data(FilePath);
					ObjectManager.Instance.Generate_CSController(CSData, GamePosition, false, false);

				}
				#endregion        
				if (Time > 600)
				{
					// Five-argument overload: offset 60, period 160, distance 40, speed 3. It
					// moves at Time 700, 860…, since (Time - 60) % 160 must be 0. Rect(-30, -120,
					// 60, 30) keeps targets within x -30..30 and y -120..-90.
					RandomMove(60, 160, 40, 3f, new Rect(-30, -120, 60, 30));
				}
			}
			else
			{
				if (Time == 1)
				{
					ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
					SpellTime = 1230;
				}
				// At most one value in any 80 consecutive TimeTotal values is a multiple of 80, so
				// this window spawns the spell card at most once, on the 80-tick grid.
				if (40 < Time && Time <= 120 && TimeTotal % 80 == 0)
				{
					GameObject M;
					M = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
					//使弹幕M的控制器绑定其脚本
					SpellCard05_01 SpellCard = M.AddComponent<SpellCard05_01>();
					SpellCard.MyStart();
				}
			}
		}

        protected override void Ctrl4()
        {
            if (!OnSpell)
            {
                Armon = -0.2f;
                if (Time == 1)
                {
                    // Ties the deadline to the global clock. Time passes SpellTime when TimeTotal
                    // reaches 3200 - 80 - 90 = 3030, if both count together, whatever tick the
                    // phase began on.
                    SpellTime = 3200 - TimeTotal - 80 - 90;
                }
                if (Time == 90)
                {
                    DestPoint = new Vector2(0, -120f);
                    Velocity = 1f;
                }
                #region 符卡二 「六芒星」
                //六芒星
                if (60 < Time && Time <= 140 && TimeTotal % 80 == 0)
                {
                    string FilePath;
                    switch ((int)Difficulty)
                    {
                        case 0:
                            FilePath = @"UserBarrage/St05/FinBoss/E/02.mbg";
                            break;
                        case 1:
                            FilePath = @"UserBarrage/St05/FinBoss/N/02.mbg";
                            break;
                        case 2:
                            FilePath = @"UserBarrage/St05/FinBoss/H/02.mbg";
                            break;
                        case 3:
                            FilePath = @"UserBarrage/St05/FinBoss/L/02.mbg";
                            break;
                        case 4:
                        default:
                            FilePath = @"UserBarrage/St05/FinBoss/Ultra/02.mbg";
                            break;
                    }
                    CS_Data CSData = new CS_Data(FilePath);
                    ObjectManager.Instance.Generate_CSController(CSData, GamePosition, true, false);
                }
                #endregion
                if (Time > 120)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30, -120, 60, 30));
                }
            }
            else
            {
                if (Time == 1)
                {
                    Armon = 1;
                    // The same arithmetic puts the time-out at TimeTotal 3200 + 1280 + 360 = 4840.
                    SpellTime = 3200 - TimeTotal + 1280 + 360;
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                }
				//太阳(上)
				else if (Time == 80 && TimeTotal < 3030)
				{
					string FilePath;
					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/022.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/022.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/022.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/022.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/022.mbg";
							break;
					}
					CS_Data CSData = new CS_Data(FilePath);
					ObjectManager.Instance.Generate_CSController(CSData, new Vector2(0, -96f), true, false);
				}
				//太阳
				else if (TimeTotal == 3030)
				{
					SoundManager.Instance.SoundPlay("se_tan00.wav");
					ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
				}
				else if (TimeTotal == 3120)
				{
					GameObject M;
					M = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
					//使弹幕M的控制器绑定其脚本
					SpellCard05_04 SpellCard = M.AddComponent<SpellCard05_04>();
					SpellCard.MyStart();
				}
			}
        }

        protected override void Ctrl3()
        {
            if (!OnSpell)
            {
                Armon = 0.2f;
                if (Time == 90)
                {
                    DestPoint = new Vector2(0, -120f);
                    Velocity = 1f;
                }
                if (Time == 1)
                {
                    // Independent of the Time == 90 check above; the two fire on different ticks.
                    SpellTime = 1350;
                }
                #region 符卡二 「六芒星」
                //六芒星
                if (80 < Time && Time <= 160 && TimeTotal % 80 == 0)
                {
                    string FilePath;
                    switch ((int)Difficulty)
                    {
                        case 0:
                            FilePath = @"UserBarrage/St05/FinBoss/E/03.mbg";
                            break;
                        case 1:
                            FilePath = @"UserBarrage/St05/FinBoss/N/03.mbg";
                            break;
                        case 2:
                            FilePath = @"UserBarrage/St05/FinBoss/H/03.mbg";
                            break;
                        case 3:
                            FilePath = @"UserBarrage/St05/FinBoss/L/03.mbg";
                            break;
                        case 4:
                        default:
                            FilePath = @"UserBarrage/St05/FinBoss/Ultra/03.mbg";
                            break;
                    }
                    CS_Data CSData = new CS_Data(FilePath);
                    ObjectManager.Instance.Generate_CSController(CSData, GamePosition, true, false);
					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/032.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/032.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/032.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/032.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/032.mbg";
							break;
					}
					CSData = new CS_Data(FilePath);
					ObjectManager.Instance.Generate_CSController(CSData, GamePosition, false, false);

				}
				#endregion 
				if (Time > 120)
                {
                    RandomMove(60, 160, 40, 3f, new Rect(-30, -120, 60, 30));
                }
            }
            else
            {
                if (Time == 1)
                {
                    Armon = 1;
                    // Deadline at TimeTotal 7060 - 90 = 6970 if both counters advance together.
                    SpellTime = 7060 - TimeTotal - 90;
                    ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                }
				//曼荼罗(上)
				else if (Time == 40)
				{
					string FilePath;
					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/04.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/04.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/04.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/04.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/04.mbg";
							break;
					}
					CS_Data CSData = new CS_Data(FilePath);
					Shooting.Planes.CS.CSEmitterController Temp = ObjectManager.Instance.Generate_CSController(CSData, new Vector2(0, -96f), false, false);
					// Starts the controller's own Time from the global TimeTotal, and the next two
					// ten ticks later, so their patterns follow the stage timeline rather than the
					// phase clock.
					Temp.Time = TimeTotal;

                    switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/042.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/042.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/042.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/042.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/042.mbg";
							break;
					}
					CSData = new CS_Data(FilePath);
					Temp = ObjectManager.Instance.Generate_CSController(CSData, new Vector2(0, -96f), true, false);
					Temp.Time = TimeTotal + 10;

					switch ((int)Difficulty)
					{
						case 0:
							FilePath = @"UserBarrage/St05/FinBoss/E/040.mbg";
							break;
						case 1:
							FilePath = @"UserBarrage/St05/FinBoss/N/040.mbg";
							break;
						case 2:
							FilePath = @"UserBarrage/St05/FinBoss/H/040.mbg";
							break;
						case 3:
							FilePath = @"UserBarrage/St05/FinBoss/L/040.mbg";
							break;
						case 4:
						default:
							FilePath = @"UserBarrage/St05/FinBoss/Ultra/040.mbg";
							break;
					}
					CSData = new CS_Data(FilePath);
					Temp = ObjectManager.Instance.Generate_CSController(CSData, new Vector2(0, -96f), true, false);
					Temp.Time = TimeTotal + 10;

				}
			}
			// Runs in both stages. During the non-spell stage it fires on the same ticks as the
			// call above, and its target and speed replace that call's.
			if (Time > 120)
            {
                RandomMove(60, 160, 40, 2f, new Rect(-30, -120, 60, 30));
            }
			// Starts a screen shake at a fixed global tick, 50 before the spell deadline computed
			// above.
			if (TimeTotal == 6920)
			{
				StageData.VibrateStart(10 * 16);
			}
        }

        protected override void Ctrl2()
        {
            // This Life has no non-spell stage. On its first tick it enters the spell directly,
            // with SpellcardHP at MaxHP, so Ctrl's non-spell check never runs for it.
            if (!OnSpell)
            {
                Armon = 0f;
                if (Time == 1)
                {
                    SpellTime = 1280;
                    OnSpell = true;
                    SpellcardHP = MaxHP;
                    Armon = 1;
                }
            }
            else
            {
                if (Time == 90)
                {
                    GameObject M;
                    M = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    //使弹幕M的控制器绑定其脚本
                    SpellCard05_02 SpellCard = M.AddComponent<SpellCard05_02>();
                    SpellCard.MyStart();
                }
            }
        }

        protected override void Ctrl1()
        {
            // Not guarded by OnSpell: on its first tick it enters the spell, moves the boss to (0,
            // -100) and clears bullets. The spell card follows at Time 150.
            if (Time == 1)
            {
                Boss.DestPoint = new Vector2(0, -100);
                Boss.Velocity = 4;
                OnSpell = true;
                ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                SpellcardHP = MaxHP;
                Armon = 1;
                SpellTime = 3750;
            }
            else
            {
                if (Time == 150)
                {
                    GameObject M;
                    M = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    //使弹幕M的控制器绑定其脚本
                    SpellCard05_05 SpellCard = M.AddComponent<SpellCard05_05>();
                    SpellCard.MyStart();
                }
            }
        }

		/// <summary>
		/// Runs once when the last Life is lost. It slows the game, ends the magic circle, applies
		/// the shared end effect and queues the end sequence, whose callback shows the clear bonus
		/// and finishes the stage.
		/// </summary>
		public override void GiveEndEffect()
		{
            StageData.SlowMode = 300;
            MagicCircle.GetComponent<Shooting.MagicCircle>().GiveEndEffect();
			base.GiveEndEffect();
            StageData.InterfaceTrans = 255;
            StageData.OnPractice = true;
			ObjectManager.Instance.Generate_EndBoss(new MyColor(255,192,203).ToUnityColor(), new MyColor(238, 130, 238).ToUnityColor(),
				() =>
				{
					Shooting.Planes.Effect.ClearBonus ClearEnd = UnityEngine.Object.Instantiate(ObjectManager.Instance.StageClearBonus).GetComponent<Shooting.Planes.Effect.ClearBonus>();
					long LifeBonus = MyPlane.Life*20000000 + MyPlane.Spell*5000000 + MyPlane.BluePoint*1000L;
					// For example, on Difficulty 2 with 2 lives, 3 spells and 1000 blue points the
					// bonus is 15,000,000 + 40,000,000 + 15,000,000 + 1,000,000 = 71,000,000.
					ClearEnd.Bonus = 5000000*((int)Difficulty + 1) + LifeBonus;
					ClearEnd.MyStart();

					Shooting.Planes.Effect.EndStage EndStageController = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject).AddComponent<Shooting.Planes.Effect.EndStage>();
					// No next state is given to EndStage here.
					EndStageController.NextState = null;
					EndStageController.NextInit = false;
					EndStageController.MyStart();							
				}
			);//创建中间表演
		}

        protected override void BGMRelocate()
        {
            if (TimeTotal % (4 * 20) == 0)
            {
                // Every 80 ticks it moves the music to the sample matching TimeTotal, treating 60
                // ticks as one second of 44100 samples; for example, tick 600 maps to 441000.
                BGMPlayer.Instance.ReLocate(TimeTotal * 44100 / 60);
            }
        }
    }
	#endregion

}
