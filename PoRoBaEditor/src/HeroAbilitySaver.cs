using System;
using System.IO ;

namespace PoRoBaEditor
{
	/// <summary>
	/// This class is able to store hero information.
	/// </summary>
	[Serializable]
	public class HeroAbilitySaver
	{
		/// <summary>
		/// name of this ability.
		/// </summary>
		public string name ;
		
		/// <summary>
		/// description of this ability.
		/// </summary>
		public string description ;
		
		/// <summary>
		/// effect on the initially acting charakter.
		/// </summary>
		public GAPIimageSaver initiatorEffect ;
		
		/// <summary>
		/// recovery-time of this ability.
		/// </summary>
		public ushort recoveryTime ;
		
		/// <summary>
		/// if name != null and purpose is summoning, it summons a charakter
		/// with recoveryTime being the duration time of the summon.
		/// </summary>
		public ushort summoningDuration ;
		
		/// <summary>
		/// ability to see far, plus / minus actions
		/// </summary>
		public byte range ;
		
		/// <summary>
		/// ability to let see farer ;
		/// </summary>
		public bool farSee ;
		
		/// <summary>
		/// is this ability helpful for the seeing-charakter ?
		/// </summary>
		public bool seeThru ;
		
		/// <summary>
		/// is this ability made for summoning charakters ? Otherwise choice of unleashing is true.
		/// </summary>
		public bool summoning ;
		
		/// <summary>
		/// the charakter to summon if name != null
		/// </summary>
		public CharakterSaver charakter ;
		
		/// <summary>
		/// how many charakters to summon.
		/// </summary>
		public byte numberOfSummons ;
		
		/// <summary>
		/// if !summoning, then an action has been set to unleash ;
		/// and range gives the range of the action.
		/// </summary>
		public bool unleashing ;
		
		/// <summary>
		/// action to unleash
		/// </summary>
		public ActionSaver action ;

		/// <summary>
		/// returns the name as academical information.
		/// </summary>
		public override string ToString ()
		{
			return name ;
		}
		
		/// <summary>
		/// export this ability.
		/// </summary>
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(name);
			writeTo.Write(description);
			writeTo.Write(DataHandler.addGapiImage(initiatorEffect));
			writeTo.Write(recoveryTime);
			
			// Only one branch is written, checked in this order: farSee wins over summoning, which
			// wins over unleashing.
			if(farSee) {
				// Leading byte tells the reader which layout follows: 0 far-see, 1 summon, 2
				// unleash.
				writeTo.Write((byte) 0);
				writeTo.Write(range);
				// For far-see, summoningDuration is written as the effect duration.
				writeTo.Write(summoningDuration);
				writeTo.Write(seeThru);
			} else if(summoning) {
				writeTo.Write((byte)1);
				writeTo.Write(summoningDuration);
				writeTo.Write(numberOfSummons);
				// charakter must be set when summoning; checkForCorrectness reports it but export
				// does not check.
				charakter.export(writeTo);
			} else if(unleashing) {
				writeTo.Write((byte)2);
				writeTo.Write(range) ;
				// The original hit zone is held so it can be put back after export.
				CoordinateSaver[] hitZone = action.hitZone ;
				
				// export action without hit-zone, because written first
				action.hitZone = new CoordinateSaver[] { new CoordinateSaver(0,0)};
				action.export(writeTo);
				
				// set hit-zone again, because it could be necessary later.
				action.hitZone = hitZone ;
			}
		}
		
		/// <summary>
		/// checks if all necessary information is given and returns a non-empty
		/// string with descript flaw if not given correctly.
		/// </summary>
		/// <returns>
		/// empty string if ok, not empty otherwise
		/// </returns>
		public string checkForCorrectness()
		{
			string erg = "" ;
			// Returns all flaws at once, one line each starting with "- "; empty means complete.
			if(name == null || name.Equals(""))
				erg += "- name not set\n";
			if(description == null || description.Equals(""))
				erg += "- description not set\n";
			if(summoning && charakter == null)
				erg += "- no charakter to summon set\n";
			if(unleashing && action == null)
				erg += "- no action to unleash set\n";
			if(initiatorEffect == null)
				erg += "- no initiator-effect assigned\n";
			return erg ;
		}
		
		/// <summary>
		/// returns a non-programming version of this ability.
		/// </summary>
		public string getDescription()
		{
			if(farSee) {
				return "FarSee-Ability \"" + name + "\"\n" +
					   "==description==\n" + description + 
					   "\n\nrecoveryTurns:\t" + recoveryTime +
					   "\nrange:\t" + range +
					   "\nduration: " + summoningDuration +
					   "\n" ;
			} else if(summoning) {
				return "Summoning-Ability \"" + name + 
						"\"\n==description==\n" + description + 
						"\n\nrecoveryTurns:\t" + recoveryTime +
						"\nduration: " + summoningDuration +
						"\ncreates " + numberOfSummons + " of this charakter:\n" 
					   + charakter.getDescription() +
						"\n" ;
			} else if(unleashing) {
				return "ActionUnleash-Ability \"" + name +
						"\"\n==description==\n" + description + 
						"\n\nrecoveryTurns:\t" + recoveryTime +
						"\nrange:\t" + range +
						"\nunleahes :\n" +
						action.getDescription() +
						"\n";
			} else {
				// With no kind flag set, the ability has no description.
				return "" ;
			}
		}
	}
}
