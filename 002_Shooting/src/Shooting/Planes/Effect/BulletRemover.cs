/*
 * Grows a clearing circle each tick that removes nearby removable bullets and damages enemies it
 * covers.
 */
using UnityEngine;


namespace Shooting.Planes.Effect {
    public class BulletRemover : BaseEffect {
        public BulletRemover() {

        }

        public override void Init() {
            base.Init();

            // Region starts at 2 and gains 20 per Ctrl, so it is 22 after the first tick and 602
            // after thirty.
            LifeTime = 30;
            Region = 2;
        }

        public override void Ctrl() {
            base.Ctrl();

            Region += 20;

            // Walking backwards keeps lower indexes valid while Dispose(i) removes entries.
            for(int i = BulletList.Count - 1; i >= 0; i--) {
                if(HitCheck(BulletList[i], Region) && !BulletList[i].UnRemoveable) {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].Dispose(i);
                }
            }

            for(int i = EnemyPlaneList.Count - 1; i >= 0; i--) {
                if(HitCheck(EnemyPlaneList[i], Region)) {
                    EnemyPlaneList[i].HealthPoint -= 20;

                    // A strict less-than means an enemy left at exactly 0 survives: HP 40 goes to
                    // 20, then 0, then -20 and is destroyed on the third hit.
                    if(EnemyPlaneList[i].HealthPoint < 0) {
                        EnemyPlaneList[i].GiveEndEffect();
                        EnemyPlaneList[i].GiveItems();
                        EnemyPlaneList[i].Dispose(i);
                        SoundManager.Instance.SoundPlay("se_enep00.wav");
                    }
                }
            }
        }
    }
}
