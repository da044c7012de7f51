/*
 * Holds the summary data of one saved game for listing, and also serves as an IComparer that
 * orders such entries by save time.
 */
using System;

namespace JaltaTro
{
	/// <summary>
	/// Summary description for SaveTeaser.
	/// </summary>
	public class SaveTeaser : System.Collections.IComparer
	{
		public string fileName;
		public long dateTicks;
		public int playTime;
		public string campaignName;
		public string campaignFileName;
		public string heroName;
		public ushort heroLevel;
		public byte mapNumber;

		public SaveTeaser()
		{
			
		}

		public string[] getSummary()
		{
			string[] tmpret = new string[7];
			tmpret[0] = this.getDateString();
			// playTime is in milliseconds, and each part is padded to two digits. Example: 3725000
			// gives 1 h, 2 min and 5 s, shown as 01:02:05; hours above 99 keep all their digits.
			string a = "" + (playTime / (1000 * 60 * 60));
			if (a.Length < 2)
				a = "0" + a;
			string b = "" + ((playTime / (1000 * 60)) % 60);
			if (b.Length < 2)
				b = "0" + b;
			string c = "" + ((playTime / 1000) % 60);
			if (c.Length < 2)
				c = "0" + c;
			tmpret[1] = a + ":" + b + ":" + c;
			tmpret[2] = this.campaignName;
			tmpret[3] = this.campaignFileName;
			tmpret[4] = this.heroName;
			tmpret[5] = "" + this.heroLevel;
			tmpret[6] = "" + this.mapNumber;
			return tmpret;
		}

		public override string ToString()
		{
			return this.fileName;
		}

		public string getDateString()
		{
			// dateTicks is a DateTime tick count, turned into the short date and time forms of the
			// current culture.
			DateTime a = new DateTime(this.dateTicks);
			return a.ToShortDateString() + ", " + a.ToShortTimeString();
		}

		#region IComparer Member

		public int Compare(Object a, Object b)
		{
			// Sorts older saves first. Both arguments are cast to SaveTeaser, so objects of any
			// other type throw.
			if (((SaveTeaser)a).dateTicks < ((SaveTeaser)b).dateTicks)
				return -1;
			else if (((SaveTeaser)a).dateTicks > ((SaveTeaser)b).dateTicks)
				return 1;
			return 0;
		}
		#endregion
	}
}
