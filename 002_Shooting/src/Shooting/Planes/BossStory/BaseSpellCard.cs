using UnityEngine;
using Shooting.Data;
using Shooting.Interface;

namespace Shooting.Planes.BossStory
{
    /// <summary>
    /// A boss's spell card: an object without body in EnemyPlaneList that runs the card's
    /// Shoot every tick. The boss ends it (HP broken or time out) through BulletRemover2, which
    /// calls GiveEndEffect; the card is captured when broken with no miss and no bomb.
    /// </summary>
    public class BaseSpellCard : BaseEnemyPlane
    {
        public long BaseScore = 20000000;
        /// <summary>
        /// Key of the card in PData.SC_History and of its title sprite; null for untitled cards.
        /// </summary>
        public string SC_Name;
        protected SpellCardHistory Record;
        protected int StartMissCount, StartBombCount;

        public override void Init()
        {
            base.Init();
            // Not a target: no hits, and bullet removers cannot wear it down.
            HealthPoint = 1000000;
            HitEnabled = false;
            StartMissCount = MyPlane.MissCount;
            StartBombCount = MyPlane.BombCount;
            SpellCardTitle.Failed = false;
            SpellCardTitle.CurrentScore = BaseScore;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // The derived Init sets SC_Name and BaseScore after base.Init, so the card is entered
            // in the history on its first tick.
            if (Time == 1)
            {
                Begin();
            }
            if (MyPlane.MissCount != StartMissCount || MyPlane.BombCount != StartBombCount)
            {
                SpellCardTitle.Failed = true;
            }
            SpellCardTitle.CurrentScore = CurrentBonus();
        }

        protected virtual void Begin()
        {
            if (SC_Name != null && StageData.C_History != null)
            {
                Record = GlobalDataPackage.PData.SC_History.Find(h => h.Name == SC_Name && h.Rank == StageData.C_History.Rank && h.MyPlaneFullName == StageData.C_History.MyPlaneFullName);
            }
            if (Record != null)
            {
                if (!StageData.OnReplay)
                {
                    Record.History++;
                }
                SpellCardTitle.Recorded = Record.Recorded;
                SpellCardTitle.History = Record.History;
            }
        }

        /// <summary>
        /// Falls in steps of 10 from BaseScore to a tenth of it over the boss's spell time.
        /// </summary>
        protected virtual long CurrentBonus()
        {
            float Rate = Mathf.Clamp01((float)Boss.Time / Boss.SpellTime);
            return (long)(BaseScore * (1 - 0.9 * Rate)) / 10 * 10;
        }

        protected virtual bool Captured()
        {
            return !SpellCardTitle.Failed && Boss.HealthPoint <= 0;
        }

        public override void GiveEndEffect()
        {
            if (Captured())
            {
                Instantiate(ObjectManager.Instance.SCBText);
                if (Record != null && !StageData.OnReplay)
                {
                    Record.Recorded++;
                    SpellCardTitle.Recorded = Record.Recorded;
                }
            }
        }

        public override bool HitCheck(BaseObject MyPlane)
        {
            return false;
        }

        public override bool OutBoundary()
        {
            return false;
        }

        public override void ShowRegion()
        {
        }
    }
}
