/*
 * A ghost enemy drawn through a separate background-layer effect instead of its own sprite,
 * leaving a trail of small copies. Init creates and starts that effect, so TextureCtrl, which
 * swaps its animation frame and spawns one trail copy per call, needs Init to have run first.
 */
using UnityEngine;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_TouhouGhost : BaseEnemyPlane_Touhou
    {
        private BaseEffect TextureEffect;

        public EnemyPlane_TouhouGhost()
        { }

        public override void Init()
        {
            base.Init();

            TextureEffect = ObjectManager.Instance.Generate_BaseEffect(GamePosition);
            TextureEffect.SetBinding(this, true);
            TextureEffect.transform.position = Vector3.zero;

            TextureEffect.transform.eulerAngles = new Vector3(0, 0, Ran.Next(360));
            TextureEffect.Scale = 0.2f;
            TextureEffect.MaxScale = 1;
            TextureEffect.ScaleVelocity = 0.2f;

            TextureEffect.Active = true;

            TextureEffect.Layer = BarrageData.Layer.BackGround;
            TextureEffect.MyStart();
        }

        public override void Shoot()
        { }

        public override void TextureCtrl()
        {
            // Eight frames cycling every 32 ticks, four ticks each: Time 45 gives 45 % 32 = 13 and
            // 13 / 4 = frame 3.
            TextureEffect.TxtureObject = SpriteManager.Instance.GetSprite("EnemyGhost" + ColorType + "_" + ((Time % 32) / 4));

            float Force;
            Force = 6;
            Vector2 TempVector2;
            BaseEffect TempEffect;

            // The x and y offsets each use their own random distance up to Force and their own
            // random angle, so copies scatter in a box rather than on a circle.
            TempVector2 = new Vector2(GamePosition.x + Ran.Next(Force) * Mathf.Sin(Ran.Next(360) * Mathf.Deg2Rad), GamePosition.y + Ran.Next(Force) * Mathf.Cos(Ran.Next(360) * Mathf.Deg2Rad));
            TempEffect = ObjectManager.Instance.Generate_BaseEffect(TempVector2);
            TempEffect.TxtureObject = SpriteManager.Instance.GetSprite("EnemyGhost" + ColorType + "_" + ((Time % 32) / 4));
            TempEffect.Velocity = 1.5f;
            TempEffect.Direction = -pi_2;
            TempEffect.Scale = 0.5f;
            // Matches the shrink: from scale 0.5 at -0.04 per tick, the scale nears zero after
            // about 12.5 ticks.
            TempEffect.LifeTime = 13;
            TempEffect.ScaleVelocity = -0.04f;

            TempEffect.Active = true;

            TempEffect.MyStart();
        }
    }
}
