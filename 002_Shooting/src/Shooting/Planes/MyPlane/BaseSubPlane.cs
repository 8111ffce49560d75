using UnityEngine;

namespace Shooting.Planes.MyPlane
{
    /// <summary>
    /// An option of the player's plane. The plane sets DestPoint and ShootDirection and updates it
    /// from its SubPlaneCtrl; each update it glides a quarter of the way to DestPoint.
    /// </summary>
    public class BaseSubPlane : BaseObject
    {
        /// <summary>
        /// Direction of its shots, in radians.
        /// </summary>
        public float ShootDirection = -Mathf.PI / 2;

        public override void Init()
        {
            base.Init();
            DestPoint = GamePosition;
        }

        public override void Move()
        {
            GamePosition += (DestPoint - GamePosition) / 4;
        }
    }
}
