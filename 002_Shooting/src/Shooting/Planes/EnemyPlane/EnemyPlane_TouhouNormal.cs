/*
 * A plain enemy whose sprite is chosen by name, with the colour stored separately; TextureCtrl is
 * empty, so the chosen sprite never changes.
 */
using UnityEngine;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_TouhouNormal : BaseEnemyPlane_Touhou
    {
        public EnemyPlane_TouhouNormal()
        { }

        public override void SetEnemyType(string EnemyName, byte ColorType)
        {
            this.ColorType = ColorType;
            TxtureObject = SpriteManager.Instance.GetSprite(EnemyName);
        }

        public override void TextureCtrl()
        { }
    }
}
