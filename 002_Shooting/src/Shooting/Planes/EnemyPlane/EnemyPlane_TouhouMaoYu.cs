/*
 * A spinning enemy that never shoots; SetEnemyType stores the colour and picks the sprite, and
 * TextureCtrl turns it 15 degrees per call, a full turn every 24 calls.
 */
using System;
using UnityEngine;

namespace Shooting.Planes.EnemyPlane
{
    [Serializable]
    public class EnemyPlane_TouhouMaoYu : BaseEnemyPlane_Touhou
    {
        public EnemyPlane_TouhouMaoYu()
        { }

        public void SetEnemyType(byte ColorType)
        {
            this.ColorType = ColorType;
            TxtureObject = SpriteManager.Instance.GetSprite("EnemyMaoYu0" + ColorType);
            HiRes = true;
        }

        public override void Shoot()
        { }

        public override void TextureCtrl()
        {
            AngleDegree += 15f;
        }
    }
}
