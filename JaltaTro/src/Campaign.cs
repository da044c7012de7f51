/*
 * Holds one campaign's fixed setup (name, briefings, selectable heroes, team, map count, skin)
 * together with the player's growing pools of companions, actions, abilities and items. The pools
 * are untyped ArrayLists. The array properties copy a pool out into a fresh typed array on read
 * and replace its contents on write, while the add methods append to it. The constructor seeds the
 * companion and action pools from the start lists, and assigning SelectedHero swaps the previous
 * hero's actions, items and abilities for the new hero's. The remaining talent points, promotions
 * and enhancements start at 10 and are clamped at 0 on assignment.
 */
using System;
using System.Collections;

namespace JaltaTro
{
	/// <summary>
	/// Summary description for Campaign.
	/// </summary>
	public class Campaign
	{
		string name;
		protected string fileName="";
		string description;
		/// <summary>
		/// These counters are exposed as int through the Rest* properties but stored as ushort, so
		/// they hold 0 to 65535.
		/// </summary>
		ushort restTalentPoints=10;
		ushort restPromotions=10;
		ushort restEnhancements=10;

		GAPIrichText inBriefing;
		GAPIrichText deBriefing;
		Hero[] possibleHeroes;
		Action[] startActions;
		Charakter[] startCharakters;
		byte singlePlayerTeam;
		string skinName;
		byte mapsCount;


		Game runningGame;
		int playTime;
		byte activeMapNumber;
		Map activeMap;
		Hero hero;

		/// <summary>
		/// Every getter casts each element to its typed array, so a pool may only hold objects of
		/// the matching type, or the cast throws InvalidCastException.
		/// </summary>
		ArrayList playerChars;
		ArrayList playerActions;
		ArrayList playerAbilities;
		ArrayList playerItems;
		
		public string Name
		{
			get{return(this.name);}
			set{this.name=value;}
		}

		public string FileName
		{
			get{return(this.fileName);}
			set{this.fileName=value;}
		}

		public string SkinName
		{
			get{return(this.skinName);}
		}
		
		public byte PlayerTeam
		{
			get{return(this.singlePlayerTeam);}
		}
		
		public Hero[] PossibleHeroes
		{
			get{return(this.possibleHeroes);}
		}
		
		public Action[] PossibleActions
		{
			get
			{
				// A new array is built on each read, so changing the returned array does not
				// change the pool.
				Action[] retVal=new Action[this.playerActions.Count];
				for(int i=0; i<retVal.Length; i++)
				{
					retVal[i]=(Action)this.playerActions[i];
				}
				return(retVal);
			}
			set
			{
				this.playerActions.Clear();
				this.playerActions.AddRange(value);
			}
		}

		public HeroAbility[] PossibleAbilities
		{
			get
			{
				HeroAbility[] retVal=new HeroAbility[this.playerAbilities.Count];
				for(int i=0; i<this.playerAbilities.Count; i++)
				{
					retVal[i]=(HeroAbility)this.playerAbilities[i];
				}
				return(retVal);
			}
			set
			{
				this.playerAbilities.Clear();
				this.playerAbilities.AddRange(value);
			}
		}

		public HeroItem[] PossibleItems
		{
			get
			{
				HeroItem[] retVal=new HeroItem[this.playerItems.Count];
				for(int i=0; i<retVal.Length; i++)
				{
					retVal[i]=(HeroItem)this.playerItems[i];
				}
				return(retVal);
			}
			set
			{
				this.playerItems.Clear();
				this.playerItems.AddRange(value);
			}
		}
		
		public Hero SelectedHero
		{
			set
			{
				if(value!=null)
					Constants.HERO_NAME=value.Name;

				// Takes out what the previous hero contributed. ArrayList.Remove drops only the
				// first equal entry, so an action or item that was also added separately stays in
				// the pool once.
				if(this.hero!=null)
				{
					this.playerActions.Remove(this.hero.getAction(0));
					this.playerActions.Remove(this.hero.getAction(1));
					for(int i=0; i<this.hero.Items.Length; i++)
						this.playerItems.Remove(hero.Items[i]);
					for(int i=0; i<this.hero.Abilities.Length; i++)
						this.playerAbilities.Remove(hero.Abilities[i]);
				}
				// The new hero's two actions (indices 0 and 1), items and abilities are appended
				// to the pools, so assigning the same hero twice still leaves one copy of each
				// after the remove-then-add.
				this.hero=value;
				this.playerActions.Add(hero.getAction(0));
				this.playerActions.Add(hero.getAction(1));
				for(int i=0; i<this.hero.Items.Length; i++)
					this.playerItems.Add(hero.Items[i]);
				for(int i=0; i<this.hero.Abilities.Length; i++)
					this.playerAbilities.Add(hero.Abilities[i]);
			}
			get
			{
				return(hero);
			}
		}
		
