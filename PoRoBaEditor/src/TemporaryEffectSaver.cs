/*
 * Holds one temporary effect: its name, description, duration, per-round hp and sp changes, a
 * team-change flag, and changes to unit stats and regeneration. It can check its text fields,
 * export itself in binary and build a readable summary.
 */
using System;

namespace PoRoBaEditor {
	/// <summary>
	/// Object for temporary Effect-data
	/// </summary>
	[Serializable()]
	public class TemporaryEffectSaver {
		public TemporaryEffectSaver() {
		}
		public string name;
		public string description;
		public ushort duration;

		public short			hpRoundChange;
		public short			spRoundChange;
		public bool				changesTeam;

		public short armorChange;
		public short epChange;
		public short maxHpChange;
		public short maxSpChange;
		public short maxApChange;
		public short speedChange;
		public short seeRangeChange;

		public float hpRegChange;
		public float spRegChange;

		/// <summary>
		/// Returns an empty string when both text fields are filled, otherwise one line per missing
		/// field; name and description must not be null, because Equals is called on them.
		/// </summary>
		public String checkForCorrectness() {
			String message = "";
			if(this.name.Equals("")) message += "no name set\n";
			if(this.description.Equals("")) message += "no description set\n";
			return message;
		}
		/// <summary>
		/// Writes the fields in a fixed order using BinaryWriter's encodings; the strings carry
		/// length prefixes, so a reader must follow the same sequence.
		/// </summary>
		public void export(System.IO.BinaryWriter writeTo) {
			writeTo.Write(name);
			writeTo.Write(description);
			writeTo.Write(duration);
			writeTo.Write(hpRoundChange);
			writeTo.Write(spRoundChange);
			writeTo.Write(changesTeam);
			writeTo.Write(armorChange);
			writeTo.Write(epChange);
			writeTo.Write(maxHpChange);
			writeTo.Write(maxSpChange);
			writeTo.Write(maxApChange);
			writeTo.Write(speedChange);
			writeTo.Write(seeRangeChange);
			writeTo.Write((float)hpRegChange);
			writeTo.Write((float)spRegChange);
		}
		public string getDescription() {
			// Builds a tab-aligned multi-line summary; changesTeam appears as True or False under
			// the label "assimilates".
			return "Name:\t\t\t" + this.name +
				"\nDescription:\n    " + this.description +
				"\n\nduration:\t\t\t" + this.duration +
				"\nroundly hp-change:\t" + this.hpRoundChange +
				"\n\nroundly sp-change:\t" + this.spRoundChange +
				"\n\nassimilates:\t" + this.changesTeam +
				"\narmorChange:\t\t" + this.armorChange +
				"\nepChange:\t\t" + this.epChange +
				"\nmaxHpChange:\t\t" + this.maxHpChange +
				"\nmaxSpChange:\t\t" + this.maxSpChange +
				"\nmaxApChange:\t\t" + this.maxApChange +
				"\nchange of delay between rounds:\t" + this.speedChange +
				"\nchange of seeRange:\t" + this.seeRangeChange +
				"\nchange of hpRegeneration:\t" + this.hpRegChange +
				"\nchange of spRegeneration:\t" + this.spRegChange;
		}
		/// <summary>
		/// Returns only the name, so lists that show this object display just that.
		/// </summary>
		public override string ToString() {
			return this.name;
		}
	}
}
