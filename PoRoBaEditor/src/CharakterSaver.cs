using System;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// some base-values for charakters and enemies
	/// </summary>
	[Serializable]
	public class CharakterSaver
	{
		/// <summary>
		/// name of this charakter
		/// </summary>
		public String name;

		/// <summary>
		/// how far away can he recognize a target (in cells)?
		/// vieweingRange will be set to maximum of this and <code>Program.settings.screenCellsX</code>   
		/// </summary>
		public byte seeRange;

		/// <summary>
		/// delay between own turns
		/// </summary>
		public ushort speed;

		/// <summary>
		/// basic maximum health points of this charakter
		/// </summary>
		public ushort maxHP;

		/// <summary>
		/// basic maximum action points of this charakter
		/// </summary>
		public ushort maxAP;

		/// <summary>
		/// basic maximum spell points of this charakter
		/// </summary>
		public ushort maxSP;

		/// <summary>
		/// basic evasion points (for attacking or avoiding spells)
		/// </summary>
		public ushort evasionPoints;

		/// <summary>
		/// armor - subtract from every incoming damage
		/// </summary>
		public ushort basicArmor;

		/// <summary>
		/// damage-resistencies.
		/// 0 = blunt
		/// 1 = sharp
		/// 2 = elemental
		/// 3 = magic
		/// </summary>
		public Resistency[] resistencies;

		/// <summary>
		/// how much hp are restored every round
		/// </summary>
		public float hpRegRate;

		/// <summary>
		/// how much sp are restored every round
		/// </summary>
		public float spRegRate;

		/// <summary>
		/// if fales, then this cannot raycast objects and cannot hit others, that stand behind an object
		/// </summary>
		public bool seeThrough;

		/// <summary>
		/// animation, when this dude is standing
		/// index:
		/// 0 - north
		/// 1 - east
		/// 2 - south
		/// 3 - west
		/// </summary>
		public GAPIimageSaver[] standPix;

		/// <summary>
		/// animation, when this dude is walking
		/// index:
		/// 0 - north
		/// 1 - east
		/// 2 - south
		/// 3 - west
		/// </summary>
		public GAPIimageSaver[] movePix;

		/// <summary>
		/// animation, when this dude got hurt
		/// index:
		/// 0 - north
		/// 1 - east
		/// 2 - south
		/// 3 - west
		/// </summary>
		public GAPIimageSaver[] gotHurtPix;

		/// <summary>
		/// detail picture for the charakter window
		/// </summary>
		public GAPIimageSaver detailPic;

		public ActionSaver action1;
		public ActionSaver action2;
         



		/// <summary>
		/// true, if this one warns others, when it dies
		/// </summary>
		public bool warns;

		/// <summary>
		/// true, if this can be warned by others
		/// </summary>
		public bool warnable;

		/// <summary>
		/// challenge-rate in percent, when this dude runs away
		/// 0 - = 0%
		/// 255 = 100%
		/// </summary>
		public byte fleeBorder;

		/// <summary>
		/// max. range for running and actions in cells
		/// 0 = no running
		/// </summary>
		public byte maxActionRange;

		/// <summary>
		/// connects agressiveness agains self over agressiveness 
		/// against all other enemies.
		/// higher = will hunt self first !
		/// </summary>
		public ushort egoism;

		/// <summary>
		/// How fierce is this dude? (afraid of being hurt?)
		/// Will attack weakened targets?
		/// </summary>
		public ushort fierceness;

		/// <summary>
		/// comradeShip - will he warn his comrades? react to their emergengies?
		/// </summary>
		public ushort comradeShip;

		/// <summary>
		/// Will he attack objectives?
		/// </summary>
		public ushort objectiveFactor;


		/// <summary>
		/// standart Constructor
		/// </summary>
		public CharakterSaver()
		{
			this.action1 = new ActionSaver();
			this.action2 = new ActionSaver();
			// There are four slots per animation, indexed 0 north to 3 west. They start null,
			// which checkForCorrectness reports. resistencies is not allocated here and must be
			// assigned before getDescription or export.
			this.standPix = new GAPIimageSaver[4];
			this.movePix = new GAPIimageSaver[ 4 ];
			this.gotHurtPix = new GAPIimageSaver[ 4 ];
		}

		/// <returns>an empty String, if everything is okay, an error message else</returns>
		public String checkForCorrectness()
		{
			String toRet = "";
			// name must be set, since Equals is called on it, and the constructor leaves it null.
			if( this.name.Equals( "" ) )
			{
				toRet += "no name set\n";
			}

			if( this.action1 == null )
			{
				toRet += "action1 not set\n";
			}
			
			if( this.action2 == null )
			{
				toRet += "action2 not set\n";
			}
			
			for( int i = 0; i < 4; i++ )
			{
				if( this.standPix[i] == null )
				{
					toRet += "standImage not set\n";
					// Stops at the first missing direction, so each picture group adds at most one
					// message.
					break;
				}
			}

			for( int i = 0; i < 4; i++ )
			{
				if( this.movePix[i] == null )
				{
					toRet += "moveImage not set\n";
					break;
				}
			}
			for( int i = 0; i < 4; i++ )
			{
				if( this.gotHurtPix[i] == null )
				{
					toRet += "gotHurtImage not set\n";
					break;
				}
			}


			if( this.detailPic == null )
			{
				toRet += "detail-image not set\n";
			}

			return toRet;
		}

		/// <summary>
		/// returnes name
		/// </summary>
		public override String ToString()
		{
			return this.name;
		}

		/// <summary>
		/// returns a more detailed description for the taskbar's list
		/// </summary>
		public String getDescription()
		{
			// Indexes resistencies 0 to 3, so the array must hold at least four entries.
			String toRet = "Charakter \""+ this.name +"\"" + 
				"\nSeeRange:\t\t"+ this.seeRange +
				"\nsees through lanscape:\t" + this.seeThrough +
				"\nDelay between turns:\t" + this.speed +
				"  ticks"+
				"\nmaxHP:\t\t\t"+ this.maxHP +
				"\nmaxAP:\t\t\t"+ this.maxAP +
				"\nmaxSP:\t\t\t"+ this.maxSP +
				"\nEvasion-Points:\t\t"+ this.evasionPoints +
				"\nBasic Armor:\t\t"+ this.basicArmor +
				"\nresistencies:\n  - blunt:\t\t\t"+ this.resistencies[ 0 ] +
				"\n  - sharp:\t\t\t"+ this.resistencies[ 1 ] +
				"\n  - elemental:\t\t"+ this.resistencies[ 2 ] +
				"\n  - magic:\t\t\t"+ this.resistencies[ 3 ] +
				"\n";
			if( this.action1 != null )
			{
				toRet += "\n=== Action 1 ===\n"+ this.action1.getDescription() +"\n";
			}
			if( this.action2 != null )
			{
				toRet += "\n=== Action 2 ===\n"+ this.action2.getDescription();
			}
				
			return toRet;
		}

		/// <summary>
		/// Field order here is the binary layout, and it differs from declaration order: speed
		/// comes after maxHP, warnable before warns, comradeShip before fierceness. Whatever reads
		/// this data must use the same order. resistencies must hold four entries and action1 and
		/// action2 must be set, or this throws.
		/// </summary>
		public void export( BinaryWriter writeTo )
		{
			// Write(string) stores a length prefix ahead of the characters.
			writeTo.Write( this.name );
			writeTo.Write( this.seeRange );
			writeTo.Write( this.seeThrough );
			writeTo.Write( this.maxHP );
			writeTo.Write( this.speed );
			writeTo.Write( this.maxAP );
			writeTo.Write( this.maxSP );
			writeTo.Write( this.evasionPoints );
			writeTo.Write( this.basicArmor );
			for( int i = 0; i < 4; i++ )
			{
				// Each resistency is narrowed to one byte.
				writeTo.Write( (byte) this.resistencies[ i ] );
			}
			// Both rates are written as four-byte floats.
			writeTo.Write( (float) this.hpRegRate );
			writeTo.Write( (float) this.spRegRate );
			this.action1.export( writeTo );
			this.action2.export( writeTo );
			writeTo.Write( this.warnable );
			writeTo.Write( this.warns );
			writeTo.Write( this.fleeBorder );
			writeTo.Write( this.maxActionRange );
			writeTo.Write( this.egoism );
			writeTo.Write( this.comradeShip );
			writeTo.Write( this.fierceness );
			writeTo.Write( this.objectiveFactor );
			// Pictures are not embedded. Each slot writes the value DataHandler.addGapiImage gives
			// for it, in direction order from 0 north to 3 west.
			for( int i = 0; i < 4; i++ )
			{
				writeTo.Write( DataHandler.addGapiImage( this.standPix[ i ] ) );
			}
			for( int i = 0; i < 4; i++ )
			{
				writeTo.Write( DataHandler.addGapiImage( this.movePix[ i ] ) );
			}
			for( int i = 0; i < 4; i++ )
			{
				writeTo.Write( DataHandler.addGapiImage( this.gotHurtPix[ i ] ) );
			}
			writeTo.Write( DataHandler.addGapiImage( this.detailPic ) );
		}
	}
}
