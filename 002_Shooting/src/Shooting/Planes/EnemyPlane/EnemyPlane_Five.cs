/*
 * A spinning enemy turning 5 degrees per step, with region 8, that fires nothing. Its texture
 * loops through 24 frames named after ColorType. SetEnemyType sets the color and the first frame,
 * and death spawns an end effect in a matching color.
 */
using UnityEngine;
using Barrage;
using Shooting.Planes.Effect;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_Five : BaseEnemyPlane_Touhou
    {
        public override void Init()
        {
            base.Init();
            Region = 8;
            AngularVelocityDegree = 5f;
        }
        public void SetEnemyType(byte ColorType)
        {
            this.ColorType = ColorType;
            TxtureObject = SpriteManager.Instance.GetSprite("EnemyFive" + ColorType.ToString() + "_00");
        }
        public override void Shoot()
        {
        }
        public override void TextureCtrl()
        {
            int ImageLoop = 24;
            // Frames cycle 0–23 and are zero-padded. For example, ColorType 3 at Time 30 loads
            // "EnemyFive3_06".
            int FrameRate = Time % ImageLoop;
            TxtureObject = SpriteManager.Instance.GetSprite("EnemyFive" + ColorType.ToString() + "_" + (FrameRate).ToString("00"));
        }
        public override void GiveEndEffect()
        {
            // Types 1–8 map to end-effect colors, with 3 and 4 both cyan and 2 and 7 both violet.
            // Any other value, including 0, falls back to white.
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
