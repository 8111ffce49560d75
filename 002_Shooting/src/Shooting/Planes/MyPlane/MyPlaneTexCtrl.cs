/*
 * Picks the player sprite each frame as Name + row + column. Row 0 loops columns 0–7 while still;
 * rows 1 and 2 tilt left and right, stepping 0.5 per frame to column 4, then looping columns 4–7.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
	public class MyPlaneTexCtrl : MonoBehaviour
	{
		public string Name;
		protected float IndexX;
		protected int IndexY;

		public BaseMyPlane MyPlane;

		private void Start()
		{

		}

		private void Update()
		{
			TextureCtrl();
		}

		public virtual void TextureCtrl()
		{
			int LastIndexY = IndexY;
			if (MyPlane.Vx > 0.5f)
			{
				IndexY = 2;
				if (IndexX < 4)
				{
					IndexX += 0.5f;
				}
				else
				{
					IndexX = 4 + MyPlane.Time % 24 / 6;
				}
			}
			else if (MyPlane.Vx < -0.5f)
			{
				IndexY = 1;
				if (IndexX < 4)
				{
					IndexX += 0.5f;
				}
				else
				{
					IndexX = 4 + MyPlane.Time % 24 / 6;
				}
			}
			else
			{
				IndexY = 0;
				IndexX = (MyPlane.Time % 48) / 6;
			}

			// Changing row restarts at column 1; holding the new direction then reaches column 4
			// six frames later.
			if (LastIndexY != IndexY)
			{
				IndexX = 1;
			}

			if (IndexX > 7)
			{
				IndexX = 7;
			}

			string TextureName = Name + IndexY.ToString() + ((int)IndexX).ToString();
			MyPlane.TxtureObject = SpriteManager.Instance.GetSprite(TextureName);
		}
	}

}
