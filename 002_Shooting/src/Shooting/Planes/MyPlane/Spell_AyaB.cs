namespace Shooting.Planes.MyPlane
{
    /// <summary>
    /// Aya's bomb: a laser every LaserInterval ticks, from the left and the right in turn. It is
    /// the first entry of SpellList while it lasts, and each laser moves it to the point it aims
    /// at, around which the next untargeted laser aims.
    /// </summary>
    public class Spell_AyaB : BaseSpell
    {
        const int LaserCount = 12;
        const int LaserInterval = 8;
        int Count;

        public override void Init()
        {
            base.Init();
            Damage = 0;
            Region = 0;
            Count = 0;
            GamePosition = MyPlane.GamePosition;
            LifeTime = LaserCount * LaserInterval;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Disposed) return;
            if (Time % LaserInterval == 1 && Count < LaserCount)
            {
                Spell_AyaB_Laser Laser = Instantiate(ObjectManager.Instance.BaseObject).AddComponent<Spell_AyaB_Laser>();
                Laser.Left = Count % 2 == 0;
                Laser.GamePosition = GamePosition;
                Laser.MyStart();
                Count++;
            }
        }
    }
}
