using Shooting.Interface;

namespace Shooting.Planes.BossStory
{
    /// <summary>
    /// A survival card: the boss cannot be broken, the card ends when its time runs out and is
    /// captured by surviving it with no miss and no bomb. The bonus does not fall with time.
    /// </summary>
    public class BaseTimeSC : BaseSpellCard
    {
        protected override long CurrentBonus()
        {
            return BaseScore;
        }

        protected override bool Captured()
        {
            return !SpellCardTitle.Failed && Boss.Time > Boss.SpellTime;
        }
    }
}
