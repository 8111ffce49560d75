namespace Shooting
{
    /// <summary>
    /// A bomb or a part of one. Init puts it in SpellList; every tick it clears the removable
    /// bullets it touches and loses HealthPoint while it touches an enemy or the boss. Enemies and
    /// the boss take its Damage. It ends after LifeTime with GiveEndEffect.
    /// </summary>
    public class BaseSpell : BaseObject
    {
        public override void Init()
        {
            base.Init();
            HealthPoint = 1;
            SpellList.Add(this);
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            base.Ctrl();
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                if (!BulletList[i].UnRemoveable && HitCheck(BulletList[i]))
                {
                    BulletList[i].GiveEndEffect();
                    BulletList[i].Dispose(i);
                }
            }
            bool Touched = Boss != null && Boss.HitEnabled && HitCheck(Boss);
            for (int i = EnemyPlaneList.Count - 1; i >= 0 && !Touched; i--)
            {
                Touched = EnemyPlaneList[i].HitEnabled && HitCheck(EnemyPlaneList[i]);
            }
            if (Touched)
            {
                HealthPoint -= 1;
            }
            if (OutBoundary())
            {
                GiveEndEffect();
                Dispose(IndexOfList);
            }
        }

        /// <summary>
        /// Spells may start and fly outside the field, so only LifeTime ends them.
        /// </summary>
        public override bool OutBoundary()
        {
            return LifeTime != 0 && Time > LifeTime;
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose();
            if (Index >= 0)
            {
                SpellList.RemoveAt(Index);
            }
            else
            {
                SpellList.Remove(this);
            }
        }
    }
}
