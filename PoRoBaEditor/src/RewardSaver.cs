/*
 * Describes a reward: counts of talent points, promotions, item enhancements and ability slots,
 * plus lists of new characters, actions, abilities and items. clone gives a copy whose lists can
 * be changed independently. getDescription builds a readable summary. export writes the binary
 * form: the four counts as signed bytes, then each list as a byte count followed by its entries.
 */
using System;
using System.Collections;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for RewardSaver.
	/// </summary>
	[Serializable]
	public class RewardSaver
	{
		public sbyte newTalentPoints = 0;
		public sbyte newPromotions = 0;
		public sbyte newItemEnhancements = 0;
		public sbyte newAbilitySlots = 0;
		/// <summary>
		/// newCharakters, charStartLevels and charMaxPromotions are parallel lists: index i of the
		/// last two gives the start level and the promotion limit for character i, and both
		/// getDescription and export read them by that index.
		/// </summary>
		public ArrayList newCharakters;
		public ArrayList charStartLevels;
		public ArrayList charMaxPromotions;
		public ArrayList newActions;
		public ArrayList newAbilities;
		public ArrayList newItems;
		public RewardSaver()
		{
			this.newTalentPoints = 0;
			this.newPromotions = 0;
			this.newItemEnhancements = 0;
			this.newAbilitySlots = 0;
			this.newCharakters = new ArrayList();
			this.charStartLevels = new ArrayList();
			this.charMaxPromotions = new ArrayList();
			this.newActions = new ArrayList();
			this.newAbilities = new ArrayList();
			this.newItems = new ArrayList();
		}
		/// <summary>
		/// ArrayList.Clone is shallow, so the copied lists are new lists holding the same element
		/// objects. Adding or removing entries in the clone leaves this reward unchanged, but
		/// changes made to an element object show in both.
		/// </summary>
		public RewardSaver clone()
		{
			RewardSaver retVal = new RewardSaver();
			retVal.newTalentPoints = this.newTalentPoints;
			retVal.newPromotions = this.newPromotions;
			retVal.newItemEnhancements = this.newItemEnhancements;
			retVal.newAbilitySlots = this.newAbilitySlots;
			retVal.newCharakters = (ArrayList)this.newCharakters.Clone();
			retVal.charStartLevels = (ArrayList)this.charStartLevels.Clone();
			retVal.charMaxPromotions = (ArrayList)this.charMaxPromotions.Clone();
			retVal.newActions = (ArrayList)this.newActions.Clone();
			retVal.newAbilities = (ArrayList)this.newAbilities.Clone();
			retVal.newItems = (ArrayList)this.newItems.Clone();
			return retVal;
		}
		public string getDescription()
		{
			string retVal = "talentPoints: " + this.newTalentPoints + "\n" +
				"promotions: " + this.newPromotions + "\n" +
				"enhancements: " + this.newItemEnhancements + "\n" +
				"new ability-slots: " + this.newAbilitySlots + "\n\n" +
				"== New Charakters ==\n";
			for (int i=0; i<this.newCharakters.Count; i++)
			{
				// Entries of charStartLevels must be boxed sbyte and entries of charMaxPromotions
				// boxed byte, because unboxing requires the exact type; a level stored as a boxed
				// int makes this cast throw InvalidCastException.
				retVal += "- " + ((CharakterSaver)this.newCharakters[i]).name +
					"\n   at " + (sbyte)this.charStartLevels[i] + " with " +
					(byte)this.charMaxPromotions[i] + " rest-enhancements\n";
			}
			retVal += "\n== New Actions ==\n";
			for (int i=0; i<this.newActions.Count; i++)
			{
				retVal += "- " + ((ActionSaver)this.newActions[i]).name + "\n";
			}
			retVal += "\n== new Abilities ==\n";
			for (int i=0; i<this.newAbilities.Count; i++)
			{
				retVal += "- " + ((HeroAbilitySaver)this.newAbilities[i]).name + "\n";
			}
			retVal += "\n== new Items ==\n";
			for (int i=0; i<this.newItems.Count; i++)
			{
				retVal += "- " + ((HeroItemSaver)this.newItems[i]).name + "\n";
			}
			return retVal;
		}
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(this.newTalentPoints);
			writeTo.Write(this.newPromotions);
			writeTo.Write(this.newItemEnhancements);
			writeTo.Write(this.newAbilitySlots);
			// Each count is cast to byte, so a list must stay within 255 entries for the written
			// count to match the entries that follow.
			writeTo.Write((byte)this.newCharakters.Count);
			for (int i=0; i<this.newCharakters.Count; i++)
			{
				((CharakterSaver)this.newCharakters[i]).export(writeTo);
				writeTo.Write((sbyte)this.charStartLevels[i]);
				writeTo.Write((byte)this.charMaxPromotions[i]);
			}
			writeTo.Write((byte)this.newActions.Count);
			for (int i=0; i<this.newActions.Count; i++)
			{
				((ActionSaver)this.newActions[i]).export(writeTo);
			}
			writeTo.Write((byte)this.newAbilities.Count);
			for (int i=0; i<this.newAbilities.Count; i++)
			{
				((HeroAbilitySaver)this.newAbilities[i]).export(writeTo);
			}
			writeTo.Write((byte)this.newItems.Count);
			for (int i=0; i<this.newItems.Count; i++)
			{
				((HeroItemSaver)this.newItems[i]).export(writeTo);
			} 
		}
	}
}
