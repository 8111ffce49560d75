/*
 * An experience pickup that grows in, gets pulled to the player and pays out on contact. Init
 * resets it to a tiny, half-transparent, inactive state; Ctrl forces Obtain at frame 40;
 * HitCheckAll sets Obtain by magnet, proximity or player height, and handles the pickup itself.
 */
using Shooting.Planes.MyPlane;
using UnityEngine;

namespace Shooting.Planes.Item
{
    /// <summary>
    /// Experience pickup. It does nothing unless the player plane is MyPlane_Melretor. Each pickup
    /// gives 5 Exp and 10 score.
    /// </summary>
    public class ExpItem : BaseItem
    {
        public ExpItem()
        { }

        public override void Init()
        {
            base.Init();
            Time = 0;
            AngleDegree = 90;
            AngleWithDirection = false;
            Scale = 0.01f;
            MaxScale = 1;
            ScaleVelocity = 0.1f;
            // Region is 4 / 1 = 4 at full size.
            Region = 4 / MaxScale;
            Active = false;
            MaxTransparent = 128;

            TxtureObject = SpriteManager.Instance.GetSprite("ExpItem");
            HiRes = true;
        }

        public override void Ctrl()
        {
            if (!Enabled) return;

            base.Ctrl();

            if (Time == 40)
            {
                Obtain = true;
            }
        }

        public override void HitCheckAll()
        {
            if (!(MyPlane is MyPlane_Melretor)) return;

            if (Time < 5) return;
            if (Time == 40 && Active)
            {
                Obtain = true;
            }

            // With Shift held and the player past its own first 40 frames, the pull radius is 220
            // / Scale, so it shrinks as the item grows: 22000 at scale 0.01, 220 at scale 1.
            if (GlobalDataPackage.KClass.Key_Shift && MyPlane.Time > 40)
            {
                if (HitCheck(MyPlane, 220 / Scale))
                {
                    Obtain = true;
                }
            }
            else
            {
                if (HitCheck(MyPlane, 48))
                {
                    Obtain = true;
                }
            }

            // A player within 144 units of the top edge pulls every item in and marks it Doubled.
            if (MyPlane.GamePosition.y < BoundRect.yMin + 48 + 96)
            {
                Obtain = true;
                Doubled = true;
            }

            if (HitCheck(MyPlane))
            {
                Dispose();

                long Temp = 0;

                ((MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane).Exp += 5;

                Temp = 10;

                ItemScore TempItemScore;
                TempItemScore = ObjectManager.Instance.GenerateItemScore(GamePosition, Temp, MyColor.FromArgb(254, 222, 63));

                // The score popup flies opposite to the item's heading.
                TempItemScore.Direction = Direction + pi;
                TempItemScore.MaxTransparent = 220;

                MyPlane.Score += Temp;

                SoundManager.Instance.SoundPlay("gold.wav", GamePosition.x / BoundRect.width);
            }
        }
    }
}
