/*
 * Models a game unit on a grid map: its base stats, the effective stats derived from them plus
 * temporary effects, its vision, movement range, damage and healing, and a textual stat sheet.
 * computeCurrentValues turns the base fields and the temporaryEffects list into the current fields
 * that most getters and the turn logic read, so it has to run after any base or effect change.
 * Movement takes two calls: getLegalTargets(Map) fills the parallel lists legalTargets, restAps
 * and previousTile, and moveTo, getPathTo, canMoveTo and getRestAPat read those lists afterwards.
 * Vision is kept in seenCoords and mirrored into the map's per-team seen marks, which place sets
 * up before any move or seen-enemy query.
 */
using System;
using System.Collections;
namespace JaltaTro
{

	public class Charakter
	{

		/// <summary> representative for the state the charakter is getting to
		/// </summary>
		protected enum State:byte
		{
			/// <summary>
			/// getPic picks standPix for standing, movePix for moving and gotHurtPix for any other
			/// value; moveTo sets moving, startRound and positive healing reset to standing, and
			/// positive damage sets gotHurt.
			/// </summary>
			standing = 0, moving = 1, gotHurt = 2
		}

		//dynamic variables
		protected string name;
		/// <summary>
		/// cSeeRange, cTeam and the other c-prefixed fields are effective values:
		/// computeCurrentValues rebuilds them from the base fields plus every temporary effect, and
		/// the public stat properties return them.
		/// </summary>
		protected short cSeeRange;
		protected byte cTeam;
		/// <summary>
		/// Has exactly two slots; setCharakterToLevel and the action flags in getLegalTargets read
		/// both index 0 and index 1.
		/// </summary>
		protected Action[] actions;
		protected Coordinate position;
		protected Direction lookingTo;
		/// <summary>completely incapacitated if smaller than zero </summary>
		protected int restLiveTime;
		protected State state;

		//more static variables
		protected short restPromotions;
		/// <summary>
		/// Base values: leveling and the Original* setters change these, and the changes reach the
		/// effective fields only when computeCurrentValues next runs.
		/// </summary>
		protected byte seeRange;
		protected byte team;
		protected bool seeThrough;
		protected GAPIimage[] standPix;
		protected GAPIimage[] movePix;
		protected GAPIimage[] gotHurtPix;
		protected GAPIimage detailPic;
		protected int cBasicArmor;
		protected Resistency[] resistencies;
		protected int cEvasionPoints;
		protected int basicArmor;
		protected int evasionPoints;
		/// <summary>
		/// Each instance gets its own ganglyon, because the full constructor stores a clone, so
		/// orders and warnings given to one unit don't reach another.
		/// </summary>
		protected Ganglyon ganglyon;
		protected int cMaxHP;
		protected int cMaxSP;
		protected int cMaxAP;
		protected int cTurnDelay;
		/// <summary>
		/// Effects currently applied; computeCurrentValues folds each one into the effective values
		/// in list order.
		/// </summary>
		protected ArrayList temporaryEffects;
		protected float cHpRegRate;
		protected float cSpRegRate;

		//other inteligent variables
		protected ArrayList seenCoords;

		//variables
		protected int actionPoints;
		protected int hp;
		protected int maxHP;
		protected int specialPoints;
		protected int maxSP;
		protected int maxAP;
		/// <summary> bigger delay - slower </summary>
		protected int turnDelay;
		/// <summary>
		/// legalTargets, restAps and previousTile are parallel lists filled by
		/// getLegalTargets(Map): index i gives a reachable field, the action points left on
		/// arriving there, and the field it is entered from. The start field sits at index 0 with
		/// predecessor (-1,-1), which ends the walk in getPathTo.
		/// </summary>
		protected ArrayList legalTargets;
		protected float hpRegRate;
		protected float spRegRate;
		protected ArrayList restAps;
		protected ArrayList previousTile;
		
		/// <summary>
		/// Pending level offset stored by setRelativeLevel; adjustToRelativeLevel and promote apply
		/// it through setCharakterToLevel and then reset it to zero.
		/// </summary>
		protected short relativeLevel;
		protected ushort timesLeveled;

		#region public methods
		/// <summary>
		/// Leaves both actions null, team 0 and the effective fields at zero, since
		/// computeCurrentValues is not called here. restLiveTime starts at 0, which isLiving still
		/// counts as living until one worldTick makes it -1.
		/// </summary>
		public Charakter()
		{
			//set default values
			seeRange = 0;
			actions = new Action[2];
			evasionPoints = 0;
			basicArmor = 0;
			resistencies = new Resistency[] { Resistency.normal, Resistency.normal, Resistency.normal, Resistency.normal };
			name = "dummy";
			maxHP = 1;
			hp = 1;
			turnDelay = 55555;
			maxAP = 0;
			maxSP = 0;
			restLiveTime = 0;
			specialPoints = 0;
			hpRegRate = 0.0f;
			spRegRate = 0.0f;
			actions[0] = null;
			actions[1] = null;
			lookingTo = Direction.up;
			standPix = new GAPIimage[4];
			movePix = new GAPIimage[4];
			gotHurtPix = new GAPIimage[4];
			detailPic = null;
			
			temporaryEffects = new ArrayList();
			ganglyon = new Ganglyon();

			legalTargets = new ArrayList();
			restAps = new ArrayList();
			previousTile = new ArrayList();
		}

