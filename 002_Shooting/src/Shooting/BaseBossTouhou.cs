/*
 * Runs a shared per-tick routine for the bosses in this style of fight, which subclasses extend
 * through empty hooks. Ctrl calls the base update, advances TimeTotal, shoots, picks a sprite, and
 * spawns a hit flash. It then hands control to one of Ctrl10..Ctrl1 according to Life and finally
 * runs the phase state machine. Each Life value has a non-spell stage followed by a spell stage:
 * falling below SpellcardHP or running past SpellTime starts the spell, and emptying HP or running
 * out of time ends it. Ending a spell costs one Life. Time restarts at 0 for each stage, while
 * TimeTotal keeps counting across the whole fight.
 */
using UnityEngine;
using Shooting.Planes.Bullet;
using Shooting.Planes.Effect;

namespace Shooting
{
    public class BaseBossTouhou : BaseBoss
    {
        /// <summary>
        /// Sprite grid indexed [row, frame]. Row 0 is idle, row 1 is sideways movement and row 2 is
        /// the action pose; TextureCtrl reads it and subclasses fill it.
        /// </summary>
        [SerializeField]
        protected Sprite[,] TxtureObjects;
        /// <summary>
        /// Fractional frame position, so animations can advance by less than one frame per tick; it
        /// is truncated when the sprite is picked.
        /// </summary>
        [SerializeField]
        protected float IndexX;
        [SerializeField]
        protected int IndexY;
        /// <summary>
        /// Ticks left of the row-2 action animation; it counts down by one per tick in TextureCtrl.
        /// </summary>
        public int OnAction;

        [SerializeField]
        protected float LastHP;

        public override void Init()
        {
            base.Init();
            // Registers this instance as Boss, which the movement and phase code read positions
            // from.
            Boss = this;
            AngleWithDirection = false;
            // 180 * Deg2Rad / 2 is π/2 radians, a quarter turn.
            Angle = 180 * Mathf.Deg2Rad / 2;
            ImageTransition = 4;
            OnMovePoint = true;
            HiRes = true;
        }

