/*
 * Serializable tally for one plane, rank and practice level: runs started, cleared, cleared
 * without continuing, and ticks played.
 */
using System;

namespace Shooting.Data
{
    [Serializable]
	public class ClearHistory
	{
		public string MyPlaneFullName;

		public DifficultLevel Rank;

		public int PracticeLevel;

		public int StartTimes;

		public int ClearTimes;

		public int NoContinueClearTimes;

		/// <summary>
		/// Ticks played, 60 a second.
		/// </summary>
		public long PlayingTime;
	}
}
