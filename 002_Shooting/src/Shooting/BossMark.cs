/*
 * Keeps its object on its own row at the current boss's x and flashes it when the boss takes
 * damage; with no boss, it shrinks to zero scale.
 */
using UnityEngine;
namespace Shooting
{
    public class BossMark : MonoBehaviour
    {
        Transform transform;
        float lastHP;
        SpriteRenderer spriteRenderer;
        float Alpha;

        void Awake()
        {
            transform = gameObject.transform;
            spriteRenderer = GetComponent<SpriteRenderer>();
            FollowBoss();
        }
        void FixedUpdate()
        {
            FollowBoss();
        }
        private void FollowBoss()
        {
            BaseBoss boss = GlobalDataPackage.PresentStageData.Boss;
            //存在时
            if (boss != null)
            {
                //获取boss位置
                Vector3 bossPos = boss.transform.localPosition;
                //获取自身位置
                Vector3 pos = transform.localPosition;
                //交错位置
                transform.localPosition = new Vector2(bossPos.x, pos.y);

                //受击出现
                if (lastHP > boss.HealthPoint)
                {
                    // A drop in HealthPoint resets alpha to 1, and it then loses 0.3 per step,
                    // reading 0.7, 0.4, 0.1 and then going negative.
                    Alpha = 1f;
                }
                Alpha -= 0.3f;
                spriteRenderer.color = new Color(1f, 1f, 1f, Alpha);

                // Stored only while a boss exists, so when a boss appears, the first comparison
                // uses the last value stored.
                lastHP = boss.HealthPoint;

                transform.localScale = Vector2.one;
            }
            else
            {
                transform.localScale = Vector2.zero;
            }
        }
    }
}
