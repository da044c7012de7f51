using System;
using System.IO;
using System.Collections;

namespace PoRoBaEditor
{
	/// <summary>
	/// is able to write item-configuration-information in a file.
	/// </summary>
	[Serializable]
	public class HeroItemSaver
	{
		/// <summary>
		/// contains list of HeroItemVirtues
		/// </summary>
		public ArrayList virtues ;

		/// <summary>
		/// name of this item
		/// </summary>
		public string name ;

		/// <summary>
		/// description of this item
		/// </summary>
		public string description ;

		/// <summary>
		/// type of this item.
		/// </summary>
		public HeroItemType type ;

		/// <summary>
		/// image of this item
		/// </summary>
		public GAPIimageSaver image ;
		
		/// <summary>
		/// create a new HeroItemSaver
		/// </summary>
		public HeroItemSaver()
		{
			virtues = new ArrayList();
		}
		
		/// <summary>
		/// returns the names.
		/// </summary>
		public override string ToString()
		{
			return name ;
		}
		
		/// <summary>
		/// returns a non-programming version of this item
		/// </summary>
		public string getDescription()
		{
			string ergebnis = "";
			
			ergebnis += type + "  \"" + name + "\"\n";
			ergebnis += description + "\n\n" ;

			HeroItemVirtue current ;
			for(int i = 0 ; i < virtues.Count ; i++) {
				current = (HeroItemVirtue) virtues[i];
				ergebnis += current.itemEffect + ":\t" + current.amount + "\n\t" +
							current.enhancables + " times enhancable\n";
			}
			
			return ergebnis ;
		}

		/// <summary>
		/// export this saver in file.
		/// </summary>
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(name);
			writeTo.Write(description);
			// type and each itemEffect are written as one byte, so their values must fit in 0 to
			// 255.
			writeTo.Write((byte) type);
			writeTo.Write(DataHandler.addGapiImage(image));
			// Virtue count is one byte; the reader expects exactly this many virtue records to
			// follow.
			writeTo.Write((byte)virtues.Count);
			for(int i = 0 ; i < virtues.Count ; i++)
				((HeroItemVirtue) virtues[i]).export (writeTo);
		}
		
		
		/// <summary>
		/// one virtue of heroItem.
		/// </summary>
		[Serializable]
		public class HeroItemVirtue
		{
			/// <summary>
			/// some kind of virtue.
			/// </summary>
			public ItemEffect itemEffect ;
			
			/// <summary>
			/// amount of this virtue (added or subtracted)
			/// </summary>
			public short amount ;
			
			/// <summary>
			/// how many times can this virtue added/subtracted (primarily usable)
			/// </summary>
			public byte enhancables ;
			
			/// <summary>
			/// create a new HeroItemVirtue
			/// </summary>
			public HeroItemVirtue()
			{}
			
			
			/// <summary>
			/// export this virtue to a file.
			/// </summary>
			public void export(BinaryWriter writeTo)
			{
				// Record layout is effect byte, amount as a 16-bit signed value, then enhancables
				// byte.
				writeTo.Write((byte) itemEffect);
				writeTo.Write(amount);
				writeTo.Write(enhancables);
			}
			
			/// <summary>
			/// returns a non-programming description of this item.
			/// </summary>
			public override string ToString()
			{
				return "" + itemEffect + ":\t" + amount + ",\t" + enhancables + " times enhancable";
			}
		}
	}
}
