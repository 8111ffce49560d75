using System;

namespace Shooting.Data
{
    [Serializable]
	public class SpellCardHistory
	{
		public string MyPlaneFullName;

		public DifficultLevel Rank;

		public string Name;

		public int Index;

		/// <summary>
		/// Times captured.
		/// </summary>
		public int Recorded;

		/// <summary>
		/// Times attempted.
		/// </summary>
		public int History;
	}
}
