/*
 * Plain mutable record of public fields with no behaviour; icon stays null until assigned.
 */
namespace SoltaDor
{
	public class ChallBoxData
	{
		public ChallBoxData() {
		}

		public int k1 = 0;

		public int k2 = 0;

		public int index = 0;

		public string icon;

		public int STstar;

		public int EDstar;

		public int State = 0;

		public bool HasEd = false;
	}
}
