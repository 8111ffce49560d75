/*
 * Each tick removes removable bullets within a fixed Region and drops their items.
 */
using UnityEngine;


namespace Shooting.Planes.Effect {
    public class BulletRemover_Small : BaseEffect {
        public BulletRemover_Small() {

        }

        public override void Ctrl() {
            base.Ctrl();

            // Region is never changed here, so the radius stays at whatever value it already has.
            for(int i = BulletList.Count - 1; i >= 0; i--) {
                if(HitCheck(BulletList[i], Region) && !BulletList[i].UnRemoveable) {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].GiveItems();
                    BulletList[i].Dispose(i);
                }
            }
        }
    }
}
