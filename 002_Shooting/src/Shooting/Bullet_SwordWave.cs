/*
 * A sword-wave bullet with a crescent-shaped hit area. A hit inside its normal region is cancelled
 * when the plane is close to a point set back behind the bullet. ShowRegion draws both circles so
 * the shape can be checked visually.
 */
using UnityEngine;
using Shooting.Planes.CS;
using Shooting.Planes.Bullet;
namespace Shooting
{
    public class Bullet_SwordWave : BaseBullet_CS_NoCathe
    {
        public Bullet_SwordWave()
        {
        }
        public override bool HitCheck(BaseObject Target)
        {
            // Center lies 15*Scale units opposite the travel direction. With Direction 0 and Scale
            // 1 it is 15 units to the left of the bullet.
            float r1 = 15f * Scale;
            Vector2 Center = new Vector2(GamePosition.x - r1 * Mathf.Cos(Direction), GamePosition.y - r1 * Mathf.Sin(Direction));
            if (HitCheck(MyPlane, Region))
            {
                // This counts as a hit only outside the (Region+10)*Scale circle around Center,
                // which carves out the inner side of the crescent.
                return (MyPlane.GetDistance(Center) > (Region + 10f) * Scale);
            }
            else
            {
                return base.HitCheck(Target);
            }
        }
        public override void ShowRegion()
        {
            base.ShowRegion();
            float r1 = 15f * Scale;
            // Center must match the one computed in HitCheck, so the drawn hole matches the tested
            // one.
            Vector2 Center = new Vector2(GamePosition.x - r1 * Mathf.Cos(Direction), GamePosition.y - r1 * Mathf.Sin(Direction));
            // The circle HitCheck excludes: radius (Region+10)*Scale around Center.
            MySprite.Instance.Draw2D("Region", new Vector3(Center.x / 100, -Center.y / 100, transform.position.z), Color.white, (2 * (Region + 10) / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.width * Scale), (2 * (Region + 10) / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.height * Scale), false, 0);
        }
    }
}
