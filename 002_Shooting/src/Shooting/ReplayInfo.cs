/*
 * Plain data holders for a replay. ReplayInfo carries the header (player, plane, difficulty,
 * stages, language, date and time as text) and a list of MyPlaneInfo plane-state snapshots, each
 * with a long DataPosition.
 */
using System.Collections.Generic;

namespace Shooting
{
	public class ReplayInfo
	{
		public string RepVersion;

		public Language Lang;

		public string PlayerName;

		public string MyPlaneName;

		public string Date;

		public string Time;
		public string WeaponType;

		public DifficultLevel Rank;

		public string StartStage;

		public string LastStage;

		public string SlowRate;

		/// <summary>
		/// Starts empty, so callers can append snapshots without a null check.
		/// </summary>
		public List<MyPlaneInfo> MyPlaneData = new List<MyPlaneInfo>();
	}

    public class MyPlaneInfo
    {
        public int Spell;

        public int Life;

        public int Power;

        public long Score;

        public int Graze;

        public float PosX;

        public float PosY;

        public int NextBluePoint;

        public int NextGreenPoint;

        public int BluePoint;

        public int GreenPoint;

        public int RepAITime;

        public float ShootDirection;

        public long DataPosition;
    }
}
