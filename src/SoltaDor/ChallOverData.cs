/*
 * Plain mutable record of public fields, holding no logic.
 */
using System.Collections.Generic;

namespace SoltaDor
{
	public class ChallOverData
	{
		public ChallOverData() {
		}

		public int index;

		public int sn;

		public int repSn = 0;

		public bool IsFirst = false;

		public int star;

		public int time;

		/// <summary>
		/// Stays null until assigned; the class enforces no length for each string array.
		/// </summary>
		public List<string[]> awardList;
	}
}
