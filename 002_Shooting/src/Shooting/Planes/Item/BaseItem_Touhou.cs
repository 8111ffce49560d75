/*
 * Collectible items that burst out, slow to a stop while spinning, then fall and get pulled to the
 * player. BaseItem_Touhou runs the motion in Ctrl and sets Obtain in HitCheckAll; once Obtain is
 * set, Ctrl steers the item at the player every frame. The subclasses call the base HitCheckAll
 * first and, on actual contact, dispose the item and grant a life, a spell or score.
 */
using System;
using UnityEngine;

namespace Shooting.Planes.Item
{
    public class BaseItem_Touhou : BaseItem
    {
        public BaseItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();

            // Launch speed 4 with Accelerate -4 / 40 = -0.1, so the item stops at frame 40, the
            // frame at which Ctrl ends the spin; Accelerate is derived from Velocity, so it must
            // follow it.
            Velocity = 4f;
            Direction = pi + pi_2;
            Angle = pi_2;
            Accelerate = -Velocity / 40;
            AngularVelocity = 0.2f;
            AngleWithDirection = false;
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            Time++;

            Move();
            Velocity += Accelerate;
            if (Velocity < 0)
            {
                Velocity = 0;
            }
            Angle += AngularVelocity;

            Transparent += TransparentVelocity;

            // Obtain overrides both time phases: the item aims at the player every frame with
            // Accelerate 1 and MaxVelocity 10.
            if (Obtain)
            {
                Direction = GetDirection(MyPlane);
                Accelerate = 1f;
                MaxVelocity = 10f;
            }
            else if (Time == 40)
            {
                AngularVelocity = 0;
                Angle = pi_2;
            }
            else if (Time > 40)
            {
                // After frame 40 the item heads toward pi_2, gaining 0.15 per frame up to 1.5;
                // from rest the cap is reached after 10 frames.
                Direction = pi_2;
                Accelerate = 0.15f;

                if (Velocity > 1.5f)
                {
                    Velocity = 1.5f;
                }
            }

            // Beyond the top edge the item fades by 2 per unit: at y = yMin - 20, Transparent is
            // 255 - 40 = 215.
            if (GamePosition.y < BoundRect.yMin)
            {
                Transparent = 255 + 2 * ((int)GamePosition.y - BoundRect.yMin);
            }
            else
            {
                Transparent = 255;
            }

            if (OutBoundary())
            {
                Dispose(IndexOfList);
            }
        }

        /// <summary>
        /// Items can't be attracted during their first 10 frames. Within 48 units the item is drawn
        /// in; while the player is above y -96, every item is drawn in and marked Doubled.
        /// </summary>
        public override void HitCheckAll()
        {
            if (Time < 10) return;

            if (HitCheck(MyPlane, 48))
            {
                Obtain = true;
            }

            if (MyPlane.GamePosition.y < -96)
            {
                Obtain = true;
                Doubled = true;
            }
        }
    }

    public class LifeItem_Touhou : BaseItem_Touhou
    {
        public LifeItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("LifeItem");
            Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            // HitCheck with no radius is the actual pickup; Dispose runs before the reward is
            // granted.
            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.Extend();
            }
        }
    }

    public class ScoreItem_Touhou : BaseItem_Touhou
    {
        public ScoreItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();

            TxtureObject = SpriteManager.Instance.GetSprite("BluePoint");
            Region = 3;
            HiRes = true;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.BluePoint += 1;
                long Temp = 0;

                if (Doubled)
                {
                    // Doubled pays the full HighItemScore rounded down to tens, shown in gold.
                    Temp = MyPlane.HighItemScore;

                    Temp /= 10;
                    Temp *= 10;

                    ItemScore TempItemScore;
                    TempItemScore = ObjectManager.Instance.GenerateItemScore(GamePosition, Temp);
                    TempItemScore.ColorValue = MyColor.FromArgb(254, 222, 63);

                    MyPlane.Score += Temp;
                }
                else
                {
                    // Otherwise the score grows linearly from 10 at yMax to HighItemScore 320
                    // units above it, then is cut to tens: HighItemScore 10000 taken 100 units
                    // above yMax gives 10 + 9990 * 100 / 320 = 3131.875, cast to 3131, scoring
                    // 3130.
                    Temp = (long)(10 + ((MyPlane.HighItemScore - 10) * (BoundRect.yMax - GamePosition.y) / 320));
                    Temp /= 10;
                    Temp *= 10;

                    ObjectManager.Instance.GenerateItemScore(GamePosition, Temp);

                    MyPlane.Score += Temp;
                }

                SoundManager.Instance.SoundPlay("se_item00.wav", GamePosition.x / BoundRect.width);
            }
        }

        /// <summary>
        /// Recycles the item into Cathe_BlueItem instead of destroying it. The Disposed flag makes
        /// repeat calls do nothing, so an item can't be queued twice; a known list index skips the
        /// search of Remove; the object is parked at y -10 with Inited cleared until it is reused.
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

            ObjectManager.Instance.Cathe_BlueItem.Enqueue(this);
            transform.position = new Vector3(0, -10, 0);
            CtrlCall = null;

            Inited = false;
            Disposed = true;
        }
    }

    public class SpellItem_Touhou : BaseItem_Touhou
    {
        public SpellItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("SpellItem");
            Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.SpellExtand();
            }
        }
    }
}
