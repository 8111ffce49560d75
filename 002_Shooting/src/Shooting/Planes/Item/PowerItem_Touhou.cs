/*
 * A small power item that, when a hit check finds it touching the player's plane, goes back to its
 * pool and adds 5 Power.
 */
using UnityEngine;

namespace Shooting.Planes.Item
{
    /// <summary>
    /// Small power item: +5 Power (a level is 100). Returns to the Cathe_RedItem pool.
    /// </summary>
    public class PowerItem_Touhou : BaseItem_Touhou
    {
        public PowerItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("RedPoint");
            Region = 3;
            HiRes = true;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.Power += 5;
                // The second argument is the item's x as a fraction of the field width.
                SoundManager.Instance.SoundPlay("se_item00.wav", GamePosition.x / BoundRect.width);
            }
        }

        public override void Dispose(int Index = -1)
        {
            // A second Dispose returns here, so the item is never queued in Cathe_RedItem twice.
            if (Disposed) return;
            Park(Index);
            ObjectManager.Instance.Cathe_RedItem.Enqueue(this);
        }
    }
}