		public byte ActiveMapNumber
		{
			get{return(activeMapNumber);}
			set
			{
				this.activeMapNumber=value;
			}
		}

		public Map ActiveMap
		{
			set{this.activeMap=value;}
			get{return(activeMap);}
		}
		
		public Charakter[] AllCompanions
		{
			get
			{
				Charakter[] retVal=new Charakter[this.playerChars.Count];
				for(int i=0; i<retVal.Length; i++)
				{
					retVal[i]=(Charakter)this.playerChars[i];
				}
				return(retVal);
			}
			set
			{
				this.playerChars.Clear();
				this.playerChars.AddRange(value);
			}
		}
		
		public int RestTalentPoints
		{
			set
			{
				// Negative input clamps to 0. Above 65535, the ushort cast keeps only the low 16
				// bits in an unchecked context; for example, 65536 stores 0. The other two Rest
				// setters behave the same way.
				if(value<0)
					this.restTalentPoints=0;
				else
					this.restTalentPoints=(ushort)value;
			}
			get{return(this.restTalentPoints);}
		}

		public int RestPromotions
		{
			set
			{
				if(value<0)
					this.restPromotions=0;
				else
					this.restPromotions=(ushort)value;
			}
			get{return(this.restPromotions);}
		}                   


		public int RestEnhancements
		{
			set
			{
				if(value<0)
					this.restEnhancements=0;
				else
					this.restEnhancements=(ushort)value;
			}
			get{return(this.restEnhancements);}
		}

		public int PlayTime
		{
			set{playTime=value;}
			get{return(playTime);}
		}

		public Game RunningGame
		{
			set{this.runningGame=value;}
			get{return(runningGame);}
		}

		public byte MapCount
		{
			get{return(this.mapsCount);}
		}

		public Campaign(
			string name, string description, GAPIrichText inBriefing,
			GAPIrichText deBriefing,
			Hero[] possibleHeroes, Action[] startActions,
			Charakter[] startCharaks,
			byte singlePlayerTeam, byte mapsCount, string skinName
			)
		{
			this.name=name;
			this.description=description;
			this.inBriefing=inBriefing;
			this.deBriefing=deBriefing;
			this.possibleHeroes=possibleHeroes;
			this.startActions=startActions;
			this.startCharakters=startCharaks;
			this.singlePlayerTeam=singlePlayerTeam;
			this.mapsCount=mapsCount;
			this.skinName=skinName;

			// Play starts at map index 0. Abilities and items start empty and are filled by
			// SelectedHero or the add methods.
			this.activeMapNumber=0;

			playerChars=new ArrayList();
			playerActions=new ArrayList();
			playerAbilities=new ArrayList();
			playerItems=new ArrayList();
			// AddRange throws ArgumentNullException on a null collection, so startCharaks and
			// startActions must be non-null; getSummary also reads their Length.
			playerChars.AddRange(startCharakters);
			playerActions.AddRange(startActions);
		}

		/// <summary>
		/// Concatenation calls ToString on the briefing objects, and a null briefing shows as
		/// nothing.
		/// </summary>
		public string getSummary()
		{
			return("name: "+this.name+
				"\ninBriefing: "+this.inBriefing+
				"\ndeBriefing: "+this.deBriefing+
				"\nsinglePlayerTeam: "+this.singlePlayerTeam+
				"\nmapsCount: "+this.mapsCount+
				"\nstartCharaktersCount: "+this.startCharakters.Length+
				"\nstartActionsCount: "+this.startActions.Length);
		}

		public string getDescription()
		{
			return(description);
		}

		public GAPIrichText getBriefing()
		{
			return(this.inBriefing);
		}

		public GAPIrichText getDeBriefing()
		{
			return(this.deBriefing);
		}

		/// <summary>
		/// Appends without checking for duplicates; the other add methods do the same.
		/// </summary>
		public void addActions(Action[] actionsToAdd)
		{
			this.playerActions.AddRange(actionsToAdd);
		}

		public void addCompanions(Charakter[] charsToAdd)
		{
			this.playerChars.AddRange(charsToAdd);
		}

		public void addAbilities(HeroAbility[] absToAdd)
		{
			this.playerAbilities.AddRange(absToAdd);
		}

		public void addItems(HeroItem[] itemsToAdd)
		{
			this.playerItems.AddRange(itemsToAdd);
		}
	}
}
