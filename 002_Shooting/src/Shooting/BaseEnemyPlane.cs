using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Enemy, and the base of bodiless ones such as emitters and spell cards, which turn
    /// HitEnabled off. Init puts it in EnemyPlaneList; every tick it moves, shoots, takes damage
    /// from the player's shots and bombs, and dies when its HealthPoint runs out.
    /// </summary>
    public class BaseEnemyPlane : BaseObject_CS
    {
        public BaseEnemyPlane()
        {

        }

        public override void Init()
        {
            base.Init();
            EnemyPlaneList.Add(this);
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            base.Ctrl();
            Shoot();
            if (HitEnabled)
            {
                HitCheckAll();
            }
            if (Disposed) return;
            if (OutBoundary())
            {
                Dispose(IndexOfList);
            }
        }

        /// <summary>
        /// A player shot that touches the enemy is used up and scores 10; a bomb hurts on every
        /// tick it touches. Running out of HealthPoint ends the enemy with its effect and items.
        /// </summary>
        protected virtual void HitCheckAll()
        {
            bool Hurt = false;
            for (int i = MyBulletList.Count - 1; i >= 0; i--)
            {
                if (HitCheck(MyBulletList[i]))
                {
                    HealthPoint -= MyBulletList[i].Damage;
                    MyBulletList[i].GiveEndEffect();
                    MyBulletList[i].Dispose(i);
                    MyPlane.Score += 10;
                    Hurt = true;
                }
            }
            for (int i = SpellList.Count - 1; i >= 0; i--)
            {
                if (SpellList[i].HitCheck(this))
                {
                    HealthPoint -= SpellList[i].Damage;
                    Hurt = true;
                }
            }
            if (Hurt && HealthPoint <= 0)
            {
                GiveEndEffect();
                GiveItems();
                Dispose();
                SoundManager.Instance.SoundPlay("se_enep00.wav", GamePosition.x / BoundRect.width);
            }
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose();
            if (Index >= 0)
            {
                EnemyPlaneList.RemoveAt(Index);
            }
            else
            {
                EnemyPlaneList.Remove(this);
            }
        }
    }
}
