/*
 * A rock enemy that drifts and spins, slows each time it is damaged, and splits into smaller rocks
 * when destroyed. SizeType drives all three stages: SetEnemyType picks the sprite, Ctrl applies
 * hit points and hit radius on the frame when Time is 1, and GiveEndEffect decides which fragments
 * to spawn. Each fragment is built in a fixed order: instantiate the base object, add this
 * component, call SetEnemyType, set position, speed and direction, and only then call MyStart.
 */
using Shooting.Planes.Effect;
using UnityEngine;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_Stone : BaseEnemyPlane_Touhou
    {
        /// <summary>
        /// Hit points seen at the end of the previous Ctrl call, compared with the current value to
        /// detect damage taken since then.
        /// </summary>
        [SerializeField]
        private float lastHP;

        /// <summary>
        /// Size index, 0 largest to 5 smallest by the table in Ctrl; any other value keeps the base
        /// hit points and radius and leaves no fragments.
        /// </summary>
        [SerializeField]
        private byte SizeType;

        public EnemyPlane_Stone()
        {

        }

        /// <summary>
        /// Only the sprite is chosen here, as Stone_ followed by the number (size 3 gives Stone_3);
        /// hit points and Region come later from Ctrl, so this must be called before the frame when
        /// Time is 1 for the stats to match the size.
        /// </summary>
        public void SetEnemyType(byte SizeType)
        {
            this.SizeType = SizeType;
            TxtureObject = SpriteManager.Instance.GetSprite("Stone_" + SizeType);
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // One-time setup on the frame when Time is 1, after base.Ctrl has run: a random
            // facing, a slow spin independent of the travel direction, and a steady acceleration
            // of 0.04 along AccDirection 90.
            if (Time == 1)
            {
                AngleWithDirection = false;
                AngleDegree = Ran.Next(360);
                AngularVelocityDegree = Ran.NextPMDouble() / 2;
                AccelerateCS = 0.04f;
                AccDirection = 90;

                // Bigger rocks are tougher and wider, e.g. size 0 gets 400 hit points and Region
                // 25 while size 5 gets 10 and Region 3; sizes 4 and 5 differ only in radius.
                switch (SizeType)
                {
                    case 0:
                        HealthPoint = 400;
                        Region = 25;
                        break;

                    case 1:
                        HealthPoint = 200;
                        Region = 20;
                        break;

                    case 2:
                        HealthPoint = 150;
                        Region = 15;
                        break;

                    case 3:
                        HealthPoint = 50;
                        Region = 9;
                        break;

                    case 4:
                        HealthPoint = 10;
                        Region = 4;
                        break;

                    case 5:
                        HealthPoint = 10;
                        Region = 3;
                        break;

                    default:
                        break;
                }
            }

            // Each frame in which hit points dropped costs 0.15 speed, whatever the damage amount:
            // a rock moving at 1.0 that is hit on three frames ends at 0.55. Nothing here keeps
            // Velocity from going below zero.
            if (lastHP > HealthPoint)
            {
                Velocity -= 0.15f;
            }

            // Stored after the comparison so the next frame compares against this frame's value.
            lastHP = HealthPoint;
        }

        public override void Shoot()
        { }

        public override void TextureCtrl()
        { }

        /// <summary>
        /// Called when the rock is destroyed: a white end effect at its position, then fragments
        /// chosen by SizeType. Most fragments start at a random offset of Ran.Next(-7, 8) on each
        /// axis, and all head in a direction spread around -pi_2 by 1.5 times Ran.NextPMDouble().
        /// </summary>
        public override void GiveEndEffect()
        {
            new EndEnemy(GamePosition, EnemyColorType.White);

            switch (SizeType)
            {
                case 0:
                    // Declared inside case 0 but usable in the later sections, because a switch
                    // block is a single scope; each section assigns them before reading.
                    Vector2 TempVector2;
                    GameObject TempGameObject;
                    EnemyPlane_Stone TempEnemyPlane_Stone;

                    // Size 0 leaves five pieces: two whose size comes from Ran.Next(4, 6) and
                    // three of size 3, the size 3 ones getting a wider speed spread (3 times
                    // NextSingle instead of 2).
                    TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                    TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                    TempEnemyPlane_Stone.SetEnemyType((byte)Ran.Next(4, 6));
                    TempEnemyPlane_Stone.GamePosition = TempVector2;
                    TempEnemyPlane_Stone.Velocity = 0.3f + 2f * Ran.NextSingle();
                    TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                    TempEnemyPlane_Stone.MyStart();

                    TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                    TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                    TempEnemyPlane_Stone.SetEnemyType((byte)Ran.Next(4, 6));
                    TempEnemyPlane_Stone.GamePosition = TempVector2;
                    TempEnemyPlane_Stone.Velocity = 0.3f + 2f * Ran.NextSingle();
                    TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                    TempEnemyPlane_Stone.MyStart();

                    for (int i = 0; i < 3; i++)
                    {
                        TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                        TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                        TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                        TempEnemyPlane_Stone.SetEnemyType(3);
                        TempEnemyPlane_Stone.GamePosition = TempVector2;
                        TempEnemyPlane_Stone.Velocity = 0.3f + 3f * Ran.NextSingle();
                        TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                        TempEnemyPlane_Stone.MyStart();
                    }
                    break;

                // Size 1 leaves one size 3 piece at the exact centre plus four small pieces; the
                // small ones get GreenCount 1, which the size 0 pieces do not.
                case 1:
                    TempVector2 = new Vector2(GamePosition.x, GamePosition.y);
                    TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                    TempEnemyPlane_Stone.SetEnemyType(3);
                    TempEnemyPlane_Stone.GamePosition = TempVector2;
                    TempEnemyPlane_Stone.Velocity = 0.3f + 3f * Ran.NextSingle();
                    TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                    TempEnemyPlane_Stone.MyStart();

                    for (int i = 0; i < 4; i++)
                    {
                        TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                        TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                        TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                        TempEnemyPlane_Stone.SetEnemyType((byte)Ran.Next(4, 6));
                        TempEnemyPlane_Stone.GamePosition = TempVector2;
                        TempEnemyPlane_Stone.Velocity = 0.3f + 2f * Ran.NextSingle();
                        TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                        TempEnemyPlane_Stone.GreenCount = 1;
                        TempEnemyPlane_Stone.MyStart();
                    }
                    break;

                // Size 2 matches size 1 but with three small pieces instead of four.
                case 2:
                    TempVector2 = new Vector2(GamePosition.x, GamePosition.y);
                    TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                    TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                    TempEnemyPlane_Stone.SetEnemyType(3);
                    TempEnemyPlane_Stone.GamePosition = TempVector2;
                    TempEnemyPlane_Stone.Velocity = 0.3f + 3f * Ran.NextSingle();
                    TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                    TempEnemyPlane_Stone.MyStart();

                    for (int i = 0; i < 3; i++)
                    {
                        TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                        TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                        TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                        TempEnemyPlane_Stone.SetEnemyType((byte)Ran.Next(4, 6));
                        TempEnemyPlane_Stone.GamePosition = TempVector2;
                        TempEnemyPlane_Stone.Velocity = 0.3f + 2f * Ran.NextSingle();
                        TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                        TempEnemyPlane_Stone.GreenCount = 1;
                        TempEnemyPlane_Stone.MyStart();
                    }
                    break;

                // Size 3 leaves two small pieces, each with GreenCount 1.
                case 3:
                    for (int i = 0; i < 2; i++)
                    {
                        TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                        TempVector2 = new Vector2(GamePosition.x + Ran.Next(-7, 8), GamePosition.y + Ran.Next(-7, 8));
                        TempGameObject = GameObject.Instantiate(ObjectManager.Instance.BaseObject);
                        TempEnemyPlane_Stone = TempGameObject.AddComponent<EnemyPlane_Stone>();
                        TempEnemyPlane_Stone.SetEnemyType((byte)Ran.Next(4, 6));
                        TempEnemyPlane_Stone.GamePosition = TempVector2;
                        TempEnemyPlane_Stone.Velocity = 0.3f + 2f * Ran.NextSingle();
                        TempEnemyPlane_Stone.Direction = -pi_2 + 1.5f * Ran.NextPMDouble();
                        TempEnemyPlane_Stone.GreenCount = 1;
                        TempEnemyPlane_Stone.MyStart();
                    }
                    break;

                // Sizes 4 and 5 leave nothing, so the chain of splits ends with them.
                case 4:
                    break;

                case 5:
                    break;

                default:
                    break;
            }
        }
    }
}
