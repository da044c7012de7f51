/*
 * Holds one terrain tile type: its name, its combat and movement modifiers, an overlay colour, the
 * images bound to it and its transitions. The editor can validate it, compare two instances,
 * describe it as text and write it to a binary stream. Export writes the scalar fields and then
 * only those transitions that have at least one image, prefixed by their count.
 */
using System;
using System.Collections;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for TileTypeSaver.
	/// </summary>
	[Serializable]
	public class TileTypeSaver
	{
		public string		name;				// Name of the tile for editing purposes
		public short		trespassCost;		// Movement penalty;
		public short		attackModifier;		// Modifier that applies to hit rate
		public short		effectModifier;		// Modifier that applies to damage;
		public int			color;				// ARGB code of color that gets painted over the tile in the map
		public ArrayList	boundImages;		// A list with GAPIimages of transparent BMPs
		/// <summary>
		/// Entries are cast to TransitionSaver when exported.
		/// </summary>
		public ArrayList	transitions;

		/// <summary>
		/// Keeps the given image list reference and starts with no transitions.
		/// </summary>
		public TileTypeSaver(string name, short trespassCost, short attackModifier, short effectModifier, int colorARGB, ArrayList boundImages)
		{
			this.name			= name;
			this.trespassCost	= trespassCost;
			this.attackModifier	= attackModifier;
			this.effectModifier = effectModifier;
			this.color			= colorARGB;
			this.boundImages	= boundImages;
			this.transitions	= new ArrayList();
		}

		/// <summary>
		/// Name stays null here, and both lists start empty.
		/// </summary>
		public TileTypeSaver()
		{
			this.boundImages	= new ArrayList();
			this.transitions	= new ArrayList();
		}

		/// <summary>
		/// Returns an empty string when nothing is wrong. Each problem adds one line; an empty name
		/// with no images yields two lines.
		/// </summary>
		public string checkForCorrectness()
		{
			string error = "";
			if(this.name == "")
				error+= "No name applied!\n";
			if(this.boundImages.Count <=0)
				error+= "No images bound!\n";

			return error;
		}

		public override string ToString()
		{
			return this.name;
		}

		/// <summary>
		/// Compares only the counts of the two lists, not their contents.
		/// </summary>
		public bool equals(TileTypeSaver toCompare)
		{
			return (this.name.Equals(toCompare.name) && this.trespassCost == toCompare.trespassCost &&
				this.attackModifier == toCompare.attackModifier && this.effectModifier == toCompare.effectModifier &&
				this.color == toCompare.color && this.boundImages.Count == toCompare.boundImages.Count && this.transitions.Count == toCompare.transitions.Count);
		}	

		public string getDescription()
		{
			string desc =   "name\t\t:  "				+ this.name				+ "\n"+
							"TrespassCost\t:  "			+ this.trespassCost		+ "\n"+
							"AttackModifier\t:  "		+ this.attackModifier	+ "\n"+
							"EffectModifier\t:  "		+ this.effectModifier;

			return desc;
		}

		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(this.name);
			writeTo.Write(this.trespassCost);
			// The effect modifier is written before the attack modifier, unlike the field order,
			// so any reader must follow this sequence.
			writeTo.Write(this.effectModifier);
			writeTo.Write(this.attackModifier);
			writeTo.Write(this.color);
			// Counting first lets the count precede the entries. For example, three transitions
			// with one lacking images writes 2, then two entries.
			byte size=0;
			for(int i=0; i<this.transitions.Count; i++)
			{
				if(((TransitionSaver)this.transitions[i]).transitionImages.Count>0)
					size++;
			}
			writeTo.Write(size);
			for(int i=0; i<this.transitions.Count; i++)
			{
				if(((TransitionSaver)this.transitions[i]).transitionImages.Count>0)
					((TransitionSaver)this.transitions[i]).export(writeTo);
			}
		}
	}
}
