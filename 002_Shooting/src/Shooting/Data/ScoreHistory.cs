/*
 * Serializable score-board entry for one plane and rank, drawn as a fixed-width text row.
 */
using System;

namespace Shooting.Data
{
    [Serializable]
	public class ScoreHistory
	{
		public string MyPlaneFullName;

		public DifficultLevel Rank;

		public long Score;

		public string Name = string.Empty;

		public string Data2DrawString()
		{
			string Data = Name.PadRight(9);
			// Score 12345 becomes 0000012345, right-aligned in 20 columns after the 9-column name.
			Data += Score.ToString().PadLeft(10, '0').PadLeft(20);
			return Data;
		}
	}
}
