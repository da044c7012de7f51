/*
 * Holds a campaign's editable settings and writes them as one binary record. export fixes the
 * field order a reader must follow: the version number, the texts, briefing and debriefing,
 * count-prefixed hero, action and character lists, the start values, an optional skin name, the
 * level-gain values, four action type names and, last, the maps. checkForCorrectness is a separate
 * check that returns a list of problems instead of throwing, and export does not call it.
 */
using System;
using System.Collections;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for CampaignSaver.
	/// </summary>
	[Serializable]
	public class CampaignSaver
	{
		public string name="";
		public string description="";
		public ushort generalLevelGain = 10;
		public ushort apLevelGain = 10;
		public ushort spLevelGain = 10;
		public ushort seeRangeLevelGain = 10;
		public byte heroGeneralLevels = 1;
		public byte heroSpecialLevels = 1;
		public ushort itemEnhancementGain = 15;
		public int startTalentPoints = 0;
		public int startPromotions = 0;
		public int startEnhancements = 0;
		public int startExtraAbilitySlots = 0;
		public GAPIrichTextSaver briefing;
		public GAPIrichTextSaver debriefing;
		public ArrayList possibleHeroes;
		public ArrayList startActions;
		/// <summary>
		/// startCharakters, startCharakterLevels and startCharakterPromotions are parallel lists:
		/// entry i of the last two belongs to character i. export reads them by that index, so both
		/// must hold at least as many entries as startCharakters.
		/// </summary>
		public ArrayList startCharakters;
		public ArrayList startCharakterLevels;
		public ArrayList startCharakterPromotions;
		public ArrayList maps;
		public byte singlePlayerTeam;
		public string skinName = "";
		/// <summary>
		/// The constructor creates four entries and fills them with empty strings so none is null;
		/// export writes exactly four strings from here.
		/// </summary>
		public string[] actionTypeNames;
		public CampaignSaver()
		{
			this.name = "";
			this.description = "";
			this.briefing = new GAPIrichTextSaver();
			this.debriefing = new GAPIrichTextSaver();
			this.possibleHeroes = new ArrayList();
			this.startActions = new ArrayList();
			this.startCharakters = new ArrayList();
			this.startCharakterLevels = new ArrayList();
			this.startCharakterPromotions = new ArrayList();
			this.maps = new ArrayList();
			this.singlePlayerTeam = 128;
			this.skinName = "";
			this.actionTypeNames = new string[4];
			for (int i=0; i<4; i++)
			{
				this.actionTypeNames[i] = "";
			}
		}
		public override string ToString()
		{
			return this.name;
		}
		/// <summary>
		/// Returns an empty string when nothing is missing, otherwise one "- ..." line per problem;
		/// a campaign with no maps and no heroes yields two lines. name and description count as
		/// missing when null or empty, and maps and possibleHeroes must be non-null for the count
		/// checks.
		/// </summary>
		public string checkForCorrectness()
		{
			string retVal = "";
			if (this.name == null || this.name.Equals(""))
			{
				retVal += "- no name set\n";
			}
			if (this.description == null || this.description.Equals(""))
			{
				retVal += "- no description set\n";
			}
			if (this.briefing == null)
			{
				retVal += "- no briefing set\n";
			}
			if (this.debriefing == null)
			{
				retVal += "- no debriefing set\n";
			}
			if (this.maps.Count <= 0)
			{
				retVal += "- no maps assigned\n";
			}
			if (this.possibleHeroes.Count <= 0)
			{
				retVal += "- no heroes assigned\n";
			}
			return retVal;
		}
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(Constants.VERSION_NUMBER);
			writeTo.Write(this.name);
			writeTo.Write(this.description);
			this.briefing.export(writeTo);
			this.debriefing.export(writeTo);
			// Every list count is written as a single byte, so a list with more than 255 entries
			// has its count written modulo 256.
			writeTo.Write((byte)this.possibleHeroes.Count);
			for (int i=0; i<this.possibleHeroes.Count; i++)
			{
				// The extra ability slots are added to the object Clone returns, not to the list
				// entry. startExtraAbilitySlots is written nowhere else and reaches the output
				// only through each hero's maxAbilityCount: a hero with 3 slots and 2 extra slots
				// is exported with 5.
				HeroSaver nextHero = ((HeroSaver)this.possibleHeroes[i]).Clone();
				nextHero.maxAbilityCount += (short)(this.startExtraAbilitySlots);
				nextHero.export(writeTo);
			} 
			writeTo.Write((byte)this.startActions.Count);
			for (int i=0; i<this.startActions.Count; i++)
			{
				((ActionSaver)this.startActions[i]).export(writeTo);
			}
			writeTo.Write((byte)this.startCharakters.Count);
			for (int i=0; i<this.startCharakters.Count; i++)
			{
				((CharakterSaver)this.startCharakters[i]).export(writeTo);
				// Levels and promotions must be stored as boxed int, because unboxing needs the
				// exact type before the narrowing to sbyte or byte.
				writeTo.Write((sbyte)((int)this.startCharakterLevels[i]));
				writeTo.Write((byte)((int)this.startCharakterPromotions[i]));
			}
			writeTo.Write(this.singlePlayerTeam);
			writeTo.Write((byte)startTalentPoints);
			writeTo.Write((byte)startPromotions);
			writeTo.Write((byte)startEnhancements);
			// A bool tells the reader whether a skin name string follows; a null or empty skinName
			// writes only false.
			if (this.skinName != null && !this.skinName.Equals(""))
			{
				writeTo.Write(true);
				writeTo.Write(this.skinName);
			}
			else
			{
				writeTo.Write(false);
			}
			writeTo.Write(this.generalLevelGain);
			writeTo.Write(this.apLevelGain);
			writeTo.Write(this.spLevelGain);
			writeTo.Write(this.seeRangeLevelGain);
			writeTo.Write(this.heroGeneralLevels);
			writeTo.Write(this.heroSpecialLevels);
			writeTo.Write(this.itemEnhancementGain);
			for (int i=0; i<4; i++)
			{
				writeTo.Write(this.actionTypeNames[i]);
			}
			writeTo.Write((byte)this.maps.Count);
			for (int i=0; i<this.maps.Count; i++)
			{
				((MapSaver)this.maps[i]).export(writeTo);
			} 
		}
	}
}
