/*
 * A curved laser preset whose Type selects one of eight colours and the matching laser sprite, and
 * whose events are run each tick through EventCtrl.
 */
using System;
using Shooting.Planes.Bullet;
using Barrage;
namespace Shooting.Planes.CS
{
    /// <summary>
    /// 曲线激光（曲线弯曲激光）基类
    /// 如想自定义曲线激光，修改之
    /// </summary>
    [System.Serializable]
    public class BaseBendLaser_CS : Bullet_BendLaser
    {
        /// <summary>
        /// Type values 0 to 7 index this table. For example, Type 5 gives ColorType 13 and the
        /// sprite Laser0_13.
        /// </summary>
        byte[] BulletColorType = new byte[8] { 1, 3, 5, 7, 9, 13, 14, 15 };
        public BaseBendLaser_CS()
        {

        }
        public override int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                // An out-of-range Type is stored but changes neither the colour nor the sprite.
                if (value >= 0 && value < BulletColorType.Length)
                {
                    ColorType = BulletColorType[value];
                    TxtureObject = SpriteManager.Instance.GetSprite("Laser0_" + ColorType);
                    GhostingColor = UnityEngine.Color.white;
                    SizeValue = 32;
                    Region = 1f;
                }
            }
        }
        public override void EventCtrl()
        {
            for (int i = 0; i < EventGroupList.Count; i++)
            {
                EventGroupList[i].Update(this);
            }
            // The list is walked from the end, so an entry removed during its own Update leaves
            // the unvisited entries in place.
            for (int i = EventsExecutionList.Count - 1; i >= 0; i--)
            {
                EventsExecutionList[i].Update(this);
            }
        }
    }
}
