/*
 * Each physics step mirrors the player plane onto its Animator and colour. Left or Right is set
 * when Vx passes ±0.5, both are cleared otherwise, and the plane's UnityColor goes to
 * ColorManager.
 */
using UnityEngine;

namespace Shooting.Planes.MyPlane
{
	public class MyPlaneAnimatorCtrl : MonoBehaviour
	{
		public BaseMyPlane MyPlane;

		public ColorManagerAnima2d ColorManager;

		private void Awake()
		{
			ColorManager = gameObject.GetComponent<ColorManagerAnima2d>();
		}

		private void FixedUpdate()
		{
			TextureCtrl();
			ColorManager.SetColor(MyPlane.UnityColor);
		}

		public virtual void TextureCtrl()
		{
			Animator Ani = GetComponent<Animator>();

			Ani.SetBool("Right", false);
			Ani.SetBool("Left", false);

			if (MyPlane.Vx < -0.5f)
			{
				Ani.SetBool("Left", true);
			}
			else if (MyPlane.Vx > 0.5f)
			{
				Ani.SetBool("Right", true);
			}
		}
	}
}
