/*
 * Runs a Neko spell card in which the boss follows a fixed zigzag route instead of bobbing. Init
 * names the card from entry 3 of the shared table and sends the boss to the first route point.
 * Shoot starts the 3F barrage once, at Time 80. After that, every 20 calls, it retargets the boss
 * to the next point in DestPoints at speed 8.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.BossStory
{
    public class SpellCardNeko_04 : BaseSpellCard
    {

        /// <summary>
        /// There are 24 waypoints. The first 17 zigzag upward from y -164 to 156 and back down,
        /// alternating between centre, left and right. The last 7 park the boss at (0, -164) before
        /// the route repeats.
        /// </summary>
        Vector2[] DestPoints = {
            new Vector2(0f, -164f),
            new Vector2(-160f, -124f),
            new Vector2(0f, -84f),
            new Vector2(160f, -44f),
            new Vector2(0f, -4f),
            new Vector2(-160f, 36f),
            new Vector2(0f, 76f),
            new Vector2(160f, 116f),
            new Vector2(0f, 156f),
            new Vector2(-160f, 116f),
            new Vector2(0f, 76f),
            new Vector2(160f, 36f),
            new Vector2(0f, -4f),
            new Vector2(-160f, -44f),
            new Vector2(0f, -84f),
            new Vector2(160f, -124f),
            new Vector2(0f, -164f),

            new Vector2(0f, -164f),
            new Vector2(0f, -164f),
            new Vector2(0f, -164f),
            new Vector2(0f, -164f),
            new Vector2(0f, -164f),
            new Vector2(0f, -164f),
            new Vector2(0f, -164f)
        };

        public SpellCardNeko_04() : base()
        {
        }

        public override void Init()
        {
            base.Init();

            SC_Name = GlobalDataPackage.PData.SCNameHL[3];
            Shooting.Interface.SpellCardTitle.SpellName = SC_Name;
            Boss.DestPoint = DestPoints[0];
            Boss.Velocity = 4f;
            Boss.Armon = 0.82f;


            ObjectManager.Instance.Generate_FullPic("FaceNeko", true);
            GameObject.Instantiate(Boss.SpellBackground);
            GameObject.Instantiate(ObjectManager.Instance.SpellTitle);
            GameObject.Instantiate(ObjectManager.Instance.SpellAttackText);
        }

        public override void Shoot()
        {
            if (Time > 80 && Time % 20 == 1)
            {
                // Time 81 gives index 0 and Time 101 gives index 1. The modulo wraps after 24
                // steps, so the route repeats every 480 calls.
                Boss.DestPoint = DestPoints[((Time-80) / 20) % DestPoints.Length];

                if (Boss.DestPoint.x != 0)
                {
                    // Only the side points at x -160 or 160 get a random vertical offset, scaled
                    // by 10; the exact comparison with 0 works because the table's x values are
                    // literals.
                    Boss.DestPoint += new Vector2(0f, Ran.NextPMDouble() * 10);
                }
                Boss.Velocity = 8f;
            }

            if (Time == 80)
            {
                //路径到文件
                string Way = "UserBarrage/St0/FinBoss/3F.brg";
                CS_Data L = StageData.LoadCS(Way);
                ObjectManager.Instance.Generate_CSController(L, new Vector2(0, -112f), true, false);
            }

        }

    }
}