		/// <summary>
		/// HP and SP start full, actionPoints stays 0 until startRound fills it, and restLiveTime
		/// starts at int.MaxValue. The ganglyon argument is cloned, while the image and resistency
		/// arrays are stored as given. computeCurrentValues runs last so the effective fields match
		/// these base values.
		/// </summary>
		public Charakter(string name, byte seeRange, bool seesThru, int maxHP, int speed, int maxActionPoints, int maxSpecialPoints, int evasionPoints, int basicArmor, Resistency[] resistencies, float hpRegRate, float spRegRate, Action action1, Action action2, GAPIimage[] standPix, GAPIimage[] movePix, GAPIimage[] gotHurtPix, GAPIimage detailPic, Ganglyon ganglyon)
		{
			this.seeRange = seeRange;
			this.seeThrough = seesThru;
			this.actions = new Action[2];
			this.evasionPoints = evasionPoints;
			this.basicArmor = basicArmor;
			this.resistencies = resistencies;
			this.name = name;
			this.maxHP = maxHP;
			this.hp = maxHP;
			this.turnDelay = speed;
			this.maxAP = maxActionPoints;
			this.maxSP = maxSpecialPoints;
			this.specialPoints = this.maxSP;
			this.hpRegRate = hpRegRate;
			this.spRegRate = spRegRate;
			this.actions[0] = action1;
			this.actions[1] = action2;
			this.lookingTo = Direction.up;
			this.standPix = standPix;
			this.movePix = movePix;
			this.gotHurtPix = gotHurtPix;
			this.detailPic = detailPic;
			this.restLiveTime = int.MaxValue; //alive
			this.ganglyon = ganglyon.clone();
			
			this.temporaryEffects = new ArrayList();
			this.legalTargets = new ArrayList();
			this.restAps = new ArrayList();
			this.previousTile = new ArrayList();
			computeCurrentValues();
		}

		/// <summary> copy constructor
		/// </summary>
		public virtual Charakter clone()
		{
			// Builds a fresh unit from the base values: the resistency array and ganglyon are
			// copied, actions and images are shared references. Current HP and SP, effects,
			// position, team, relative level and promotions are not carried over, so the copy
			// starts at full HP and SP with team 0.
			return new Charakter(
				name,
				seeRange,
				seeThrough,
				maxHP,
				turnDelay,
				maxAP,
				maxSP,
				evasionPoints,
				basicArmor,
				(Resistency[]) resistencies.Clone(),
				hpRegRate,
				spRegRate,
				actions[0],
				actions[1],
				standPix,
				movePix,
				gotHurtPix,
				detailPic,
				ganglyon.clone()
				);
		}

		/// <summary>
		/// Applies the pending relativeLevel once; a second call right after scales by a factor of
		/// one, leaving the base stats unchanged, but still refills HP and SP.
		/// </summary>
		public void adjustToRelativeLevel()
		{
			setCharakterToLevel(relativeLevel);
			relativeLevel = 0;
		}

		/// <summary>
		/// Refuses when no promotions are left. Otherwise it levels by one step plus any pending
		/// relativeLevel, so relativeLevel 2 makes it level by 3, then clears the pending level and
		/// uses up one promotion.
		/// </summary>
		public bool promote()
		{
			if (restPromotions <= 0)
				return false;
			if (Constants.PROMOTE_ADD_ASTERISK)
				name += "*";
			setCharakterToLevel((short)(relativeLevel + 1));
			relativeLevel = 0;
			restPromotions--;

			return true;
		}

		/// <summary>
		/// Scales each base stat by its gain constant raised to adjustTo and truncates to an
		/// integer; with a gain of 1.1 and adjustTo 2, maxHP 100 becomes (int)121.0 = 121. Negative
		/// levels shrink the values. Both actions are replaced by leveled versions, then the
		/// effective values are rebuilt and HP and SP refilled to the new effective maximum.
		/// </summary>
		protected virtual void setCharakterToLevel(short adjustTo)
		{
			float levelFactor = adjustTo;
			maxHP = (int)(maxHP * Math.Pow(Constants.GENERAL_LEVEL_GAIN, levelFactor));
			evasionPoints = (int)(evasionPoints * Math.Pow(Constants.GENERAL_LEVEL_GAIN, levelFactor));
			basicArmor = (int)(basicArmor * Math.Pow(Constants.GENERAL_LEVEL_GAIN, levelFactor));
			maxAP = (int)(maxAP * Math.Pow(Constants.AP_LEVEL_GAIN, levelFactor));
			maxSP = (int)(maxSP * Math.Pow(Constants.SP_LEVEL_GAIN, levelFactor));
			seeRange = (byte)(seeRange * Math.Pow(Constants.SEE_RANGE_LEVEL_GAIN, levelFactor));
			// Both action slots must hold an action at this point, since each is called here.
			actions[0] = actions[0].getLeveledAction((short)levelFactor);
			actions[1] = actions[1].getLeveledAction((short)levelFactor);

		
			computeCurrentValues();

			//reset to new MAXIMUM
			hp = cMaxHP;
			specialPoints = cMaxSP;
		}

		/// <summary>
		/// Creates seenCoords, which moves and seen-enemy queries read. Without seeThrough only
		/// fields in line of sight count, otherwise every field within cSeeRange. It marks the new
		/// fields seen for cTeam but does not unmark an earlier seenCoords, and it does not put the
		/// unit into the map's charakter grid.
		/// </summary>
		public void place(Map map, Coordinate coord)
		{
			this.position = coord;
			if (!seeThrough)
				seenCoords = Constants.reachTree.getSeenFields(map, position, (byte)cSeeRange);
			else
				seenCoords = Constants.reachTree.getSurroundingFields(map, position, (byte)cSeeRange, false);
			map.setSeen(seenCoords, cTeam);
		}

