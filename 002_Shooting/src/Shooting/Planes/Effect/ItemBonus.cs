/*
 * Sweeps gold items out in a rotating pattern from an invisible emitter that starts at the origin
 * and is steered toward MyPlane. Each step it drops ten pairs of items on opposite sides of the
 * emitter. The pairs come closer to the emitter over its 72-step life.
 */
using Barrage;
using UnityEngine;

namespace Shooting.Planes.Effect
{
    public class ItemBonus : BaseEffect
    {
        public ItemBonus() : base()
        {
        }
        public override void Init()
        {
            // base.Init runs first so that the position, lifetime and motion set below take
            // precedence over its values.
            base.Init();

            GamePosition = Vector2.zero;
            LifeTime = 192 - 120;
            Transparent = 0;
            Accelerate = 0.1f;
            Direction = Mathf.PI / 2f;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Re-aims every step, so the acceleration carries the emitter toward the player's
            // current position.
            Direction = GetDirection(MyPlane);
        }
        public override void Shoot()
        {
            //部分道具生成
            int dist = 160 - Time;
            int ParNum = 10;
            for (int i = 0; i < ParNum; i++)
            {
                Vector2 GenPoint = new Vector2(GamePosition.x + dist * Mathf.Sin(Angle) + Ran.Next(-15, 15),
                    GamePosition.y + dist * Mathf.Cos(Angle) + Ran.Next(-15, 15));
                ObjectManager.Instance.Generate_Item(GenPoint, ItemType.GoldSmall);

                GenPoint = new Vector2(GamePosition.x - dist * Mathf.Sin(Angle) + Ran.Next(-15, 15),
                    GamePosition.y - dist * Mathf.Cos(Angle) + Ran.Next(-15, 15));
                // Only on Ultra difficulty does the mirrored side drop full Gold items instead of
                // GoldSmall.
                if (StageData.Difficulty == DifficultLevel.Ultra)
                    ObjectManager.Instance.Generate_Item(GenPoint, ItemType.Gold);
                else
                    ObjectManager.Instance.Generate_Item(GenPoint, ItemType.GoldSmall);
            }

            // Rotating the axis by 0.3 radians per step turns the item pairs into a spiral.
            Angle += 0.3f;
        }
    }
}
