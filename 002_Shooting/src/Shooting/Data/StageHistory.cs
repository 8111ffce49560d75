/*
 * Keeps accumulated statistics for one stage, plane and difficulty: run counters, plus best and
 * worst values for each tracked quantity. Minimum fields start at large values, so a first run
 * below them replaces them. Data2String and String2Data round-trip the record as one tab-separated
 * line of 19 fields. Data2DrawString builds a fixed-width display row, and UpdateHistory folds in
 * one finished run.
 */
using System;

namespace Shooting.Data
{
    [Serializable]
	public class StageHistory
	{
		public string StageName;

		public string MyPlaneFullName;

		public DifficultLevel Rank;

		public int StartTimes;

		public int ClearTimes;

		public long HiScore;

		/// <summary>
		/// 10,000,000,000 is beyond int range, so this needs a long. Any lower recorded score
		/// replaces it.
		/// </summary>
		public long LowScore = 10000000000L;

		public int MaxGraze;

		public int MinGraze = 100000000;

		public int MaxLife;

		public int MaxBomb;

		public int MinBombCount = 10000;

		/// <summary>
		/// 1000 * 100000 = 100,000,000, a start value that any smaller measured value replaces.
		/// </summary>
		public int MinSlowTime = 1000 * 100000;

		public int MinShootTime = 1000 * 100000;

		public int MinTimeUsed = 1000 * 100000;

		public int MaxItemCount1;

		public int MinItemCount1 = 1000 * 100000;

		public int MaxItemCount2;

		public int MinItemCount2 = 1000 * 100000;

        public StageHistory()
        {
        }

		/// <summary>
		/// Appending to a null string treats it as empty. Fields are written in the order
		/// String2Data reads them, with Rank as its integer value and CRLF at the end.
		/// </summary>
		public string Data2String()
		{
			string Data = null;
			Data += StageName;
			Data += '\t';
			Data += MyPlaneFullName;
			Data += '\t';
			Data += ((int)Rank).ToString();
			Data += '\t';
			Data += StartTimes.ToString();
			Data += '\t';
			Data += ClearTimes.ToString();
			Data += '\t';
			Data += HiScore.ToString();
			Data += '\t';
			Data += LowScore.ToString();
			Data += '\t';
			Data += MaxGraze.ToString();
			Data += '\t';
			Data += MinGraze.ToString();
			Data += '\t';
			Data += MaxLife.ToString();
			Data += '\t';
			Data += MaxBomb.ToString();
			Data += '\t';
			Data += MinBombCount.ToString();
			Data += '\t';
			Data += MinSlowTime.ToString();
			Data += '\t';
			Data += MinShootTime.ToString();
			Data += '\t';
			Data += MinTimeUsed.ToString();
			Data += '\t';
			Data += MaxItemCount1.ToString();
			Data += '\t';
			Data += MinItemCount1.ToString();
			Data += '\t';
			Data += MaxItemCount2.ToString();
			Data += '\t';
			Data += MinItemCount2.ToString();
			return Data + "\r\n";
		}

		public void String2Data(string Data)
		{
			// Expects 19 tab-separated fields in Data2String's order. Fewer fields throw an index
			// exception, and unparsable text throws partway through, leaving earlier fields
			// already assigned.
			string[] fields = Data.Split('\t');
			StageName = fields[0];
			MyPlaneFullName = fields[1];
			Rank = (DifficultLevel)Convert.ToInt32(fields[2]);
			StartTimes = Convert.ToInt32(fields[3]);
			ClearTimes = Convert.ToInt32(fields[4]);
			HiScore = Convert.ToInt64(fields[5]);
			LowScore = Convert.ToInt64(fields[6]);
			MaxGraze = Convert.ToInt32(fields[7]);
			MinGraze = Convert.ToInt32(fields[8]);
			MaxLife = Convert.ToInt32(fields[9]);
			MaxBomb = Convert.ToInt32(fields[10]);
			MinBombCount = Convert.ToInt32(fields[11]);
			MinSlowTime = Convert.ToInt32(fields[12]);
			MinShootTime = Convert.ToInt32(fields[13]);
			MinTimeUsed = Convert.ToInt32(fields[14]);
			MaxItemCount1 = Convert.ToInt32(fields[15]);
			MinItemCount1 = Convert.ToInt32(fields[16]);
			MaxItemCount2 = Convert.ToInt32(fields[17]);
			MinItemCount2 = Convert.ToInt32(fields[18]);
		}

		public string Data2DrawString()
		{
			// Example: StageName "St1", HiScore 12345, ClearTimes 3, StartTimes 7 gives "St1  ",
			// then "0000012345" right-aligned in 20 columns, "3" right-aligned in 10, "/", and "7"
			// padded to 5.
			string Data = StageName.PadRight(5);
			Data += HiScore.ToString().PadLeft(10, '0').PadLeft(20);
			Data += ClearTimes.ToString().PadLeft(10);
			Data += "/";
			Data += StartTimes.ToString().PadRight(5);
			return Data;
		}

		public void UpdateHistory(StageDataPackage StageData)
		{
			// Replays leave the record untouched. Start and clear counts are not changed here, and
			// each statistic is compared on its own, so one run can set both a maximum and a
			// minimum.
			if (StageData.OnReplay)
			{
				return;
			}
			if (StageData.MyPlane.Score > HiScore)
			{
				HiScore = StageData.MyPlane.Score;
			}
			if (StageData.MyPlane.Score < LowScore)
			{
				LowScore = StageData.MyPlane.Score;
			}
			if (StageData.MyPlane.Graze > MaxGraze)
			{
				MaxGraze = StageData.MyPlane.Graze;
			}
			if (StageData.MyPlane.Graze < MinGraze)
			{
				MinGraze = StageData.MyPlane.Graze;
			}
			if (StageData.MyPlane.Life > MaxLife)
			{
				MaxLife = StageData.MyPlane.Life;
			}
			// Spell feeds MaxBomb, while BombCount separately feeds MinBombCount.
			if (StageData.MyPlane.Spell > MaxBomb)
			{
				MaxBomb = StageData.MyPlane.Spell;
			}
			if (StageData.MyPlane.BombCount < MinBombCount)
			{
				MinBombCount = StageData.MyPlane.BombCount;
			}
			if (StageData.MyPlane.SlowTime < MinSlowTime)
			{
				MinSlowTime = StageData.MyPlane.SlowTime;
			}
			if (StageData.MyPlane.ShootTime < MinShootTime)
			{
				MinShootTime = StageData.MyPlane.ShootTime;
			}
			// Time used comes from the stage package's TimeMain, not from the plane.
			if (StageData.TimeMain < MinTimeUsed)
			{
				MinTimeUsed = StageData.TimeMain;
			}
			if (StageData.MyPlane.BluePoint > MaxItemCount1)
			{
				MaxItemCount1 = StageData.MyPlane.BluePoint;
			}
			if (StageData.MyPlane.BluePoint < MinItemCount1)
			{
				MinItemCount1 = StageData.MyPlane.BluePoint;
			}
			if (StageData.MyPlane.GreenPoint > MaxItemCount2)
			{
				MaxItemCount2 = StageData.MyPlane.GreenPoint;
			}
			if (StageData.MyPlane.GreenPoint < MinItemCount2)
			{
				MinItemCount2 = StageData.MyPlane.GreenPoint;
			}
		}
	}
}
