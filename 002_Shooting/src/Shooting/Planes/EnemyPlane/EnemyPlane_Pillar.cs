/*
 * A long, rectangular enemy that neither shoots nor animates. Its hit test rotates the target's
 * offset into the pillar's own frame. It then checks a box Region·ScaleWidth across and 90% of the
 * sprite height long, each padded by the target's scaled region. On death, size type 0 leaves
 * three white end effects along its length and splits into four smaller pillars. Other sizes leave
 * one effect and break into four stones.
 */
using UnityEngine;
using Barrage;
using Shooting.Planes.Effect;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_Pillar : BaseEnemyPlane_Touhou
    {
        /// <summary>
        /// Picks the sprite "Pillar_&lt;n&gt;" and, at death, whether the pillar splits into
        /// pillars (0) or stones (anything else).
        /// </summary>
        [SerializeField]
        byte SizeType;
        public void SetEnemyType(byte SizeType)
        {
            this.SizeType = SizeType;
            TxtureObject = SpriteManager.Instance.GetSprite("Pillar_" + SizeType.ToString());
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Set on the first control step rather than in Init, so these values replace whatever
            // was assigned at creation.
            if (Time == 1)
            {
                Region = 8;
                OutsideRegion = 500;
            }
        }
        public override void Shoot()
        {
        }

        public override void TextureCtrl()
        {

        }
        public override bool HitCheck(BaseObject Target, float Radius)
        {
            // BAngle is the long axis minus 90°; rotating by BAngle - alpha puts tX across the
            // pillar and tY along it. For example, with Angle = π/2 a target at (0, 10) gives
            // alpha = π/2, tX = 0 and |tY| = 10, which is checked against the length.
            float BAngle = AngleWithDirection ? Direction + Angle - Mathf.PI / 2 : Angle - Mathf.PI / 2;
            float tX, tY, r, alpha;
            tX = -GamePosition.x + Target.GamePosition.x;
            tY = -GamePosition.y + Target.GamePosition.y;
            alpha = Mathf.Atan2(tY, tX);
            r = Mathf.Sqrt(tX * tX + tY * tY);
            tX = r * Mathf.Cos(BAngle - alpha);
            tY = r * Mathf.Sin(BAngle - alpha);
            if (Mathf.Abs(tX) < Region * ScaleWidth + Target.Region * Target.Scale)
                if (Mathf.Abs(tY) < TxtureObject.rect.height * ScaleLength / 2 * 0.9f + Target.Region * Target.Scale)
                {
                    return true;
                }
            return false;
        }
        public override void GiveEndEffect()
        {
            if (SizeType == 0)
            {
                // spart is a quarter of the sprite height. End effects sit at -1, 0 and +1
                // quarters along Direction. The fragments sit at -1.5, -0.5, 0.5 and 1.5 quarters
                // plus random jitter.
                float spart = TxtureObject.rect.height / 4;
                Vector2 NewVec;
                for (int i = -1; i <= 1; i++)
                {
                    NewVec = new Vector2(GamePosition.x + (i) * spart * Mathf.Cos(Direction), GamePosition.y + (i) * spart * Mathf.Sin(Direction));
                    new EndEnemy(NewVec, EnemyColorType.White);
                }
                for (int i = 0; i < 4; i++)
                {
                    NewVec = new Vector2(GamePosition.x + (i - 1.5f) * spart * Mathf.Cos(Direction) + Ran.Next(-3f, 4), GamePosition.y + (i - 1.5f) * spart * Mathf.Sin(Direction) + Ran.Next(-3f, 4));
                    GameObject NewEnemy = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject);
                    EnemyPlane_Pillar EP = NewEnemy.AddComponent<EnemyPlane_Pillar>();
                    byte SizeType = (byte)Ran.Next(1, 3);
                    EP.SetEnemyType(SizeType);
                    EP.GamePosition = NewVec;
                    EP.AngleWithDirection = false;
                    EP.Angle = Angle + Direction;
                    EP.AngularVelocityDegree = 2 * Ran.NextPMDouble();
                    // Each fragment gets 150 health, a random spin and a 0.04 acceleration toward
                    // AccDirection 90. It keeps the parent's Angle + Direction as a fixed
                    // orientation.
                    EP.HealthPoint = 150;
                    EP.AccDirection = 90f;
                    EP.AccelerateCS = 0.04f;
                    EP.MyStart();
                }
                return;
            }
            float spart1 = TxtureObject.rect.height / 4;
            new EndEnemy(GamePosition, EnemyColorType.White);
            for (int i = 0; i < 4; i++)
            {
                // Stone fragments are spread along Angle with wider jitter. They get GreenCount 1
                // and keep their default health.
                Vector2 NewVec = new Vector2(GamePosition.x + (i - 1.5f) * spart1 * Mathf.Cos(Angle) + Ran.Next(-17f, 18), GamePosition.y + (i - 1.5f) * spart1 * Mathf.Sin(Angle) + Ran.Next(-17f, 18));
                GameObject NewEnemy = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject);
                EnemyPlane_Stone EP = NewEnemy.AddComponent<EnemyPlane_Stone>();
                byte SizeType = (byte)Ran.Next(4, 6);
                EP.SetEnemyType(SizeType);
                EP.GamePosition = NewVec;
                EP.AngleWithDirection = false;
                EP.Angle = Angle + Direction;
                EP.AngularVelocityDegree = 2 * Ran.NextPMDouble();
                EP.AccDirection = 90f;
                EP.AccelerateCS = 0.04f;
                EP.GreenCount = 1;
                EP.MyStart();
            }
        }

        public override void ShowRegion()
        {
            float BAngle = AngleWithDirection ? Direction + Angle - Mathf.PI / 2 : Angle - Mathf.PI / 2;
            // The width uses 2·Region·ScaleWidth, and the height uses the sprite's bounds times
            // 0.9, so the drawn box matches the extents HitCheck tests.
            MySprite.Instance.Draw2D("white", transform.position, Color.red, 2 * Region / MySprite.Instance.DicRegionInfos["white"].sprite.rect.width * ScaleWidth * RenderScale
                , TxtureObject.bounds.size.y / MySprite.Instance.DicRegionInfos["white"].sprite.rect.height * ScaleLength * 0.9f * RenderScale, Mirrored, BAngle);
        }//突出显示碰撞体积
    }
}
