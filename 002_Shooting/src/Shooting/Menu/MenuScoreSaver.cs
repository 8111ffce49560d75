using System.Collections.Generic;
using Shooting.Data;

namespace Shooting.Menu
{
    /// <summary>
    /// The score-saving menu of the ending (ObjectManager.ScoreSaverMenu): the same name entry,
    /// then the run's score goes into the stage's top-ten in Score.dat. ParentMenu is the replay
    /// saver that follows.
    /// </summary>
    public class MenuScoreSaver : MenuReplayName
    {
        /// <summary>
        /// Inserts the score before the first lower one of the list the stage reads (best first) and
        /// drops that list's last entry; a score below all ten is not kept.
        /// </summary>
        protected override void Save(string Name)
        {
            StageDataPackage stageData = GlobalDataPackage.PresentStageData;
            List<ScoreHistory> all = GlobalDataPackage.PData.S_History;
            List<ScoreHistory> board = all.FindAll(stageData.FindScore);
            ScoreHistory entry = new ScoreHistory
            {
                MyPlaneFullName = board[0].MyPlaneFullName,
                Rank = board[0].Rank,
                Score = stageData.MyPlane.Score,
                Name = Name
            };
            ScoreHistory lower = board.Find(x => x.Score < entry.Score);
            if (lower != null)
            {
                all.Insert(all.IndexOf(lower), entry);
                all.Remove(board[board.Count - 1]);
            }
            GlobalDataPackage.PData.Save();
        }
    }
}
