/*
 * Destroys every enemy as soon as it starts, then widens a circle that clears bullets and drops
 * their items.
 */
using UnityEngine;


namespace Shooting.Planes.Effect {
    public class BulletRemover2 : BaseEffect {
        public BulletRemover2() {

        }

        public override void Init() {
            base.Init();

            LifeTime = 30;
            Region = 2;

            // Every enemy is removed, back to front, so Dispose(i) does not shift the entries
            // still to visit.
            for(int i = EnemyPlaneList.Count - 1; i >= 0; i--) {
                EnemyPlaneList[i].GiveEndEffect();

                // The sound plays only for enemies that have a TxtureObject.
                if(EnemyPlaneList[i].TxtureObject != null) {
                    SoundManager.Instance.SoundPlay("se_enep00.wav");
                }

                EnemyPlaneList[i].Dispose(i);
            }
        }

        public override void Ctrl() {
            base.Ctrl();

            // Starting from 2, the radius is 32 after the first tick and 902 after thirty.
            Region += 30;

            for(int i = BulletList.Count - 1; i >= 0; i--) {
                // Bullets without a TxtureObject are skipped, and UnRemoveable is not checked
                // here.
                if(HitCheck(BulletList[i], Region) && BulletList[i].TxtureObject != null) {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].GiveItems();
                    BulletList[i].Dispose(i);
                }
            }
        }
    }
}
