/*
 * Freezes every bullet in BulletList on each tick and turns them back on during the tick where
 * Time equals LifeTime + 1.
 */
using UnityEngine;


namespace Shooting.Planes.Effect {
    public class BulletPauser : BaseEffect {
        public BulletPauser() {

        }

        public override void Ctrl() {
            base.Ctrl();

            foreach(BaseBullet_Touhou Bullet in BulletList) {
                Bullet.Enabled = false;
            }

            // On this tick the loop above has just disabled the bullets, so re-enabling them here
            // leaves them enabled when the tick ends.
            if(Time == LifeTime + 1) {
                foreach(BaseBullet_Touhou Bullet in BulletList) {
                    Bullet.Enabled = true;
                }
            }
        }
    }
}
