/*
 * Builds an enemy death effect at a game position from the enemy's colour type. It creates two
 * fading, growing effect objects and a coloured particle burst.
 */
using UnityEngine;
using Barrage;

namespace Shooting.Planes.Effect
{
    public class EndEnemy
    {
        public EndEnemy(Vector2 GamePosition,EnemyColorType ColorType)
        {
            string SpriteName;
            Color newColor;
            // Chooses a sprite and tint per colour type. Several types share a sprite, and Orange
            // uses the same tint values as Yellow. Unknown types fall back to a white WaterCircle.
            switch (ColorType)
            {
                case EnemyColorType.Red:
                    SpriteName = "EndEnemy0";
                    // Components are written on a 0–255 scale and divided by 255 to give Unity's
                    // 0–1 colour range.
                    newColor = new Color(255, 0, 0, 255) / 255;
                    break;
                case EnemyColorType.Blue:
                    SpriteName = "EndEnemy1";
                    newColor = new Color(0, 255, 255, 255) / 255;
                    break;
                case EnemyColorType.Green:
                    SpriteName = "EndEnemy2";
                    newColor = new Color(0, 255, 0, 255) / 255;
                    break;
                case EnemyColorType.Yellow:
                    SpriteName = "EndEnemy3";
                    newColor = new Color(255, 215, 0, 255) / 255;
                    break;
                case EnemyColorType.Violet:
                    SpriteName = "EndEnemy1";
                    newColor = new Color(238, 130, 238, 255) / 255;
                    break;
                case EnemyColorType.YellowGreen:
                    SpriteName = "EndEnemy3";
                    newColor = new Color(144, 238, 144, 255) / 255;
                    break;
                case EnemyColorType.Cyan:
                    SpriteName = "EndEnemy1";
                    newColor = new Color(100, 149, 237, 255) / 255;
                    break;
                case EnemyColorType.Orange:
                    SpriteName = "EndEnemy0";
                    newColor = new Color(255, 215, 0, 255) / 255;
                    break;
                default:
                    SpriteName = "WaterCircle";
                    newColor = Color.white;
                    break;
            }

            // The first object is the untinted sprite. It fades fast and grows fast, and gets a
            // random whole-degree rotation from the stage's shared random generator.
            BaseObject MyObject = ObjectManager.Instance.Generate_BaseEffect(GamePosition);
            MyObject.Scale = 0.2f;
            MyObject.TransparentVelocity = -15f;
            MyObject.ScaleVelocity = 0.1f;
            MyObject.TxtureObject = SpriteManager.Instance.GetSprite(SpriteName);
            MyObject.AngleDegree = GlobalDataPackage.PresentStageData.Ran.Next(360);
            MyObject.AngleWithDirection = false;
            // The lifetime matches the time needed to fade from 255 to zero. Here that is 255 / 15
            // = 17 steps.
            MyObject.LifeTime = (int)((-255) / MyObject.TransparentVelocity);
            MyObject.Active = true;
            MyObject.MyStart();

            // The second object is a tinted WaterCircle ring that grows and fades more slowly.
            MyObject = ObjectManager.Instance.Generate_BaseEffect(GamePosition);
            MyObject.Scale = 0.2f;
            MyObject.TransparentVelocity = -5f;
            MyObject.ScaleVelocity = 0.04f;
            MyObject.UnityColor = newColor;
            MyObject.TxtureObject = SpriteManager.Instance.GetSprite("WaterCircle");
            MyObject.AngleDegree = GlobalDataPackage.PresentStageData.Ran.Next(360);
            MyObject.AngleWithDirection = false;
            // This gives 255 / 5 = 51 steps, so the ring outlasts the first sprite by 34 steps.
            MyObject.LifeTime = (int)((-255) / MyObject.TransparentVelocity);
            MyObject.Active = true;
            MyObject.MyStart();

            // The particle burst uses the same tint as the ring.
            ObjectManager.Instance.Generate_EndEnemyParticle(GamePosition, newColor);
        }
    }
}