		/// <summary>
		/// Copies every base value into its effective field, adds each temporary effect's changes,
		/// then clamps sight, armor, evasion and the three maxima to at least 0 and turn delay to
		/// at least 1, and lowers current HP, SP and AP to their new maximum. Example: maxHP 50
		/// with effects of -20 and -40 gives cMaxHP 0, and hp 30 drops to 0.
		/// </summary>
		protected void computeCurrentValues()
		{
			cSeeRange = seeRange;
			cTeam = team;
			cBasicArmor = basicArmor;
			cEvasionPoints = evasionPoints;
			cMaxHP = maxHP;
			cMaxSP = maxSP;
			cMaxAP = maxAP;
			cTurnDelay = turnDelay;
			cHpRegRate = hpRegRate;
			cSpRegRate = spRegRate;

			//now scan through the effects:
			TemporaryEffect currEx;
			// Changes are summed, so effect order only matters for team changes, where the last
			// team-changing effect in the list wins.
			for (int i = 0; i < temporaryEffects.Count; i++)
			{
				currEx = ((TemporaryEffect)temporaryEffects[i]);
				cSeeRange += currEx.SeeRangeChange;
				if (currEx.ChangeTeam)
					cTeam = currEx.AssimilationTeam;
				cBasicArmor += currEx.ArmorChange;
				cEvasionPoints += currEx.EvasionPointsChange;
				cMaxHP += currEx.MaxHpChange;
				cMaxSP += currEx.MaxSpChange;
				cMaxAP += currEx.MaxApChange;
				cTurnDelay += currEx.SpeedChange;
				cHpRegRate += currEx.HpRegChange;
				cSpRegRate += currEx.SpRegChange;
			}

			//borderline checks:
			if (cSeeRange < 0)
				cSeeRange = 0;
			if (cBasicArmor < 0)
				cBasicArmor = 0;
			if (cEvasionPoints < 0)
				cEvasionPoints = 0;
			if (cMaxHP < 0)
				cMaxHP = 0;
			// Only ever lowers hp; raising cMaxHP never heals.
			if (hp > cMaxHP)
				hp = cMaxHP;
			if (cMaxSP < 0)
				cMaxSP = 0;
			if (specialPoints > cMaxSP)
				specialPoints = cMaxSP;
			if (cMaxAP < 0)
				cMaxAP = 0;
			if (actionPoints > cMaxAP)
				actionPoints = cMaxAP;
			// A delay of at least 1 keeps the modulo in readyAt from dividing by zero.
			if (cTurnDelay < 1)
				cTurnDelay = 1;
		}

		//returns the coordinate where he interrupted his journey because he saw an enemy
		// returns negative coordinate if the target wasn't a legal one
		public Coordinate moveTo(Game game, Map map, Coordinate target)
		{
			//check if clicked on a valid target
			bool found = false;
			// Only fields from the last getLegalTargets(Map) call are accepted; anything else
			// returns (-1,-1) before any state changes.
			for (int i = 0; i < legalTargets.Count; i++)
				if (((Coordinate) legalTargets[i]).equals(target))
				{
					found = true;
					break;
				}
			if (!found)
				return new Coordinate(- 1, - 1);

			state = State.moving;

			//first determine the way to go

			ArrayList path = getPathTo(target);

			//now the interesting applications come into action
			Coordinate[] toGo = new Coordinate[path.Count - 1];
			// getPathTo lists the target first and the start last, so this reverses it and drops
			// the start: path [T, B, A, S] gives toGo [A, B, T].
			for (int i = 0; i < toGo.Length; i++)
				toGo[i] = (Coordinate) path[path.Count - 2 - i];

			Coordinate interruptingCoord;
			bool interrupted;

			// (-1,-1) is returned when the walk ends without an event field or a newly seen enemy.
			interruptingCoord = new Coordinate(- 1, - 1);
			interrupted = false;

			// Enemies already visible before moving, so that only newly spotted ones interrupt the
			// walk.
			Coordinate[] previousEnemies = getAllSeenEnemies(map);

			for (int i = 0; i < toGo.Length; i++)
			{
				Coordinate next = toGo[i];
				bool found2 = false;
				// Each step sets actionPoints to the rest AP stored for that field, so an
				// interrupted move leaves the unit with the AP of the field where it stopped.
				for (int ig = 0; ig < legalTargets.Count; ig++)
				{
					if (((Coordinate) legalTargets[ig]).equals(next))
					{
						actionPoints = (int) restAps[ig];
						found2 = true;
						break;
					}
				}
				if (!found2)
					System.Console.WriteLine("critical error:  charakter.moveTo: moved to an illegal field!");
				//now do the move thing
				Direction directionToGo = position.directionTo(next);
				if (directionToGo != Direction.none)
				{
					//the charakter looks into the direction he wants to go to
					game.turnCharakterTo(this, directionToGo);
				}
				//making him know what the graphics have to look like
				game.iMoveTo(this, next);
				// The old cell is cleared and its steppedOff fired before the unit is put on the
				// next cell; steppedOn then sees the unit in the map grid while position still
				// names the old field until the assignment below.
				map.setCharakter(position, null);
				if (map.getMapEvent(position) != null)
					map.getMapEvent(position).steppedOff(map, this);
				map.setCharakter(next, this);
				// A map event on the entered field stops the walk after this step, and its
				// coordinate is returned unless an enemy sighting on the same step overwrites it.
				if (map.getMapEvent(next) != null)
				{
					interruptingCoord = next;
					interrupted = true;
					map.getMapEvent(next).steppedOn(game, map);
				}
				position = next;
				// Sight is updated before the enemy scan so the scan uses the view from the new
				// field.
				recomputeSeenArea(map);
				//determine if he saw someone!
				Coordinate[] sawEnemies = getAllSeenEnemies(map);
				for (int j = 0; j < sawEnemies.Length; j++)
				{
					bool isOldEnemy = false;
					for (int k = 0; k < previousEnemies.Length; k++)
					{
						if (sawEnemies[j].equals(previousEnemies[k]))
						{
							isOldEnemy = true;
							break;
						}
					}
					// An enemy counts as discovered only if it wasn't visible at the start and the
					// map's seen count for its field for this team is at most 1; the first such
					// enemy becomes the returned coordinate.
					if ((!isOldEnemy) && (map.getSeenCount(sawEnemies[j], cTeam) <= 1))
					{
						//he discovered an enemy!
						interrupted = true;
						interruptingCoord = sawEnemies[j];
						break;
					}
				}
				// Called for every step taken, including the one that interrupts, before the loop
				// exits.
				game.iFinishedMyMove(this);
				if (interrupted)
					break;
			}

			state = State.standing;

			return interruptingCoord;
		}

		/// <summary> will return all enemies in the areas the charakter can see</summary>
		private Coordinate[] getAllSeenEnemies(Map map)
		{
			// Checks each seen field and keeps coordinates holding a charakter of a different
			// effective team; unlike getSeenEnemies it returns positions, which moveTo compares
			// with equals.
			ArrayList list = new ArrayList();
			Charakter charak;
			for (int i = 0; i < seenCoords.Count; i++)
			{
				charak = map.getCharakterAt((Coordinate) seenCoords[i]);
				if (charak != null && (charak.Team != cTeam))
					list.Add(seenCoords[i]);
			}
			Coordinate[] retVal = new Coordinate[list.Count];
			for (int i = 0; i < list.Count; i++)
				retVal[i] = (Coordinate) list[i];
			return retVal;
		}