        public void MoveUpDown()
        {
            MoveUpDown(80);
        }
        /// <summary>
        /// Only acts while the boss is nearly stopped, so a new bob never starts in the middle of a
        /// move. With circle = 80 it moves up 10 at Time 0, 80, 160… and down 10 at Time 40, 120…,
        /// because circle / 2 is integer division. circle must be nonzero or the modulo throws.
        /// </summary>
        public void MoveUpDown(int circle)
        {
            if (Velocity < 0.01)
            {
                if (Time % circle == 0)
                {
                    float y = DestPoint.y;
                    y += 10;
                    Velocity = 0.5f;
                    DestPoint = new Vector2(DestPoint.x, y);
                }
                else
                {
                    if (Time % circle == circle / 2)
                    {
                        float y = DestPoint.y;
                        y -= 10;
                        Velocity = 0.5f;
                        DestPoint = new Vector2(DestPoint.x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Every T ticks it picks a random destination between x 100 and width - 100 and y 70 and
        /// 200 of BoundRect; on other ticks it does nothing.
        /// </summary>
        public void RandomMove(int T, float velocity)
        {
            if (Time % T == 0)
            {
                DestPoint = new Vector2(Ran.Next(100, BoundRect.width - 100), Ran.Next(70, 200));
                this.Velocity = velocity;
            }
        }

        public void RandomMove(int T, float velocity, Rect RangeRect)
        {
            if (Time % T == 0)
            {
                DestPoint = new Vector2(Ran.Next(RangeRect.xMin, RangeRect.xMax), Ran.Next(RangeRect.yMin, RangeRect.yMax));
                this.Velocity = velocity;
            }
        }

        /// <summary>
        /// Same as the five-argument overload with no offset.
        /// </summary>
        public void RandomMove(int T, int Dist, float Velocity,Rect RangeRect)
        {
			RandomMove(0, T, Dist, Velocity, RangeRect);
        }

		/// <summary>
		/// Every T ticks, counted from Offset, it tries up to 300 random directions at distance
		/// Dist from the current position. Points must lie strictly inside RangeRect. On the first
		/// 100 tries a point is only kept if it is on the player's side of the boss along x; after
		/// that any point inside the rectangle ends the search.
		/// </summary>
		public void RandomMove(int Offset,int T,int Dist, float Velocity, Rect RangeRect) 
		{
			if((Time - Offset)%T== 0)
			{
				for (int i = 0; i < 300; i++)
				{
					float angle = Ran.Next(360)*Mathf.PI/180.0f;
					float x = GamePosition.x + Dist * Mathf.Sin(angle);
					// Angle 0 points along +y, because y uses cosine.
					float y = GamePosition.y + Dist * Mathf.Cos(angle);
                    if (x> RangeRect.xMin && x<RangeRect.xMax && y > RangeRect.yMin && y<RangeRect.yMax)
					{
                        // Every in-range point is written at once, so if none of the first 100 is
                        // on the player's side, the last in-range point stays as the target until
                        // a later try replaces it.
                        DestPoint = new Vector2(x, y);
                        this.Velocity = Velocity;
                        if (i < 100)
						{
                            if ((MyPlane.GamePosition.x < Boss.GamePosition.x && x < Boss.GamePosition.x) ||(MyPlane.GamePosition.x >= Boss.GamePosition.x && x >= Boss.GamePosition.x) ) 
							{
								break;
							}
						}
						else
						{
							break;
						}
					}
					// If 200 tries have not ended the search, the radius shrinks once by integer
					// math, for example 40 → 36, so the points land closer and more of them fit
					// inside the rectangle.
					if (i == 200)
					{
						Dist = Dist * 9 / 10;
					}
				}
			}
		}

        /// <summary>
        /// Every T ticks it sends the boss to the other half of the field when it is more than 50
        /// from the centre. When it is near the centre it goes to the half the player is in. The
        /// target y is always 100–150 below BoundRect.yMin.
        /// </summary>
        public void RandomMove1(int T, float velocity)
        {
            if (Time % T == 0)
            {
                if (GamePosition.x < BoundRect.center.x - 50)
                {
                    DestPoint = new Vector2(Ran.Next(BoundRect.center.x + 50, BoundRect.width - 110), Ran.Next(BoundRect.yMin + 100, BoundRect.yMin + 150));
                }
                else
                {
                    if (GamePosition.x > BoundRect.center.x + 50)
                    {
                        DestPoint = new Vector2(Ran.Next(110, BoundRect.center.x - 50), Ran.Next(BoundRect.yMin + 100, BoundRect.yMin + 150));
                    }
                    else
                    {
                        if (MyPlane.GamePosition.x < BoundRect.center.x)
                        {
                            DestPoint = new Vector2(Ran.Next(110, BoundRect.center.x - 50), Ran.Next(BoundRect.yMin + 100, BoundRect.yMin + 150));
                        }
                        else
                        {
                            DestPoint = new Vector2(Ran.Next(BoundRect.center.x + 50, BoundRect.width - 110), Ran.Next(BoundRect.yMin + 100, BoundRect.yMin + 150));
                        }
                    }
                }
                this.Velocity = velocity;
            }
        }
        /// <summary>
        /// Chooses the sprite from velocity and OnAction. A positive signed row means mirrored and
        /// a negative one means not mirrored; comparing it before and after tells whether the row
        /// or the facing changed this tick. Row 0 gives the same value either way, so turning while
        /// idle does not restart the animation.
        /// </summary>
        protected virtual void TextureCtrl()
        {
            int rTemp = Mirrored ? IndexY : -IndexY;
            if (OnAction > 0)
            {
                IndexY = 2;
                // 1/8 frame per tick, so the action pose takes 24 ticks to reach the last frame,
                // 3.
                IndexX += 0.125f;
                OnAction--;
            }
            else
            {
                // Moving left faster than 1 runs a run-up from frame 0 toward 3. Slower movement
                // holds frame 1 above 0.5 and frame 0 below it, and a dead zone of ±0.05 counts as
                // standing still.
                if (Vx < -0.05)
                {
                    Mirrored = true;
                    IndexY = 1;
                    if (Vx < -1)
                    {
                        if (IndexX < 3)
                        {
                            IndexX += 0.125f;
                        }
                        else
                        {
                            // After the run-up reaches frame 3, frames 2 and 3 alternate every 8
                            // ticks.
                            IndexX = 2 + Time % 16 / 8;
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
                    Mirrored = false;
                    IndexY = 1;
                    if (Vx > 1)
                    {
                        if (IndexX < 3)
                        {
                            IndexX += 0.125f;
                        }
                        else
                        {
                            IndexX = 2 + Time % 16 / 8;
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
                    // The idle loop cycles frames 0–3, holding each frame for 8 ticks.
                    IndexX = TimeMain % 32 / 8;
                }
            }
            if (rTemp != (Mirrored ? IndexY : -IndexY))
            {
                // A new row or facing starts its animation from the first frame.
                IndexX = 0;
            }
            if (IndexX > 3)
            {
                // OnAction can push IndexX past the last column, so it is clamped before indexing.
                IndexX = 3;
            }
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // The music is only repositioned while the boss is active, no Story runs, more than
            // 300 ticks have passed and Life is above 0. This runs before TimeTotal is advanced.
            if (Boss.Enabled && Story == null && TimeTotal > 300 && Life > 0)
            {
                BGMRelocate();
            }

            TimeTotal++;
            Shoot();
            TextureCtrl();
            if (OutBoundary())
            {
                // Clears the shared Boss reference once OutBoundary reports that LifeTime has
                // passed.
                Boss = null;
            }

            // If HP changed since the last tick and the boss is still alive, then every third tick
            // it spawns a one-tick translucent copy of the current sprite, pose and facing as a
            // hit flash.
            if (Time % 3 == 0 && LastHP != HealthPoint && HealthPoint > 0)
            {
                BaseEffect Temp;
                Temp = ObjectManager.Instance.Generate_BaseEffect(GamePosition, null, 0, Direction, true);
                Temp.TxtureObject = TxtureObject;
                Temp.AngleWithDirection = AngleWithDirection;
                Temp.Angle = Angle;
                Temp.Transparent = 150;
                Temp.LifeTime = 1;
                Temp.Mirrored = Mirrored;
                Temp.HiRes = HiRes;
                Temp.MyStart();
            }
            LastHP = HealthPoint;

            // Life 10 down to 1 selects the matching phase hook; 0 and negative values run none.
            switch (Life)
            {
                case 10:
                    {
                        Ctrl10();
                        break;
                    }
                case 9:
                    {
                        Ctrl9();
                        break;
                    }
                case 8:
                    {
                        Ctrl8();
                        break;
                    }
                case 7:
                    {
                        Ctrl7();
                        break;
                    }
                case 6:
                    {
                        Ctrl6();
                        break;
                    }
                case 5:
                    {
                        Ctrl5();
                        break;
                    }
                case 4:
                    {
                        Ctrl4();
                        break;
                    }
                case 3:
                    {
                        Ctrl3();
                        break;
                    }
                case 2:
                    {
                        Ctrl2();
                        break;
                    }
                case 1:
                    {
                        Ctrl1();
                        break;
                    }
                case 0:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }


            if (!OnSpell)
            {
                // Opens the spell stage when HP falls below SpellcardHP or Time exceeds SpellTime.
                // HP is set to SpellcardHP and Time restarts at 0.
                if (HealthPoint < SpellcardHP || Time > SpellTime)
                {
                    if (Time <= SpellTime)//时间用尽(只执行一次)
                    {
                        SoundManager.Instance.SoundPlay("se_tan00.wav");
                    }
                    HealthPoint = SpellcardHP;
                    Time = 0;
                    OnSpell = true;
                }
            }
            else
            {
                //如果击破了东方生命值残量or限时已到
                if (HealthPoint <= 0 || Time > SpellTime)
                {
                    // Ends the spell stage by losing one Life and cancelling any action animation.
                    Life--;
                    OnAction = 0;
                    // Items are only dropped when the spell was broken by damage, not when it
                    // timed out. After death HP stays at 0, so Life keeps dropping by one each
                    // tick. The -1 bound therefore stops any drops after the dying tick, because
                    // Life is -2 or lower from then on.
                    if (HealthPoint <= 0 && Life >= -1)
                    {
                        GiveItems();
                    }
                    if (Life <= 0)
                    {
                        if (Life == 0)
                        {
                            // On the last Life the boss drifts slowly 30–50 below itself and plays
                            // its end effect. Life is then pushed to -1.
                            DestPoint = new Vector2(Ran.Next((int)GamePosition.x - 30, (int)GamePosition.x + 30), Ran.Next((int)GamePosition.y + 30, (int)GamePosition.y + 50));
                            Velocity = 0.5f;
                            GiveEndEffect();
                            HealthPoint = 0;
                            Life = -1;
                        }
                    }
                    else
                    {
                        // If Lives remain, it clears the bullets, refills HP and returns to a
                        // non-spell stage at the top centre.
                        ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
                        SoundManager.Instance.SoundPlay("se_tan00.wav");
                        HealthPoint = MaxHP;
                        Time = 0;
                        OnSpell = false;
                        DestPoint = new Vector2(0, BoundRect.yMin + 100);
                        Velocity = 4;
                    }
                }
            }
        }

        /// <summary>
        /// Becomes true only after Time passes LifeTime; GiveEndEffect shortens LifeTime for this.
        /// </summary>
        public override bool OutBoundary()
        {
            if (Time > LifeTime)
            {
                return true;
            }
            return false;
        }

        public override void GiveEndEffect()
        {
			ObjectManager.Instance.Generate_BulletRemover2(GamePosition);
			WarpController.WarpEnabled = false;
			WarpController.WarpColor = new Color(1, 1, 1);
			// The boss counts as out of bounds 150 Time ticks after the end effect starts.
			LifeTime = Time + 150;
			Region = 0;
		}

		public override void GiveItems()
		{
			// Scatters 30 gold items up to about 60 units around the boss on each axis.
			for (int i = 0; i < 30; i++)
			{
				ObjectManager.Instance.Generate_Item(new Vector2(GamePosition.x + Ran.Next(-59f, 60f), GamePosition.y + Ran.Next(-59f, 60f)), ItemType.Gold);
			}
		}

        /// <summary>
        /// Phase hooks for Life 1 to 10, run once per tick by Ctrl; they do nothing unless
        /// overridden.
        /// </summary>
        protected virtual void Ctrl1(){}
        protected virtual void Ctrl2() { }
        protected virtual void Ctrl3() { }
        protected virtual void Ctrl4() { }
        protected virtual void Ctrl5() { }
        protected virtual void Ctrl6() { }
        protected virtual void Ctrl7() { }
        protected virtual void Ctrl8() { }
        protected virtual void Ctrl9() { }
        protected virtual void Ctrl10() { }
        /// <summary>
        /// Called from Ctrl while the boss is alive and the fight has run for more than 300 ticks;
        /// does nothing unless overridden.
        /// </summary>
        protected virtual void BGMRelocate() { }
    }
}
