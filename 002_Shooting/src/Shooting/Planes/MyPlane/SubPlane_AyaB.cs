/*
 * Aya's option fire. With Shift held it launches a plain straight bullet at speed 12. Otherwise it
 * launches a homing MyBulletGuide at speed 8. Both start at the option's position, travel along
 * its ShootDirection, and have the sprite turned a quarter turn.
 */
using Shooting.Planes.Effect;
namespace Shooting.Planes.MyPlane
{
    public class SubPlane_AyaB : BaseSubPlane
    {
        public override void Shoot()
        {
            if (GlobalDataPackage.KClass.Key_Shift)
            {
                var bulletObj = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject);
                var bullet = bulletObj.AddComponent<BaseMyBullet>();
                bullet.TxtureObject = SpriteManager.Instance.GetSprite("AyaBullet10");
                bullet.GamePosition = GamePosition;
                bullet.Direction = ShootDirection;
                bullet.Velocity = 12;
                bullet.Angle = UnityEngine.Mathf.PI / 2;
                // This is set before MyStart. AddComponent has already run Awake, and with it
                // ParaInit, so the damage of 4 replaces the default.
                bullet.Damage = 4;
                bullet.AngleWithDirection = true;
                bullet.name = "SubBullet_Aya";
                bullet.HiRes = true;
                bullet.MyStart();
            }
            else
            {
                var bulletObj = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject);
                // This is the homing variant, so MyBulletGuide's target search applies to it.
                var bullet = bulletObj.AddComponent<MyBulletGuide>();
                bullet.TxtureObject = SpriteManager.Instance.GetSprite("AyaBullet10");
                bullet.GamePosition = GamePosition;
                bullet.Direction = ShootDirection;
                bullet.Velocity = 8;
                bullet.Angle = UnityEngine.Mathf.PI / 2;
                bullet.Damage = 4;
                // Only this variant sets Transparent, to the same 180 that BaseMyBullet.ParaInit
                // already gives.
                bullet.Transparent = 180;
                bullet.AngleWithDirection = true;
                bullet.name = "SubBullet_Aya";
                bullet.HiRes = true;
                bullet.MyStart();
            }
        }
    }
}
