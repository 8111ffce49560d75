/*
 * Runs the spell. It follows the player and spawns eight FantasyBall orbs bound to itself, so they
 * orbit as it rotates, plus a darkening background effect lasting as long as the spell. Its
 * rotation slows after frame 120, which also lowers the tangential speed the orbs get when they
 * break off.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
	public class FantasySeal : BaseSpell
	{
		/// <summary>
		/// 读取或设置字动生元素的GameObject。
		/// </summary>
		public GameObject OriginalFantasyBall;

		public override void Init()
		{
			SoundManager.Instance.SoundPlay("se_nep00");
			name = "FantasySeal";
			base.Init();

			AngularVelocityDegree = 5.0f;

			Damage = 0.0f;

			LifeTime = 240;

			float dir = Direction;
			GamePosition = MyPlane.GamePosition;
			SetUnityProperty();

			//在4个不同的位置生成2 x 4球体
			for (int i = 0; i < 8; i++)
			{
				// Orbs sit PI/4 apart and wake 10 frames apart, with ActiveTime 90 through 160, so
				// they lock on one after another.
				FantasyBall ball = Instantiate(OriginalFantasyBall).GetComponent<FantasyBall>();
				ball.ActiveTime = 90 + i * 10;
				ball.GamePosition = GamePosition;
				ball.Direction = dir;
				ball.SetEnable(true);
				ball.SetBinding(this, true);
				ball.MyStart();
				dir += PI2 / 8.0f;
			}

			//资源基本只在战斗使用。
			var BackHint = ObjectManager.Instance.Generate_BaseEffect(MyPlane.GamePosition, "bullet50_7", 0, 0, false);
			BackHint.AsBackground = true;
			BackHint.LifeTime = LifeTime;
			BackHint.Scale = 0;
			BackHint.ScaleVelocity = 0.5f;
			BackHint.Transparent = 0;
			BackHint.TransparentVelocity = 20;
			BackHint.MaxTransparent = 150;
			BackHint.ColorValue = new MyColor(0, 0, 30);
			BackHint.CtrlCall = () =>
			{
				// Starts fading the background 30 frames before it ends.
				if(BackHint.Time == BackHint.LifeTime - 30)
				{
					BackHint.TransparentVelocity = -10;
				}
			};
			BackHint.MyStart();
		}

		public override void Move()
		{
			 GamePosition = MyPlane.GamePosition;
		}

		public override void Ctrl()
		{
			base.Ctrl();

			if(Time > 120 && AngularVelocityDegree > 0)
			{
				AngularVelocityDegree -= 0.05f;
			}
		}

		public override void GiveEndEffect()
		{
			base.GiveEndEffect();
			// Sets the player's Time 60 frames short of UnmatchedTime as the spell ends.
			MyPlane.Time = MyPlane.UnmatchedTime - 60;
		}
	}

}
