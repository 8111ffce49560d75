/*
 * Drives a circular boss health display. It follows the boss and fades in while the boss's
 * BackFire is active and fades out otherwise. It dims further when the player's plane is within
 * 120 units. It feeds the shown HP ratio to its own material copy. The shown HP climbs in steps of
 * 300 per frame but drops at once.
 */
using UnityEngine;
using Shooting.Planes;
namespace Shooting
{
    public class BossCircleHP : MonoBehaviour
    {
        public GameObject HpFlag;
        public SetGroupAlpha AlphaCtrl;

        new Transform transform;
        int hp;
        float transparent;
        Material mat;
        float maxTransparent = 1.0f;
        public int HP
        {
            get { return hp; }
            set
            {
                // Clamps to 0..MaxHP, so MaxHP must be set before HP or a value gets clamped to
                // the old maximum.
                if (value < 0) hp = 0;
                else if (value > MaxHP) hp = MaxHP;
                else hp = value;
            }
        }
        public int MaxHP { get; set; }
        public int SubSectionHP { get; set; }

        // Use this for initialization
        void Awake()
        {
            transform = gameObject.transform;
            mat = GetComponent<SpriteRenderer>().material;
            // A cloned material lets the "HP" value set below affect only this renderer.
            mat = Instantiate(mat);
            GetComponent<SpriteRenderer>().material = mat;
            transparent = 0;

            AlphaCtrl = GetComponent<SetGroupAlpha>();
        }
        // Update is called once per frame
        void Update()
        {
            var boss = GlobalDataPackage.PresentStageData.Boss;

            if (boss != null)
            {
                if (boss.BackFire != null)
                {
                    if (boss.BackFire.activeSelf)
                    {
                        transform.localPosition = boss.transform.localPosition;
                        transparent += 0.05f;
                    }
                    else
                    {
                        transparent -= 0.05f;
                    }
                }
            }
            else
            {
                // With no boss, the ring fades twice as fast as when BackFire is merely inactive.
                transparent -= 0.1f;
            }

            // The 0.9 ceiling keeps the ring slightly see-through even when fully shown.
            transparent = Mathf.Clamp(transparent, 0, 0.9f);

            var myplane = GlobalDataPackage.PresentStageData.MyPlane;

            if (boss != null && myplane != null)
            {
                // Moves 0.05 per frame toward 0.2 when the player is within 120 units, otherwise
                // toward 0.9; the smaller of the two alphas is used below.
                maxTransparent += myplane.GetDistance(boss) < 120 ? -0.05f : 0.05f;
                maxTransparent = Mathf.Clamp(maxTransparent, 0.2f, 0.9f);
            }


            AlphaCtrl.SetColor(Mathf.Min(transparent, maxTransparent));


            // 残機色スプライト
            if (boss != null)
            {
                if (boss.BackFire != null && boss.BackFire.activeSelf)
                {
                    //残機色スプライトの表示と更新
                    this.HpFlag.transform.localEulerAngles = new Vector3(0, 0, (float)boss.SpellcardHP * 360f / boss.MaxHP);
                    // Rotation is spell card HP over MaxHP times 360, e.g. 500 of 2000 gives 90
                    // degrees.
                    this.HpFlag.SetActive(boss.SpellcardHP > 0);

                    //残機色ゲージの更新
                    this.MaxHP = boss.MaxHP;
                    // Counting up from 0 toward 1000 gives 300, 600, 900, then 1200 if MaxHP
                    // allows, and then settles on exactly 1000 the next frame.
                    if (this.HP < (int)boss.HealthPoint) this.HP += 300;
                    else this.HP = (int)boss.HealthPoint;
                }

                mat.SetFloat("HP", (float)HP / MaxHP);
            }
        }
    }
}