		public virtual bool readyAt(uint worldTime)
		{
			// HP below 1 is never ready. Otherwise the unit is ready every cTurnDelay ticks: with
			// delay 5, at world times 0, 5, 10 and so on.
			if (hp < 1)
				return false;
			return ((worldTime % (ulong) cTurnDelay) == 0);
		}

		//returns whether the charak is ready
		public virtual bool worldTick(uint worldTime)
		{
			// restLiveTime drops before the check, so a unit with 0 left stops living on this tick
			// and reports not ready.
			restLiveTime--;
			if (!isLiving())
				return false;
			return readyAt(worldTime);
		}

		/// <summary>
		/// All or nothing: both costs are subtracted and both restored if either pool went
		/// negative. Example: AP 3, SP 10, costing 5 AP and 2 SP gives -2 AP, so it rolls back to 3
		/// and 10 and returns false.
		/// </summary>
		public bool reduceByAction(Action executed)
		{
			actionPoints -= executed.getApCost();
			specialPoints -= executed.getSpCost();
			//give back points if too small now:
			if ((actionPoints < 0) || (specialPoints < 0))
			{
				actionPoints += executed.getApCost();
				specialPoints += executed.getSpCost();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Marks the new view before clearing the old one for the same team, then replaces
		/// seenCoords; fields in both views are marked and unmarked once each.
		/// </summary>
		public void recomputeSeenArea(Map map)
		{
			ArrayList retval = null;
			if (!seeThrough)
				retval = Constants.reachTree.getSeenFields(map, position, (byte)cSeeRange);
			else
				retval = Constants.reachTree.getSurroundingFields(map, position, (byte)cSeeRange, false);
			map.setSeen(retval, cTeam);
			map.setUnseen(seenCoords, cTeam);
			seenCoords = retval;
		}

		/// <summary>
		/// Effects run first, then sight, then regeneration. Regeneration reads actionPoints before
		/// they are refilled, so AP left over from the previous turn scale the amount; the refill
		/// to cMaxAP comes last.
		/// </summary>
		public virtual StartRoundReporter startRound(Map map)
		{
			state = State.standing;
			StartRoundReporter rr = new StartRoundReporter();
			rr.roundStarter = this;
			for (int i = 0; i < temporaryEffects.Count; i++)
				 rr.temporaryEffexReporter.Add(((TemporaryEffect) temporaryEffects[i]).execute(map));
			recomputeSeenArea(map);
			regenerate(rr);
			actionPoints = cMaxAP;
			return rr;
		}

		public void giveOrders(Ganglyon.OrderType typ, Coordinate pivotPosition, byte roamMaxRange, byte[] wayPoints)
		{
			// Forwards to this unit's own ganglyon copy.
			ganglyon.setOrders(typ, pivotPosition, roamMaxRange, wayPoints);
		}

		/// <summary>
		/// Clears this unit's sight marks and fires the steppedOff event of its field, but leaves
		/// it in the map's charakter grid; hp -100 and restLiveTime -1 make readyAt and isLiving
		/// fail from now on.
		/// </summary>
		public void die(Map map)
		{
			map.setUnseen(seenCoords, cTeam);
			restLiveTime = - 1;
			hp = - 100;
			if (map.getMapEvent(position) != null)
				map.getMapEvent(position).steppedOff(map, this);
		}

		/// <summary>this charakter becomes attacked and receives damage</summary>
		/// <returns> the value of damage ABSORBED 
		/// </returns>
		public int takeDamage(int damage)
		{
			// Any positive damage switches to the hurt picture. Returns what HP actually absorbed:
			// hp 4 and damage 10 leave hp -6, overkill -6, so it returns 4 and hp is set to 0.
			if (damage > 0)
				state = State.gotHurt;
			if (damage <= 0) 
				return 0;
			hp -= damage;
			if (hp < 0)
			{
				//adjust damage value
				int overkill = hp;
				hp = 0;
				return damage + overkill;
			}
			return damage;
		}

		/// <summary>this charakter becomes attacked and loses sp</summary>
		public int takeSpDamage(int damage)
		{
			// Same clamping as takeDamage, applied to special points.
			if (damage > 0)
				state = State.gotHurt;
			if (damage <= 0) 
				return 0;
			specialPoints -= damage;
			if (specialPoints < 0)
			{
				//adjust damage value
				int overkill = specialPoints;
				specialPoints = 0;
				return damage + overkill;
			}
			return damage;
		}

		/// <returns> real amount of healed health points </returns>
		public int takeHpHealing(int healAmount)
		{
			// Returns the part that fits under cMaxHP: hp 8, cMaxHP 10, heal 5 gives 13, so
			// realHeal is 5 - 3 = 2 and hp becomes 10.
			if (healAmount > 0)
				state = State.standing;
			hp += healAmount;
			if (hp > cMaxHP)
			{
				//adjust heal value
				int realHeal = healAmount - (hp - cMaxHP);
				hp = cMaxHP;
				return realHeal;
			}
			return healAmount;
		}

		public int takeSpHealing(int healAmount)
		{
			// Same capping as takeHpHealing, against cMaxSP.
			if (healAmount > 0)
				state = State.standing;
			specialPoints += healAmount;
			if (specialPoints > cMaxSP)
			{
				//adjust heal value
				int realHeal = healAmount - (specialPoints - cMaxSP);
				specialPoints = cMaxSP;
				return realHeal;
			}
			return healAmount;
		}

		public bool isLiving()
		{
			// restLiveTime 0 still counts as living; die sets -1.
			return (restLiveTime >= 0);
		}

		public ArrayList getLegalTargets(Map map, int actionNumber)
		{
			// Asks the reach tree for the range of that action and leaves the movement lists
			// untouched.
			return Constants.reachTree.getReachableFields(map, this.position, actions[actionNumber]);
		}

		public ArrayList[] getPotentialLegalTargets(Map map)
		{
			// Temporarily assumes a full AP pool to show the whole possible range, then restores
			// the real AP; the movement lists keep this full-AP result afterwards.
			int oldAp = actionPoints;
			actionPoints = cMaxAP;
			ArrayList[] retVal = getLegalTargets(map);
			actionPoints = oldAp;
			return retVal;
		}

		/// <returns> the legal targets for a move.
		/// <br/> 
		/// first index tells the path in whitch actionNumbers can be used:
		/// <br/> 0 - no action usable
		/// <br/> 1 - action one usable (normal melee attack)
		/// <br/> 2 - action 2 usable (space attack)
		/// <br/> 3 - both usable
		/// </returns>
		public ArrayList[] getLegalTargets(Map map)
		{
			// Index 0 of the result is the legalTargets field itself, not a copy, so the next call
			// of this method clears and refills what callers hold; index 1 holds one action flag
			// byte per target.
			ArrayList[] retVal = new ArrayList[2];
			legalTargets.Clear();
			restAps.Clear();
			previousTile.Clear();
			int x;
			int y;
			Coordinate currCoord;
			bool found;
			ArrayList nuCoords = new ArrayList();
			ArrayList nuPrevCoords = new ArrayList();
			ArrayList nCosts = new ArrayList();
			ArrayList newCoords = new ArrayList();
			ArrayList newCosts = new ArrayList();
			// The start field enters with the current AP and a (-1,-1) predecessor.
			newCoords.Add(position);
			newCosts.Add(actionPoints);
			legalTargets.Add(position);
			restAps.Add(actionPoints);
			previousTile.Add(new Coordinate(- 1, - 1));

			//I use dijkstra which will add duplicate entries in the path
			while (newCoords.Count > 0)
			{
				// Each round expands every field improved in the last round to its four grid
				// neighbours, paying the neighbour's trespass cost; the loop ends when a round
				// improves nothing.
				nuCoords.Clear();
				nuPrevCoords.Clear();
				nCosts.Clear();
				for (int i = 0; i < newCoords.Count; i++)
				{
					x = ((Coordinate) newCoords[i]).X;
					y = ((Coordinate) newCoords[i]).Y;

					// x-1 is labelled up and y+1 right, so X runs along rows in this search.
					if (map.isValidCoordinate(x - 1, y))
					{
						//up
						nuCoords.Add(new Coordinate(x - 1, y));
						nuPrevCoords.Add((Coordinate)newCoords[i]);
						nCosts.Add(((int) newCosts[i]) - map.getTrespassCost(new Coordinate(x - 1, y)));
					}
					if (map.isValidCoordinate(x + 1, y))
					{
						//down
						nuCoords.Add(new Coordinate(x + 1, y));
						nuPrevCoords.Add((Coordinate)newCoords[i]);
						nCosts.Add(((int) newCosts[i]) - map.getTrespassCost(new Coordinate(x + 1, y)));
					}
					if (map.isValidCoordinate(x, y + 1))
					{
						//right
						nuCoords.Add(new Coordinate(x, y + 1));
						nuPrevCoords.Add((Coordinate)newCoords[i]);
						nCosts.Add(((int) newCosts[i]) - map.getTrespassCost(new Coordinate(x, y + 1)));
					}
					if (map.isValidCoordinate(x, y - 1))
					{
						//left
						nuCoords.Add(new Coordinate(x, y - 1));
						nuPrevCoords.Add((Coordinate)newCoords[i]);
						nCosts.Add(((int) newCosts[i]) - map.getTrespassCost(new Coordinate(x, y - 1)));
					}
				}
				newCoords.Clear();
				newCosts.Clear();

				for (int i = 0; i < nuCoords.Count; i++)
				{
					currCoord = ((Coordinate) nuCoords[i]);
					x = currCoord.X;
					y = currCoord.Y;
					// Negative rest AP means the step costs more than is left. Example: 10 AP and
					// entering a field of cost 3 leaves 7; from there a field of cost 8 would
					// leave -1 and is dropped.
					if (((int) nCosts[i]) < 0)
						continue;
					//look if he sees this legal field and if something stands there
					if (!map.getSeen(x, y, cTeam))
						continue;
					// Unseen fields, living units of another team and fields with a graphic object
					// are neither listed nor expanded; allied or dead units are walked through
					// here and filtered out below.
					Charakter standsOn = map.getCharakterAt(currCoord);
					if ((standsOn != null) && standsOn.isLiving() && standsOn.Team != Team)
						continue;
					//no graphic object on the field -> legal target
					if (map.getGraphicObject(currCoord) != null)
						continue;
					//check if this target is not already in the list
					found = false;
					// A listed field is revisited only when reached with more AP left; its
					// predecessor then switches to the better route and it is expanded again, so
					// each field keeps its highest remaining AP.
					for (int j = 0; j < legalTargets.Count; j++)
					{
						Coordinate old_coord = (Coordinate) legalTargets[j];
						if (old_coord.equals(currCoord))
						{
							found = true;
							// but if the field is already in the list check if new rest AP are bigger, then change
							if (((int) nCosts[i]) > (int) restAps[j])
							{
								restAps[j] = (int) nCosts[i];
								previousTile[j] = (Coordinate) nuPrevCoords[i];
								newCoords.Add(currCoord);
								newCosts.Add(nCosts[i]);
							}
							break;
						}
					}
					if (!found)
					{
						newCoords.Add(currCoord);
						newCosts.Add((int) nCosts[i]);
						legalTargets.Add(currCoord);
						restAps.Add((int) nCosts[i]);
						previousTile.Add(nuPrevCoords[i]);
					}
				}
			}


			//delete entries occupied by living charakters on the way. Repeat if something was deleted because this can lead to untested fields
			bool changed = true;
			Charakter gefunden;
			// Each field whose predecessor was the removed one is pointed at that one's
			// predecessor. Example: S→A→B with A occupied gives B the predecessor S, so getPathTo
			// from B yields [B, S]. The scan restarts after each removal because indexes shift.
			while (changed)
			{
				changed = false;
				//the first one is start position so don't check for start==pathelement
				for (int i = 1; i < legalTargets.Count; i++)
				{
					Coordinate current = (Coordinate) legalTargets[i];
					gefunden = map.getCharakterAt(current);
					if (gefunden == null || !gefunden.isLiving()) 
						continue;
					changed = true;
					
					//gotta set Predecessor of charakters which had the charakter as predecessor to the predecessor of the charakter
					for (int j = 0; j < legalTargets.Count; j++)
						if (((Coordinate) previousTile[j]).equals(current))
						{
							previousTile[j] = previousTile[i];
						}

					//a living charakter stands here -> delete entry
					legalTargets.RemoveAt(i);
					restAps.RemoveAt(i);
					previousTile.RemoveAt(i);
					break;
				}
			}

			retVal[0] = legalTargets;
			ArrayList actionNumbers = new ArrayList(legalTargets.Count);
			for (int i = 0; i < legalTargets.Count; i++)
			{
				// Flag 1 means action 0 is affordable with current SP and the AP left at that
				// field, flag 2 means action 1; both give 3.
				byte foundActions = 0;
				if (this.specialPoints >= actions[0].getSpCost() && ((int) restAps[i]) >= actions[0].getApCost())
					foundActions++;
				if (this.specialPoints >= actions[1].getSpCost() && ((int) restAps[i]) >= actions[1].getApCost())
					foundActions += 2;
				actionNumbers.Add(foundActions);
			}
			retVal[1] = actionNumbers;
			return retVal;
		}

		/// <summary>in parallel arrays with legal targets</summary>
		public ArrayList getRestAPs()
		{
			// Returns the live list, which each getLegalTargets(Map) call clears and refills.
			return restAps;
		}

		//returns -1 if the square is not reachable!!!!
		public int getRestAPat(Coordinate coord)
		{
			// Reads the lists from the last getLegalTargets(Map) call; they don't follow later
			// moves until that method runs again.
			int retVal = - 1;
			for (int i = 0; i < legalTargets.Count; i++)
			{
				if (((Coordinate) legalTargets[i]).equals(coord))
				{
					retVal = (int) restAps[i];
					break;
				}
			}
			return retVal;
		}

		public bool canMoveTo(Coordinate target)
		{
			// Checks the same list that moveTo accepts targets from.
			bool ret = false;
			for (int i = 0; i < legalTargets.Count; i++)
			{
				if (((Coordinate) legalTargets[i]).equals(target))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}

		public bool isValidActionTarget(Map map, Coordinate target, byte actionNumber)
		{
			// This local list shadows the legalTargets field, so the movement lists are left as
			// they are.
			ArrayList legalTargets = Constants.reachTree.getReachableFields(map, position, actions[actionNumber]);
			bool ok = false;
			for (int i = 0; i < legalTargets.Count; i++)
			{
				if (((Coordinate) legalTargets[i]).equals(target))
				{
					ok = true;
					break;
				}
			}
			return ok;
		}

		/// <summary>
		/// Returns the way from the target back to the start, including both.
		/// </summary>
		public ArrayList getPathTo(Coordinate target)
		{
			// Follows previousTile links from the target until the (-1,-1) start marker, adding
			// each field, so the result runs from target to start.
			ArrayList path = new ArrayList();
			Coordinate currElement = target;
			int i;
			while (currElement.X >= 0)
			{
				//if there is something left
				for (i = 0; i < legalTargets.Count; i++)
				{
					if (((Coordinate) legalTargets[i]).equals(currElement))
					{
						path.Add(currElement);
						currElement = ((Coordinate) previousTile[i]);
						break;
					}
				}
			}
			return path;
		}

		protected void regenerate(StartRoundReporter reporter)
		{
			// Dead units and units with no AP pool regenerate nothing. The amount scales with the
			// share of AP unused: cMaxHP 40, rate 0.25 and 6 of 12 AP left give (int)(40 * 0.5 *
			// 0.25) = 5 HP. A negative rate becomes damage and is reported as a negative number.
			if (hp < 1 || cMaxAP <= 0)
				return;
			float factor = ((float) actionPoints) / ((float) cMaxAP);
			int amount = ((int) (cMaxHP * factor * cHpRegRate));
			if (amount > 0)
				reporter.regeneratedHP = takeHpHealing(amount);
			else if (amount < 0)
				reporter.regeneratedHP = - takeDamage(- amount);

			amount = ((int) (cMaxSP * factor * cSpRegRate));
			if (amount > 0)
				reporter.regeneratedSP = takeSpHealing(amount);
			else if (amount < 0)
				reporter.regeneratedSP = - takeSpDamage(- amount);
		}

		public void addTemporaryEffect(TemporaryEffect nuEffect, Map map)
		{
			// Null effects are ignored. A team-changing effect needs the sight marks moved: they
			// are cleared under the previous team, the effective values are rebuilt, and the same
			// fields are marked for the new team.
			if (nuEffect == null)
				return;
			temporaryEffects.Add(nuEffect);
			if (nuEffect.ChangeTeam)
			{
				//whole thing needs to be updated
				map.setUnseen(seenCoords, cTeam); //using the old team
				computeCurrentValues();
				map.setSeen(seenCoords, cTeam);
			}
			else
				computeCurrentValues();

		}

		public void removeTemporaryEffect(TemporaryEffect toDelete, Map map)
		{
			// Same order as addTemporaryEffect, so removing a team change hands the sight marks
			// back to the team that follows from the remaining effects.
			temporaryEffects.Remove(toDelete);
			if (toDelete.ChangeTeam)
			{
				//whole thing needs to be updated
				map.setUnseen(seenCoords, cTeam); //using the old team
				computeCurrentValues();
				map.setSeen(seenCoords, cTeam);
			}
			else
				computeCurrentValues();
		}

		public void removeAllTemporaryEffects(Map map)
		{
			if (temporaryEffects.Count < 1)
				return;
			// Removable effects are gathered first because removeTemporaryEffect edits the list
			// being scanned; non-removable ones stay.
			ArrayList nuEffex = new ArrayList(temporaryEffects.Count);
			for (int i = 0; i < temporaryEffects.Count; i++)
				if (((TemporaryEffect) temporaryEffects[i]).Removable)
					nuEffex.Add(temporaryEffects[i]);

			for (int i = 0; i < nuEffex.Count; i++)
				removeTemporaryEffect(((TemporaryEffect) nuEffex[i]), map);
		}

		public bool canPerformAction(int actionNumber)
		{
			// Unlike the flags from getLegalTargets, this checks the current AP, not the AP left
			// at some target field.
			return (this.actionPoints - actions[actionNumber].getApCost() >= 0) && this.specialPoints - actions[actionNumber].getSpCost() >= 0;
		}

		public void uWereAffectedBy(Charakter charak, uint worldTime)
		{
			// Only units of another effective team are recorded as the last attacker.
			if (this.cTeam != charak.Team)
				ganglyon.LastAttacker = charak;
		}

		public ArrayList getSeenEnemies(Map map)
		{
			// Unlike getAllSeenEnemies this returns the charakters themselves and compares against
			// the Team property.
			ArrayList retVal = new ArrayList(4);
			Charakter sees;
			for (int i = 0; i < seenCoords.Count; i++)
			{
				sees = map.getCharakterAt((Coordinate) seenCoords[i]);
				if (sees != null && sees.Team != Team)
					retVal.Add(sees);
			}
			return retVal;
		}

		public ArrayList getSeenAllies(Map map)
		{
			ArrayList retVal = new ArrayList(4);
			Charakter sees;
			for (int i = 0; i < seenCoords.Count; i++)
			{
				sees = map.getCharakterAt((Coordinate) seenCoords[i]);
				if (sees != null && sees.Team == Team)
					retVal.Add(sees);
			}
			return retVal;
		}

		public void warn(Coordinate nuWarning)
		{
			// X of -1 marks no current warning; otherwise the new warning only replaces one that
			// lies farther from this unit.
			if (ganglyon.WarningPosition.X == - 1 || (position.distanceTo(nuWarning) < position.distanceTo(ganglyon.WarningPosition)))
				ganglyon.WarningPosition = nuWarning;
		}
		#endregion

		#region properties
		public string Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public int RestLiveTime
		{
			get { return restLiveTime; }
			set { restLiveTime = value; }
		}

		public Direction LookingTo
		{
			get { return lookingTo; }
			set
			{
				// Ignoring none keeps lookingTo a valid index into the four-image arrays read by
				// getPic.
				if (value != Direction.none)
					lookingTo = value;
			}
		}

		public bool SeesThrough
		{
			get { return seeThrough; }
		}

		public short RestPromotions
		{
			get { return restPromotions; }
			// Negative values are stored as 0.
			set { restPromotions = Math.Max(value, (short) 0); }
		}

		public byte Team
		{
			// The effective team, which a team-changing effect can make differ from OriginalTeam.
			get { return cTeam; }
		}

		public int MaxHP
		{
			get { return cMaxHP; }
		}

		public int MaxSP
		{
			get { return cMaxSP; }
		}

		public int MaxAP
		{
			get { return cMaxAP; }
		}

		public int TurnDelay
		{
			get { return cTurnDelay; }
		}

		public float HpRegRate
		{
			get { return cHpRegRate; }
		}

		public float SpRegRate
		{
			get { return cSpRegRate; }
		}

		public int BasicArmor
		{
			get { return cBasicArmor; }
		}

		public byte SeeRange
		{
			get { return (byte)cSeeRange; }
		}

		public int EvasionPoints
		{
			get { return cEvasionPoints; }
		}

		public byte OriginalTeam
		{
			get { return team; }
		}

		public int OriginalMaxHP
		{
			get { return maxHP; }
			set
			{
				// Clamped to at least 1; MaxHP follows only after computeCurrentValues runs again,
				// for example through setOriginalTeam or an effect change.
				if (value < 1)
					maxHP = 1;
				else
					maxHP = value;
			}
		}

		public int OriginalMaxSP
		{
			get { return maxSP; }
			set
			{
				if (value < 0)
					maxSP = 0;
				else
					maxSP = value;
			}
		}

		public int OriginalMaxAP
		{
			get { return maxAP; }
			set
			{
				if (value < 1)
					maxAP = 1;
				else
					maxAP = value;
			}
		}

		public int OriginalTurnDelay
		{
			get { return turnDelay; }
			set
			{
				if (value < 1)
					turnDelay = 1;
				else
					turnDelay = value;
			}
		}

		public float OriginalHpRegRate
		{
			get { return hpRegRate; }
			set { hpRegRate = value; }
		}

		public float OriginalSpRegRate
		{
			get { return spRegRate; }
			set { spRegRate = value; }
		}

		public int OriginalBasicArmor
		{
			get { return basicArmor; }
			set
			{
				if (value < 0)
					basicArmor = 0;
				else
					basicArmor = value;
			}
		}

		public byte OriginalSeeRange
		{
			get { return seeRange; }
			set { this.seeRange = value; }
		}

		public int OriginalEvasionPoints
		{
			get { return evasionPoints; }
			set
			{
				if (value < 0)
					evasionPoints = 0;
				else
					evasionPoints = value;
			}
		}

		public int HP
		{
			get { return hp; }
			set
			{
				// Clamped to the range 0 to cMaxHP: with cMaxHP 10, setting 15 stores 10.
				if (value < 0)
					hp = 0;
				else if (value > cMaxHP)
					hp = cMaxHP;
				else
					hp = value;
			}
		}

		public int SP
		{
			get { return specialPoints; }
			set
			{
				if (value < 0)
					specialPoints = 0;
				else if (value > cMaxSP)
					specialPoints = cMaxSP;
				else
					specialPoints = value;
			}
		}

		public int ActionPoints
		{
			get { return actionPoints; }
			set
			{
				// Clamped to the range 0 to cMaxAP.
				if (value < 0)
					actionPoints = 0;
				else if (value > cMaxAP)
					actionPoints = cMaxAP;
				else
					actionPoints = value;
			}
		}

		public Ganglyon Ganglyon
		{
			get { return ganglyon; }
		}
		#endregion

		#region get/set

		public void setAction(Action act, int actionNumber)
		{
			this.actions[actionNumber] = act;
		}

		public void setOriginalTeam(byte teamNo)
		{
			this.team = teamNo;
			// Recomputes so Team shows the new value unless a team-changing effect overrides it;
			// sight marks already on the map stay under the previous team.
			computeCurrentValues();
		}

		public void setRelativeLevel(short nuRelativeLevel)
		{
			relativeLevel = nuRelativeLevel;
		}

		public int getArmor(enmActionTypes type)
		{
			// Effective armor times the factor for the resistency held against this action type,
			// truncated: armor 10 with a factor of 0.5 gives 5.
			return ((int) (cBasicArmor * Constants.RESISTENCY_ARMOR_FACTORS[(byte) resistencies[(byte) type]]));
		}

		public int getArmor(int type)
		{
			return ((int) (cBasicArmor * Constants.RESISTENCY_ARMOR_FACTORS[(byte) resistencies[type]]));
		}

		public Action getAction(int actionNumber)
		{
			return actions[actionNumber];
		}

		public Resistency getResistency(enmActionTypes typ)
		{
			return resistencies[(byte) typ];
		}

		public Resistency getResistency(int type)
		{
			return resistencies[type];
		}

		public Resistency[] getAllResistencies()
		{
			// Returns the array itself, so changes made by the caller affect this unit.
			return (resistencies);
		}

		public GAPIimage[] getMapStandPix()
		{
			return this.standPix;
		}

		public GAPIimage[] getMovePix()
		{
			return this.movePix;
		}

		public GAPIimage[] getGotHurtPix()
		{
			return this.gotHurtPix;
		}

		public Coordinate getPosition()
		{
			return position;
		}

		public short getRelativeLevel()
		{
			return relativeLevel;
		}

		public ArrayList getLinkedTempEffects()
		{
			return temporaryEffects;
		}

		public GAPIimage getPic()
		{
			// Chooses the image set by state and the image within it by facing direction.
			switch (state)
			{
				case State.standing:
					return standPix[(byte) lookingTo];
				case State.moving:
					return movePix[(byte) lookingTo];
				default:
					return gotHurtPix[(byte) lookingTo];
			}
		}

		public GAPIimage getPic(Direction direction)
		{
			// none falls back to the first image.
			if (direction != Direction.none)
				return standPix[(byte) direction];
			else
				return standPix[0];
		}
		
		public virtual GAPIimage getDetailPic()
		{
			return detailPic;
		}
		#endregion

		#region getting Textual representation
		public override string ToString()
		{
			return (name);
		}

		public ArrayList getCommentedStats()
		{
			// Builds rows of [name, value, description] from base values, not effective ones, so
			// temporary effects don't show. Promotions appear as one star each, 3 as ***, and that
			// row is skipped when none are left.
			ArrayList retVal = new ArrayList(25);
			if (restPromotions > 0)
			{
				string nuS = "";
				for (int i = 0; i < restPromotions; i++)
					nuS += "*";
				retVal.Add(makeStatStrings("promotions left", nuS, "how often this charakter can be promoted"));
			}
			retVal.Add(makeStatStrings("see-range", seeRange, "how far this unit can look"));
			if (seeThrough)
				retVal.Add(makeStatStrings("through-vision", "", "can see through landscape and other charakters"));
			retVal.Add(makeStatStrings("recovery-time", turnDelay, "world-ticks between two turns"));
			retVal.Add(makeStatStrings("max HP", maxHP, "maximum amount of health-points"));
			retVal.Add(makeStatStrings("max AP", maxAP, "maximum amount of action-points"));
			retVal.Add(makeStatStrings("max SP", maxSP, "maximum amount of special-points"));
			retVal.Add(makeStatStrings("evasion points", evasionPoints, "how good this charakter can evade attacks"));
			retVal.Add(makeStatStrings("basic armor", basicArmor, "how much damage-points the armor can absorb"));
			// A rate of 0.25 shows as 25%.
			retVal.Add(makeStatStrings("hp regeneration", (hpRegRate * 100) + "%", "percentage of recovered health points per pause turn"));
			retVal.Add(makeStatStrings("sp regeneration", (spRegRate * 100) + "%", "percentage of recovered special points per pause turn"));
			//resistencies
			retVal.Add(makeStatStrings(" - resistencies -", "", ""));
			// Lists the first four type names, matching the four-entry resistency array the
			// default constructor creates.
			retVal.Add(makeStatStrings(" ~" + Constants.EFFECT_TYPE_NAMES[0], res2String(resistencies[0]), "resistency against " + Constants.EFFECT_TYPE_NAMES[0] + " attacks"));
			retVal.Add(makeStatStrings(" ~" + Constants.EFFECT_TYPE_NAMES[1], res2String(resistencies[1]), "resistency against " + Constants.EFFECT_TYPE_NAMES[1] + " attacks"));
			retVal.Add(makeStatStrings(" ~" + Constants.EFFECT_TYPE_NAMES[2], res2String(resistencies[2]), "resistency against " + Constants.EFFECT_TYPE_NAMES[2] + " attacks"));
			retVal.Add(makeStatStrings(" ~" + Constants.EFFECT_TYPE_NAMES[3], res2String(resistencies[3]), "resistency against " + Constants.EFFECT_TYPE_NAMES[3] + " attacks"));

			//trim to size
			retVal.TrimToSize();
			return retVal;
		}

		private string res2String(Resistency res)
		{
			switch (res)
			{
				case Resistency.immune:
					return ("immune");
				case Resistency.noDefence:
					return ("defless");
				case Resistency.normal:
					return ("normal");
				case Resistency.strong:
					return ("strong");
				case Resistency.weak:
					return ("weak");
			}
			// Any other value shows as an empty string.
			return ("");
		}

		private string[] makeStatStrings(string statName, object amount, string description)
		{
			// amount must not be null, since ToString is called on it.
			string[] retVal = {statName, amount.ToString(), description};
			return retVal;
		}
		#endregion
	}
}
