/*
 * Holds one stage's record in the player profile: unlock and clear flags for several clear
 * conditions, the best score and the number of starts.
 */
namespace Shooting.Data
{
    [System.Serializable]
    public class StageHistoryMelretor
    {
        public string StageName;

        public bool Enabled;
        public bool Cleared;
        public bool NoAIClear;
        public bool NoHumanClear;
        public bool NoMissClear;
        public bool NoMissNoBombClear;

        public long HiScore;

        public int StartTimes;
    }
}
