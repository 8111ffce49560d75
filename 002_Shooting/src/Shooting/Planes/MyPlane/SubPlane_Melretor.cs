/*
 * An option that always fires a homing MyBulletGuide with speed 8 and damage 4 along its
 * ShootDirection.
 */
using Shooting.Planes.Effect;

namespace Shooting.Planes.MyPlane
{
    public class SubPlane_Melretor : BaseSubPlane
    {
        public override void Shoot()
        {
            var bulletObj = UnityEngine.Object.Instantiate(ObjectManager.Instance.BaseObject);
            var bullet = bulletObj.AddComponent<MyBulletGuide>();
            bullet.TxtureObject = SpriteManager.Instance.GetSprite("MelretorBullet_0");
            bullet.GamePosition = GamePosition;
            bullet.Direction = ShootDirection;
            bullet.Velocity = 8;
            bullet.Angle = UnityEngine.Mathf.PI / 2;
            bullet.Damage = 4;
            bullet.Transparent = 180;
            bullet.AngleWithDirection = true;
            // YellowGreen's int value picks this bullet's star particles in GiveEndEffect.
            bullet.ColorType = BulletColorType.YellowGreen;
            bullet.HiRes = true;
            bullet.MyStart();
        }
    }
}
