/*
 * Destroys all enemies at start with no sound, then widens a circle that removes every bullet
 * inside it and drops their items.
 */
using UnityEngine;


namespace Shooting.Planes.Effect {
    public class BulletRemover_Gold : BaseEffect {
        public BulletRemover_Gold() {

        }

        public override void Init() {
            base.Init();

            LifeTime = 30;
            Region = 2;

            for(int i = EnemyPlaneList.Count - 1; i >= 0; i--) {
                EnemyPlaneList[i].GiveEndEffect();
                EnemyPlaneList[i].Dispose(i);
            }
        }

        public override void Ctrl() {
            base.Ctrl();

            // Starting from 2, the radius is 27 after one tick and 752 after thirty.
            Region += 25;

            for(int i = BulletList.Count - 1; i >= 0; i--) {
                // No UnRemoveable or TxtureObject test here, so any bullet in range is removed.
                if(HitCheck(BulletList[i], Region)) {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].GiveItems();
                    BulletList[i].Dispose(i);
                }
            }
        }
    }
}
