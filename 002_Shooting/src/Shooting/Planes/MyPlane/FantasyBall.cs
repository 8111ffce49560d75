/*
 * Drives one homing orb of the FantasySeal spell. It spawns three coloured lighting effects bound
 * to itself, slows to a stop, then after ActiveTime frames locks onto the boss or the nearest
 * enemy. Ctrl calls LockEnemy, which sets DestPoint and OnMovePoint and releases the orb from its
 * binding. Move then steers and brakes toward DestPoint. Target and TargetFlag carry the lock
 * between frames, and GiveEndEffect releases the lighting effects and spawns a damaging burst.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
	public class FantasyBall : BaseSpell
	{
		/// <summary>
		/// 锁定的目标对象。
		/// </summary>
		public BaseObject Target;

		private bool TargetFlag;

		/// <summary>
		/// 开始自动搜索目标的时间(Frame)。
		/// </summary>
		public int ActiveTime = 90;

		/// <summary>
		/// Effects created by Emit3Ball; GiveEndEffect unbinds and fades them when the orb ends.
		/// </summary>
		private List<BaseEffect> LightingBallList = new List<BaseEffect>();
		
		public override void Init()
		{
			base.Init();

			// Emit3Ball runs before LifeTime is set to 240 below, so the lighting balls take the
			// LifeTime value present at this point.
			Emit3Ball();

			AngularVelocityDegree = 10.0f + Ran.NextPMDouble() * 2;

			MaxScale = 1.0f;
			// Scale starts at 0 and grows by 0.1 per frame up to MaxScale 1.
			Scale = 0;
			ScaleVelocity = 0.1f;
			LifeTime = 240;

			Velocity = 3.5f;

			Region = 80;
			Damage = 8;
			AngleWithDirection = false;

			//生成锁定Ball时的效果
			int BulletNum = 3;
			for (int i = 0; i < BulletNum; i++)
			{
				BaseEffect e = ObjectManager.Instance.Generate_BaseEffect(GamePosition, "pl00b14", 0, 0, false);
				e.Direction = PI2 * Ran.NextSingle();
				e.Velocity = Ran.Next(40.0f, 80.0f) / 10;
				e.Angle = PI * Ran.NextSingle();
				e.Active = true;

				switch (Ran.Next(3.0f))
				{
					case 0:
						{
							e.ColorValue = new MyColor(255, 20, 20);
						}
						break;

					case 1:
						{
							e.ColorValue = new MyColor(20, 255, 20);
						}
						break;

					case 2:
						{
							e.ColorValue = new MyColor(20, 20, 255);
						}
						break;
				}

				e.Scale = 0.5f;
				e.TransparentVelocity = -8;
				e.ScaleVelocity = -0.01f;
				e.MinVelocity = 0.0f;
				e.Accelerate = -0.02f;
				e.LifeTime = 60;
				e.MyStart();

			}
		}

		override public void Ctrl()
		{
			base.Ctrl();

			// From 3.5 at 0.05 per frame the orb stops after about 70 frames; the else branch
			// resets any slight undershoot to 0.
			if (Time < 120)
			{
				if (Velocity > 0)
				{
					Velocity -= 0.05f;
				}
				else
				{
					Velocity = 0;
				}
			}

			if (Time > ActiveTime)
			{
				LockEnemy();
			}

			// Reopens target searching once, ActiveTime + 90 frames in; LockEnemy sets the flag
			// again whenever a target is held.
			if (Time == ActiveTime + 90)
			{
				TargetFlag = false;
			}

			// Used-up HealthPoint ends the orb on the current frame.
			if (HealthPoint <= 0)
			{
				LifeTime = Time;
			}
		}

		private void Emit3Ball()
		{
			float offsetAngle = 0.5f;
			float  baseAngle = Direction;
			float baseVelocity = 0.4f;

			for (int i = 0; i < 3; i++)
			{
				// The three balls start near the orb's Direction and sit 2·PI/3 apart, each with a
				// random offset scaled by 0.5 rad.
				BaseEffect ef = ObjectManager.Instance.Generate_BaseEffect(GamePosition, "pl00b14", 0, baseAngle + Ran.NextPMDouble() * offsetAngle, true);

				LightingBallList.Add(ef);

				ef.name = "Fantasy Ball";
				ef.SetBinding(this, true);
				ef.Transparent = 0;
				ef.TransparentVelocity = 20;
				ef.LifeTime = LifeTime;
				ef.AngularVelocityDegree = Ran.NextPMDouble() * 1.0f;
				ef.OutBound = false;
				ef.CtrlCall = () =>
				{
					// This reads the orb's Time, not the effect's, so all three pulse together
					// over a 120-frame period with peak speed 0.4. They fade 15 per frame in their
					// last 20 frames.
					ef.Velocity = Mathf.Cos(Time / 120.0f * PI * 2.0f) * baseVelocity;
					if (ef.Time >= ef.LifeTime - 20)
					{
						ef.Transparent -= 15;
					}
				};

				switch (i)
				{
					case 0:
						{
							ef.ColorValue = new MyColor(255, 20, 20);
						}
						break;

					case 1:
						{
							ef.ColorValue = new MyColor(20, 255, 20);
						}
						break;

					case 2:
						{
							ef.ColorValue = new MyColor(20, 20, 255);
						}
						break;
				}

				ef.MyStart();

				baseAngle += PI2 / 3;
			}
		}

		private void LockEnemy()
		{
			// Searching happens only while no target is held and TargetFlag is clear. Once a
			// target has been held, the flag blocks new searches until Ctrl clears it at
			// ActiveTime + 90, and nothing clears it after that frame.
			if (Target == null && !TargetFlag)
			{
				// A present boss is the only candidate, and only while HitEnabled is true.
				// Otherwise the nearest hit-enabled enemy under 20000 HealthPoint within 350 units
				// wins.
				if (Boss != null)
				{
					if (Boss.HitEnabled)
					{
						Target = Boss;
					}
				}
				else
				{
					double minDis = 350;
					foreach (BaseEnemyPlane tEenmy in EnemyPlaneList)
					{
						if (tEenmy.HitEnabled)
						{
                            if(tEenmy.HealthPoint < 20000)
                            {
                                double Dis = GetDistance(tEenmy);
                                if (Dis < minDis)
                                {
                                    Target = tEenmy;
                                    minDis = Dis;
                                }
                            }
						}
					}
				}
			}
			else
			{
				TargetFlag = true;
			}

			if (Target != null)
			{
				if (Target.HealthPoint > 0)
				{
					// Homing proceeds only while the target is strictly inside BoundRect; outside
					// it the lock is kept but DestPoint is not updated.
					if (Target.GamePosition.x > BoundRect.xMin)
					{
						if (Target.GamePosition.x < BoundRect.xMax)
						{
							if (Target.GamePosition.y > BoundRect.yMin)
							{
								if (Target.GamePosition.y < BoundRect.yMax)
								{
									DestPoint = Target.GamePosition;
									OnMovePoint = true;
									if (BindingObj != null)
									{
										// The orb leaves its orbit along the tangent at the
										// orbit's linear speed. At distance 50 from a binder
										// turning 5° per frame, 50 × 5 / 180 × PI ≈ 4.36 per
										// frame.
										Velocity = GetDistance(BindingObj) * BindingObj.AngularVelocityDegree / 180 * PI;
										Direction = GetDirection(BindingObj) - PI / 2;
										SetBinding(null, true);
									}
								}
							}
						}
					}
				}
				else
				{
					// A dead target is dropped and the orb is still released from its binding;
					// with TargetFlag set it will not search again until Ctrl clears the flag.
					Target = null;
					if (BindingObj != null)
					{
						Velocity = GetDistance(BindingObj) * BindingObj.AngularVelocityDegree / 180 * PI;
						Direction = GetDirection(BindingObj) - PI / 2;
						SetBinding(null, true);
					}
				}
			}
			else
			{
				// With nothing to home on, the orb speeds up along its current Direction.
				Accelerate = 0.15f;
			}
		}

		public override void Move()
		{
			if (OnMovePoint)
			{
				float Dis = GetDistance(DestPoint);
				if (Dis > 100)
				{
					Accelerate = 0.15f;
				}
				else
				{
					// Stopping from speed v over distance d needs v²/(2d). At Velocity 10 and 50
					// units out, the acceleration is −1 per frame.
					Accelerate = -Velocity * Velocity / (2 * Dis);

					if (Velocity < 0)
					{
						Velocity = 0;
					}
				}

				float factAngle;
				float needAngle = GetDirection(DestPoint);
				float thisDir = Direction;
				// The angle difference is wrapped into −PI..PI so the orb turns the short way.
				factAngle = needAngle - thisDir;
				if (factAngle > PI)
				{
					factAngle -= PI2;
				}
				else if (factAngle < -PI)
				{
					factAngle += PI2;
				}
				// Far or misaligned, the orb turns half the remaining angle per frame. Once
				// aligned within 0.02 rad or inside 50 units, it snaps to the bearing and, after
				// frame 120, has at most 30 frames left.
				if (Mathf.Abs(factAngle) > 0.02f && (GetDistance(DestPoint) > 50))
				{
					Direction += factAngle / 2;
				}
				else
				{
					Direction += factAngle;
					if (Time > 120 && LifeTime > Time + 30)
					{
						LifeTime = Time + 30;
					}
				}
			}

			if (MotionLinked)
			{
				// Local transform units are game units divided by 100 with y flipped. The step is
				// applied in game units and converted back, then GamePosition is rebuilt from the
				// world position.
				localPosition = (Vector2)transform.localPosition;
				localPosition = new Vector2(localPosition.x * 100.0f, -localPosition.y * 100.0f);
				localPosition += new Vector2(Velocity * Mathf.Cos(Direction) * ScaleX, Velocity * Mathf.Sin(Direction) * ScaleY);
				localPosition = new Vector2(localPosition.x / 100.0f, -localPosition.y / 100.0f);
				transform.localPosition = (Vector3)localPosition;
				GamePosition = (Vector2)transform.position;
				GamePosition = new Vector2(gamePosition.x * 100.0f, -gamePosition.y * 100.0f);
			}
			else
			{
				GamePosition += new Vector2(Velocity * Mathf.Cos(Direction) * ScaleX, Velocity * Mathf.Sin(Direction) * ScaleY);
			}
		}

		public override void GiveEndEffect()
		{
			SoundManager.Instance.SoundPlay("se_tan00");
			StageData.VibrateStart(30);

			// The orbiting balls are unbound, then fade and grow out over their next 50 frames.
			for (int i = 0; i < LightingBallList.Count; i++)
			{
				BaseEffect e = LightingBallList[i];
				e.SetBinding(null, true);
				e.TransparentVelocity = -15;
				e.ScaleVelocity = 0.06f;
				e.LifeTime = e.Time + 50;
			}

			int BulletNum = 5;
			for (int i = 0; i < BulletNum; i++)
			{
				BaseEffect e = ObjectManager.Instance.Generate_BaseEffect(GamePosition, "pl00b14", 0, 0, false);
				e.Direction = PI2 * Ran.NextSingle();
				e.Velocity = Ran.Next(40.0f, 80.0f) / 10;
				e.Angle = PI * Ran.NextSingle();
				e.Active = true;

				switch (Ran.Next(3.0f))
				{
					case 0:
						{
							e.ColorValue = new MyColor(255, 20, 20);
						}
						break;

					case 1:
						{
							e.ColorValue = new MyColor(20, 255, 20);
						}
						break;

					case 2:
						{
							e.ColorValue = new MyColor(20, 20, 255);
						}
						break;
				}

				e.Scale = 0.5f;
				e.TransparentVelocity = -5;
				e.ScaleVelocity = -0.01f;
				e.MinVelocity = 0.0f;
				e.Accelerate = -0.02f;
				e.LifeTime = 60;
				e.MyStart();
			}

			// This short-lived BaseSpell at the orb's position has Region 50 and Damage 15 and
			// lasts 10 frames. Its fields are set after MyStart, so these values take effect over
			// anything MyStart assigned.
			BaseSpell BooomEft = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<BaseSpell>();
			BooomEft.MyStart();
			BooomEft.Active = true;
			BooomEft.TxtureObject = SpriteManager.Instance.GetSprite("pl00b14");
			BooomEft.GamePosition = GamePosition;
			BooomEft.Scale = 5;
			BooomEft.Region = 50;
			BooomEft.Angle = PI2 * Ran.NextSingle();
			BooomEft.TransparentVelocity = -25;
			BooomEft.LifeTime = 10;
			BooomEft.Damage = 15;

			// A scale-200 effect at the origin that starts at transparency 50 and fades 10 per
			// frame over its 6 frames.
			var BooomHint = ObjectManager.Instance.Generate_BaseEffect(Vector2.zero, "bullet50_7", 0, 0, true);
			BooomHint.Scale = 200;
			BooomHint.Transparent = 50;
			BooomHint.TransparentVelocity = -10;
			BooomHint.LifeTime = 6;
			BooomHint.MyStart();
		}
	}
}
