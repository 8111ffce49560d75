using UnityEngine;
using Shooting.Planes.Effect;
using Shooting.Planes.MyPlane;

namespace Shooting.Planes.EnemyPlane
{
    /// <summary>
    /// Enemy with an animated sprite, a colour, an optional aura (BackFire) and the items it drops.
    /// </summary>
    public class BaseEnemyPlane_Touhou : BaseEnemyPlane
    {
        /// <summary>
        /// Rows are animation states, columns frames; TextureCtrl picks [IndexY, (int)IndexX].
        /// </summary>
        protected Sprite[,] TxtureObjects;
        protected float IndexX;
        protected int IndexY;
        /// <summary>
        /// EnemyColorType as a byte.
        /// </summary>
        public byte ColorType;
        public bool BackFire;
        public GameObject BackFireObject;
        public int RedCount;
        public int BlueCount;
        public int GoldCount;
        public int GreenCount;
        /// <summary>
        /// Bullets within this radius are cleared when the enemy dies; 0 clears none.
        /// </summary>
        public int ClearRadius;

        public BaseEnemyPlane_Touhou()
        {

        }

        public override void Init()
        {
            base.Init();
            if (BackFire)
            {
                BackFireObject = Instantiate(ObjectManager.Instance.BackFire, transform);
                BackFireObject.transform.localPosition = Vector3.zero;
            }
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            base.Ctrl();
            if (Disposed) return;
            // The events of the pattern that fired this enemy.
            EventCtrl();
            TextureCtrl();
        }

        /// <summary>
        /// Sets the sprite by name and the colour.
        /// </summary>
        public virtual void SetEnemyType(string EnemyName, byte ColorType)
        {
            this.ColorType = ColorType;
            TxtureObject = SpriteManager.Instance.GetSprite(EnemyName);
        }

        public virtual void TextureCtrl()
        {
            if (TxtureObjects != null)
            {
                TxtureObject = TxtureObjects[IndexY, (int)IndexX];
            }
        }

        public override void Shoot()
        {

        }

        public override void GiveEndEffect()
        {
            new EndEnemy(GamePosition, (EnemyColorType)ColorType);
            if (ClearRadius > 0)
            {
                ObjectManager.Instance.Generate_BulletRemover_Small(GamePosition).Region = ClearRadius;
            }
        }

        /// <summary>
        /// Drops its items scattered a little around where it died.
        /// </summary>
        public override void GiveItems()
        {
            GiveItems(ItemType.RedPoint, RedCount);
            GiveItems(ItemType.BluePoint, BlueCount);
            GiveItems(ItemType.Gold, GoldCount);
            GiveItems(ItemType.GreenPoint, GreenCount);
            // The Melretor plane's experience: ten Exp items (50 Exp) for each of those items.
            if (MyPlane is MyPlane_Melretor) GiveItems(ItemType.Exp, 10 * (RedCount + BlueCount + GoldCount + GreenCount));
        }

        private void GiveItems(ItemType Type, int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                Vector2 Pos = Count == 1 ? GamePosition : new Vector2(GamePosition.x + Ran.Next(-16f, 16f), GamePosition.y + Ran.Next(-16f, 16f));
                ObjectManager.Instance.Generate_Item(Pos, Type);
            }
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose(Index);
            if (BackFireObject != null)
            {
                Destroy(BackFireObject);
            }
        }
    }
}
