/*
 * Marks the player's centre: the marker grows and fades in while SlowMove is on, and is reset to
 * invisible each frame otherwise.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
	public class MyPlaneCenter : BaseObject
	{
		private void Start()
		{
			Init();
			AngularVelocityDegree = -3;
			Transparent = 0;
		}

		private void FixedUpdate()
		{
			Ctrl();
			if (MyPlane.SlowMove)
			{
				TransparentVelocity = 80;
				ScaleVelocity = 0.15f;
			}
			else
			{
				Scale = 0;
				Transparent = 0;
			}

			SetUnityProperty();
			ClearFlags();
		}
	}
}
