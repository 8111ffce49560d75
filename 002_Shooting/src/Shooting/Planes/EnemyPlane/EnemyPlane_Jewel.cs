/*
 * An enemy with a fixed texture chosen by ColorType and a region of 8. Its texture never changes,
 * since TextureCtrl is empty. Init attaches a highlight effect bound to the enemy that pulses its
 * transparency. Death spawns an end effect in a color matched to the type.
 */
using UnityEngine;
using Barrage;
using Shooting.Planes.Effect;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_Jewel : BaseEnemyPlane_Touhou
    {
        public override void Init()
        {
            Region = 8;
            AngleWithDirection = false;
            base.Init();
            // The highlight takes the "EnemyJewel" sprite for the ColorType current at Init and
            // copies direction and angle once. So SetEnemyType must run before Init, or the
            // overlay shows a different color.
            BaseEffect highlight = ObjectManager.Instance.Generate_BaseEffect(GamePosition, null, 0, 0, false);
            highlight.TxtureObject = SpriteManager.Instance.GetSprite("EnemyJewel" + ColorType.ToString());
            highlight.Active = true;
            highlight.Direction = Direction;
            highlight.AngleWithDirection = AngleWithDirection;
            highlight.AngleDegree = AngleDegree;
            highlight.CtrlCall = () =>
            {
                // The lambda reads this enemy's TimeMain, not the highlight's, so transparency
                // swings between 0 and 60 every 60 steps. For example, TimeMain 15 gives 30 +
                // 30·sin(π/2) = 60.
                highlight.Transparent = 30f + 30f * Mathf.Sin(TimeMain * Mathf.PI * 2 / 60);
            };
            highlight.SetBinding(this, true);
            highlight.MyStart();
        }
        public void SetEnemyType(byte ColorType)
        {
            this.ColorType = ColorType;
            TxtureObject = SpriteManager.Instance.GetSprite("EnemyJewel" + ColorType.ToString());
        }
        public override void TextureCtrl()
        {
        }
        public override void GiveEndEffect()
        {
            // Types 1–8 map to end-effect colors (3 and 4 cyan, 2 and 7 violet); anything else
            // gives white.
            switch (ColorType)
            {
                case 1:
                    new EndEnemy(GamePosition, EnemyColorType.Red);
                    break;
                case 2:
                    new EndEnemy(GamePosition, EnemyColorType.Violet);
                    break;
                case 3:
                    new EndEnemy(GamePosition, EnemyColorType.Cyan);
                    break;
                case 4:
                    new EndEnemy(GamePosition, EnemyColorType.Cyan);
                    break;
                case 5:
                    new EndEnemy(GamePosition, EnemyColorType.Green);
                    break;
                case 6:
                    new EndEnemy(GamePosition, EnemyColorType.Yellow);
                    break;
                case 7:
                    new EndEnemy(GamePosition, EnemyColorType.Violet);
                    break;
                case 8:
                    new EndEnemy(GamePosition, EnemyColorType.Orange);
                    break;
                default:
                    new EndEnemy(GamePosition, EnemyColorType.White);
                    break;
            }
        }
    }
}
