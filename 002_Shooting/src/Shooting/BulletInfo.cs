/*
 * Holds a detached snapshot of a BaseObject's position, motion, scale and collision radius, and
 * tests overlap between such snapshots. CopyInfoFormObj pulls the values field by field and
 * recurses into BindingObj, so the whole binding chain is copied as new BulletInfo instances.
 * HitCheck treats the target as a circle of Region × Scale. It treats this instance as a circle
 * or, when ScaleLength and ScaleWidth differ, as an ellipse, with GetDistance and GetDirection
 * supplying the geometry.
 */
using UnityEngine;

namespace Shooting
{
	public class BulletInfo
	{
		public bool OriginalBullet;

		public Vector2 GamePosition;

		public float Velocity;

		public float Direction;

		public float Region;

		public float Scale = 1;
		public float ScaleLength = 1;
		public float ScaleWidth = 1;

		public bool AngleWithDirection;

		public float Angle;

		public BulletInfo BindingObj;

		public BulletInfo()
		{

		}

		public BulletInfo(BaseObject baseObject, bool OriginalBullet)
		{
			CopyInfoFormObj(baseObject);
			this.OriginalBullet = OriginalBullet;
		}

		public void CopyInfoFormObj(BaseObject baseObject)
		{
			GamePosition = baseObject.GamePosition;
			Velocity = baseObject.Velocity;
			Direction = baseObject.Direction;
			Region = baseObject.Region;
			Scale = baseObject.Scale;
			ScaleLength = baseObject.ScaleLength;
			ScaleWidth = baseObject.ScaleWidth;
			AngleWithDirection = baseObject.AngleWithDirection;
			Angle = baseObject.Angle;

			// When the source has no binding, any BindingObj left from an earlier copy into this
			// instance is kept, since it is only overwritten here.
			if(baseObject.BindingObj != null)
			{
				BindingObj = new BulletInfo();
				BindingObj.CopyInfoFormObj(baseObject.BindingObj);
			}
		}

		/// <summary>
		/// 判断Target是否在当前实例的碰撞区域。
		/// </summary>
		/// <param name="Target">要碰撞检查的目标。</param>
		/// <returns>如果碰撞返回true。</returns>
		public virtual bool HitCheck(BulletInfo Target)
		{
			return HitCheck(Target, Region);
		}

		/// <summary>
		/// 判断Target是否在当前实例的碰撞区域。
		/// </summary>
		/// <param name="Target">要碰撞检查的目标。</param>
		/// <param name="Radius">碰撞检查的半径范围。</param>
		/// <returns>如果碰撞返回true。</returns>
		public virtual bool HitCheck(BulletInfo Target, float Radius)
		{
			// A zero or negative radius never collides, whatever the target's own Region.
			if (Radius <= 0) { return false; }

			// Equal length and width scales mean a circle of radius Radius × Scale. The four box
			// tests reject targets that cannot touch before the square-root distance is taken.
			if(ScaleLength == ScaleWidth)
			{
				if (Target.GamePosition.y + Target.Scale * Target.Region < GamePosition.y - Scale * Radius)
				{
					return false;
				}
				if (Target.GamePosition.y - Target.Scale * Target.Region > GamePosition.y + Scale * Radius)
				{
					return false;
				}
				if (Target.GamePosition.x + Target.Scale * Target.Region < GamePosition.x - Scale * Radius)
				{
					return false;
				}
				if (Target.GamePosition.x - Target.Scale * Target.Region > GamePosition.x + Scale * Radius)
				{
					return false;
				}

				// Hit when the centre distance minus the target's radius is under this radius. For
				// example, Radius 10, Scale 1 and a target of Region 3, Scale 1 at distance 12
				// give 9 < 10, a hit.
				if (GetDistance(Target) - Target.Region * Target.Scale < Radius * Scale)
				{
					return true;
				}
			}
			else
			{
				float minX;
				float minY;
				float maxX;
				float maxY;

				#region MinMax判定
				// These are the endpoints of the major axis along Direction, with half-length
				// ScaleLength × Radius; sorted and widened by RR, they form a coarse rejection
				// box. Scale itself plays no part in this branch.
				float TempA = GamePosition.x - ScaleLength * Radius * Mathf.Cos(Direction);
				float TempB = GamePosition.y - ScaleLength * Radius * Mathf.Sin(Direction);
				float TempC = GamePosition.x + ScaleLength * Radius * Mathf.Cos(Direction);
				float TempD = GamePosition.y + ScaleLength * Radius * Mathf.Sin(Direction);

				if (TempA > TempC)
				{
					minX = TempC;
					maxX = TempA;
				}
				else
				{
					maxX = TempC;
					minX = TempA;
				}

				if (TempB > TempD)
				{
					minY = TempD;
					maxY = TempB;
				}
				else
				{
					maxY = TempD;
					minY = TempB;
				}

				// Each semi-axis is grown by the target's radius. Radius 10, ScaleLength 2,
				// ScaleWidth 1 and a target of Region 2, Scale 1 give RR 22 and WR 12.
				float RR = Radius * ScaleLength + Target.Region * Target.Scale;
				float WR = Radius * ScaleWidth + Target.Region * Target.Scale;

				if (Target.GamePosition.y - Target.Region * Target.Scale > maxY + RR)
				{
					return false;
				}
				if (Target.GamePosition.y + Target.Region * Target.Scale < minY - RR)
				{
					return false;
				}
				if (Target.GamePosition.x - Target.Region * Target.Scale > maxX + RR)
				{
					return false;
				}
				if (Target.GamePosition.x + Target.Region * Target.Scale < minX - RR)
				{
					return false;
				}
				#endregion

				float x2;
				float y2;
				float r;
				float r2;

				// The target's offset is rotated into the ellipse frame, whose axis is Angle plus
				// Direction when AngleWithDirection is set. With RR 22 and WR 12, a target 15
				// units along the axis gives 225/484 < 1, a hit.
				float d = AngleWithDirection ? Direction + Angle : Angle;
				r = GetDistance(Target);
				r2 = GetDirection(Target);

				x2 = r * Mathf.Cos(d - r2);
				y2 = r * Mathf.Sin(d - r2);

				if ((y2 * y2) / WR / WR + (x2 * x2) / RR / RR < 1)
				{
					return true;
				}
			}

			return false;
		}

		public float GetDirection(BulletInfo Target)
		{
			return GetDirection(Target.GamePosition);
		}

		public float GetDirection(Vector2 TargetGamePosition)
		{
			// Adding PI to the angle of the vector from target to self gives the bearing from self
			// to the target, in 0..2·PI. A target straight along +x yields 2·PI rather than 0.
			return Mathf.PI + Mathf.Atan2(GamePosition.y - TargetGamePosition.y, GamePosition.x - TargetGamePosition.x);
		}

		public float GetDistance(BulletInfo Target)
		{
			return GetDistance(Target.GamePosition);
		}

		public float GetDistance(Vector2 TargetGamePosition)
		{
			return (TargetGamePosition - GamePosition).magnitude;
		}
	}
}
