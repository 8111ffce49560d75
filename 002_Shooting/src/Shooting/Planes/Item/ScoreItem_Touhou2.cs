/*
 * A green point item: each tick it checks for contact with the player's plane, and on touch it
 * leaves play, adds one GreenPoint and 10 score, and plays the pickup sound. Init sets its sprite
 * and hit radius each time it is started.
 */
using UnityEngine;

namespace Shooting.Planes.Item
{
    /// <summary>
    /// Green point, dropped by cleared bullets: +1 GreenPoint and 10 score; GreenPoint levels
    /// raise HighItemScore. Returns to the Cathe_GreenItem pool.
    /// </summary>
    public class ScoreItem_Touhou2 : BaseItem_Touhou
    {
        public ScoreItem_Touhou2()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("GreenPoint");
            Region = 3;
            HiRes = true;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.GreenPoint += 1;
                MyPlane.Score += 10;
                SoundManager.Instance.SoundPlay("se_item00.wav", GamePosition.x / BoundRect.width);
            }
        }

        public override void Dispose(int Index = -1)
        {
            // Without this guard, a second Dispose would enqueue the same item into the pool
            // twice.
            if (Disposed) return;
            Park(Index);
            ObjectManager.Instance.Cathe_GreenItem.Enqueue(this);
        }
    }
}
