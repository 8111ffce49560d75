/*
 * Gold coins that spin through 72 sprite frames, fade with distance from the player and are
 * collected like ExpItem. GoldItem adds 100 BluePoint and scores the new total; GoldItem_Small
 * adds 10 and scores a tenth of the total without a popup. Each class returns itself to its own
 * pool on Dispose, which is why both override it.
 */
using UnityEngine;

namespace Shooting.Planes.Item
{
    public class GoldItem : BaseItem
    {
        /// <summary>
        /// Spin angle in degrees, kept within -180 to 180 and advanced 5 per frame; it picks the
        /// sprite frame.
        /// </summary>
        [SerializeField]
        private int Angle3D;

        public GoldItem()
        { }

        public override void Init()
        {
            base.Init();
            Time = 0;
            Region = 5;

            // Random rotation and spin phase keep coins from spinning in step.
            AngleDegree = Ran.Next(360);
            Scale = 0.1f;
            MaxScale = 0.6f;
            ScaleVelocity = 0.1f;
            Angle3D = Ran.Next(360);
            MaxTransparent = GlobalDataPackage.SettingData.ItemTrans;

            HiRes = true;
        }

        public override void Ctrl()
        {
            if (!Enabled) return;

            base.Ctrl();

            Angle3D += 5;
            // Wraps past 180: 178 + 5 = 183 becomes -177.
            if (Angle3D > 180) Angle3D -= 360;
            else if (Angle3D < -180) Angle3D += 360;

            int TextureIndex;
            // Integer division truncates toward zero, so negative angles map after adding 72: -177
            // / 5 = -35 gives frame 37, and 180 / 5 = 36; D3 pads to three digits, as in
            // GoldItem037.
            TextureIndex = Angle3D / 5;
            if (TextureIndex < 0)
                TextureIndex += 72;
            else if (TextureIndex >= 72)
                TextureIndex -= 72;

            TxtureObject = SpriteManager.Instance.GetSprite("GoldItem" + TextureIndex.ToString("D3"));

            // Transparent follows the distance to the player, never below 50.
            Transparent = GetDistance(MyPlane);

            if (Transparent < 50)
            {
                Transparent = 50;
            }
        }

        public override void HitCheckAll()
        {
            if (Time < 5) return;
            if (Time == 40 && Active)
            {
                Obtain = true;
            }

            // Same pull rules as ExpItem: a Shift magnet with radius 220 / Scale, 48 units
            // otherwise, and every coin Doubled when the player is within 144 of the top.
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

            if (MyPlane.GamePosition.y < BoundRect.yMin + 48 + 96)
            {
                Obtain = true;
                Doubled = true;
            }

            if (HitCheck(MyPlane))
            {
                Dispose();

                long Temp = 0;

                // Score is the updated BluePoint rounded down to tens: 1234 becomes 1334, scoring
                // 1330.
                MyPlane.BluePoint += 100;
                Temp = MyPlane.BluePoint;

                Temp /= 10;
                Temp *= 10;

                ItemScore TempItemScore;
                TempItemScore = ObjectManager.Instance.GenerateItemScore(GamePosition, Temp, MyColor.FromArgb(254, 222, 63));
                TempItemScore.Direction = Direction + pi;
                TempItemScore.MaxTransparent = 220;

                MyPlane.Score += Temp;

                SoundManager.Instance.SoundPlay("gold.wav", GamePosition.x / BoundRect.width);
            }
        }

        /// <summary>
        /// Same recycling as ScoreItem_Touhou, into Cathe_Gold.
        /// </summary>
        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;

            if (Index >= 0)
            {
                ItemList.RemoveAt(Index);
            }
            else
            {
                ItemList.Remove(this);
            }

            if (MotionLinked)
            {
                SetBinding(null, true);
            }

            for (int i = ChildList.Count - 1; i >= 0; i--)
            {
                ChildList[i].SetBinding(null, true);
            }

            ObjectManager.Instance.Cathe_Gold.Enqueue(this);
            transform.position = new Vector3(0, -10, 0);
            CtrlCall = null;

            Inited = false;
            Disposed = true;
        }
    }

    public class GoldItem_Small : GoldItem
    {
        public GoldItem_Small()
        { }

        /// <summary>
        /// Smaller and active from the start, so the frame 40 rule in HitCheckAll applies; Region
        /// is 4 / 0.3, about 13.3, and the Shift radius 220 / Scale never drops below about 733.
        /// </summary>
        public override void Init()
        {
            base.Init();

            Scale = 0.01f;
            MaxScale = 0.3f;
            ScaleVelocity = 0.1f;
            Region = 4 / MaxScale;
            Active = true;
            MaxTransparent = GlobalDataPackage.SettingData.ItemTrans;
        }

        public override void HitCheckAll()
        {
            if (Time < 10) return;
            if (Time == 40 && Active)
            {
                Obtain = true;
            }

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

            // Unlike GoldItem, this threshold is the fixed y 144, not offset by BoundRect.yMin.
            if (MyPlane.GamePosition.y < 48 + 96)
            {
                Obtain = true;
                Doubled = true;
            }

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.BluePoint += 10;
                long Temp = 0;

                // A tenth of the updated BluePoint, rounded down to tens: 1234 + 10 = 1244 gives
                // 124, scoring 120.
                Temp = MyPlane.BluePoint / 10;
                Temp /= 10;
                Temp *= 10;

                MyPlane.Score += Temp;

                SoundManager.Instance.SoundPlay("gold.wav", GamePosition.x / BoundRect.width);
            }
        }

        /// <summary>
        /// Recycles into Cathe_GoldSmall, separate from the GoldItem pool.
        /// </summary>
        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;

            if (Index >= 0)
            {
                ItemList.RemoveAt(Index);
            }
            else
            {
                ItemList.Remove(this);
            }

            if (MotionLinked)
            {
                SetBinding(null, true);
            }

            for (int i = ChildList.Count - 1; i >= 0; i--)
            {
                ChildList[i].SetBinding(null, true);
            }

            ObjectManager.Instance.Cathe_GoldSmall.Enqueue(this);
            transform.position = new Vector3(0, -10, 0);
            CtrlCall = null;

            Inited = false;
            Disposed = true;
        }
    }
}
