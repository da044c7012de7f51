/*
 * Holds a hero's editable data (name, description, base character, detail picture, abilities,
 * items and four talent values) and turns it into readable text, a list of missing fields, or
 * binary output. export and getDescription dereference basicCharakter, and export also writes name
 * and description, so the fields that checkForCorrectness reports need to be set before export.
 * Clone builds new lists, but the copy shares their entries and the base character with the
 * original.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace PoRoBaEditor {
	[Serializable()]
	public class HeroSaver {
		public CharakterSaver basicCharakter;
		public String name;
		public String description;
		public short maxAbilityCount = 0;
		public ArrayList abilities = new ArrayList();
		public ArrayList items = new ArrayList();
		public GAPIimageSaver detailPic;
		/// <summary>
		/// Each talent starts at 3 and is written to the export as one signed byte.
		/// </summary>
		public SByte talentsRobustness = 3;
		public SByte talentsDexterity = 3;
		public SByte talentsConcentration = 3;
		public SByte talentsPower = 3;

		public HeroSaver() {
			basicCharakter = null;
			abilities = new ArrayList();
			items = new ArrayList();
		}

		public HeroSaver Clone() {
			HeroSaver returnSaver;

			returnSaver = new HeroSaver();
			// The base character reference is shared with the copy, not duplicated.
			returnSaver.basicCharakter = this.basicCharakter;
			returnSaver.name = name;
			returnSaver.description = description;
			returnSaver.maxAbilityCount = maxAbilityCount;
			returnSaver.talentsRobustness = talentsRobustness;
			returnSaver.talentsDexterity = talentsDexterity;
			returnSaver.talentsConcentration = talentsConcentration;
			returnSaver.talentsPower = talentsPower;
			// The ability and item objects added here are the same instances this hero holds.
			for (int i=0; i<abilities.Count; i++) {
				returnSaver.abilities.Add(abilities[i]);
			}
			for (int i=0; i<items.Count; i++) {
				returnSaver.items.Add(items[i]);
			}
			// detailPic must be non-null here, since clone is called on it.
			returnSaver.detailPic = detailPic.clone();
			return returnSaver;
		}

		public override string ToString() {
			return name;
		}

		public String getDescription() {
			String returner = "";

			returner = returner + "Hero \"" + name + "\":\n";
			returner = returner + description + "\n\n";
			returner = returner + "maximum of concurrent abilities: " + maxAbilityCount + "\n";

			returner += "==== Abilities ====\n";
			for (int i = 0; i < abilities.Count; i++) {
				// Every abilities entry must be a HeroAbilitySaver and every items entry a
				// HeroItemSaver, or these casts throw InvalidCastException.
				returner = returner + ((HeroAbilitySaver)abilities[i]).getDescription() + "\n";
			}

			returner += "\n==== Items ====\n";
			for (int i = 0; i < items.Count; i++) {
				returner = returner + ((HeroItemSaver)items[i]).getDescription() + "\n";
			}

			returner += "\n==== Talents ====\n";
			returner = returner + "robustness-talents: " + talentsRobustness + "\n";
			returner = returner + "dexterity-talents: " + talentsDexterity + "\n";
			returner = returner + "concentration-talents: " + talentsConcentration + "\n";
			returner = returner + "power-talents: " + talentsPower + "\n";

			returner += "\n ==== Base Charakter ====\n";
			returner += basicCharakter.getDescription();
			return returner;
		}

		public String checkForCorrectness() {
			// Returns an empty string when nothing is missing; each problem adds one line starting
			// with "- ".
			String problems = "";

			if (name == null || name.Equals("")) {
				problems += "- no name set\n";
			}
			if (description == null || description.Equals("")) {
				problems  += "- no description set\n";
			}
			if (basicCharakter == null)	{
				problems += "- no base-charakter set!\n";
			}
			if (detailPic == null) {
				problems += "- no detail-pic set!\n";
			}
			return problems;
		}


		public void export(BinaryWriter writeTo) {
			// The order is fixed: two length-prefixed strings, one byte for maxAbilityCount, four
			// talent bytes, four zero bytes, the base character, the image entry, then counted
			// ability and item blocks.
			writeTo.Write(name);
			writeTo.Write(description);
			// The cast keeps only the low 8 bits, so a maxAbilityCount of 300 is written as 44.
			writeTo.Write((Byte) maxAbilityCount);
			writeTo.Write(talentsRobustness);
			writeTo.Write(talentsDexterity);
			writeTo.Write(talentsConcentration);
			writeTo.Write(talentsPower);
			writeTo.Write((SByte) 0); //basic-attack
			writeTo.Write((SByte) 0); //basic-attack-anim
			writeTo.Write((SByte) 0); //basic-attack
			writeTo.Write((SByte) 0); //basic-attack-anim

			basicCharakter.export(writeTo);
			writeTo.Write(DataHandler.addGapiImage(detailPic));
			// Counts are single bytes too; with 256 abilities the count written is 0, while all
			// 256 blocks still follow.
			writeTo.Write((Byte) abilities.Count);
			for (int i = 0; i < abilities.Count; i++) {
				((HeroAbilitySaver)abilities[i]).export(writeTo);
			}
			writeTo.Write((Byte) items.Count);
			for (int i = 0; i < items.Count; i++) {
				((HeroItemSaver)items[i]).export(writeTo);
			}
		}


	}
}
