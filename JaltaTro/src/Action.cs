/*
 * Holds the data of one game action and carries it out. The setters fill in attack, healing,
 * temporary effect and graphics after construction, and getLeveledAction scales a clone for a
 * level. All three performAction overloads funnel into perform, which takes its fields either from
 * getHitCoords or from the fields within range around a map event or hero. For each charakter
 * standing on those fields, perform resolves evasion, critical hits, damage per attack type,
 * healing and the temporary effect, filling one ActionResultReporter slot per victim. The
 * description methods turn the same data into a cached hit zone image and into rows of three
 * strings for display.
 */
using System;
using System.Collections;

namespace JaltaTro
{
	/// <summary>
	/// An action a charakter, a map event or a hero ability performs: an attack over the four
	/// attack types, a healing, a temporary effect, or any mix of them, on the fields of its hit
	/// zone around the target. The hit zone is given as seen by an attacker looking up and is
	/// turned to the attacker's facing.
	/// </summary>
	public class Action
	{
		private string name;
		private string description;
		private ushort apCost;
		private ushort spCost;
		private byte range;
		private bool ignoresCharakters;
		private bool ignoresLandscape;
		/// <summary>
		/// Offsets from the target field as seen by an attacker facing up; getHitCoords rotates
		/// them and getHitZoneImage draws them.
		/// </summary>
		private Coordinate[] hitZone;
		private bool hitsEnemies;
		private bool hitsTeamMates;
		private ushort attackPoints;
		private ushort criticalHitPossibility;	// per mille

		private bool attacks;
		/// <summary>
		/// Indexed by attack type cast to byte, four entries, the same index picking the name from
		/// Constants.EFFECT_TYPE_NAMES in the stats; allocated here so the single-type setAttack
		/// can write into them before the array overload has ever run.
		/// </summary>
		private ushort[] minDamages = new ushort[4];
		private ushort[] maxDamages = new ushort[4];

		private TemporaryEffect tempEffect;
		/// <summary>
		/// The attack type the effect is linked with in perform and named by in getFullDescription.
		/// </summary>
		private enmActionTypes tempEffectType;

		/// <summary>
		/// Ranges rolled inclusively in perform; a healing counts as present only when its max is
		/// above 0.
		/// </summary>
		private ushort minHpHeal, maxHpHeal, minSpHeal, maxSpHeal;
		private bool removesTempEffex;

		private GraphicEffect initiatorGEffect;
		private GraphicEffect targetGEffect;
		private GAPIimage projectile;
		/// <summary>
		/// Built on the first call of getHitZoneImage; MemberwiseClone copies the reference, so
		/// clones share the cached image.
		/// </summary>
		private GAPIimage hitZoneImage;

		public Action(string name, string description, ushort apCost, ushort spCost, byte range,
			bool ignoresCharakters, bool ignoresLandscape, Coordinate[] hitZone, bool hitsEnemies,
			bool hitsTeamMates, ushort attackPoints, ushort criticalHitPossibility)
		{
			this.name = name;
			this.description = description;
			this.apCost = apCost;
			this.spCost = spCost;
			this.range = range;
			this.ignoresCharakters = ignoresCharakters;
			this.ignoresLandscape = ignoresLandscape;
			this.hitZone = hitZone;
			this.hitsEnemies = hitsEnemies;
			this.hitsTeamMates = hitsTeamMates;
			this.attackPoints = attackPoints;
			this.criticalHitPossibility = criticalHitPossibility;
		}

		#region setters
		/// <summary>
		/// Copies both arrays, so the caller may reuse its own, and switches the attack on; both
		/// must hold at least four entries because perform and getLeveledAction read indices 0 to
		/// 3.
		/// </summary>
		public void setAttack(ushort[] minDamages, ushort[] maxDamages)
		{
			this.attacks = true;
			this.minDamages = (ushort[])minDamages.Clone();
			this.maxDamages = (ushort[])maxDamages.Clone();
		}

		/// <summary>
		/// Sets one type's range in place and leaves the attacks flag as it is; perform reads the
		/// damages only while that flag is true.
		/// </summary>
		public void setAttack(enmActionTypes type, ushort minDamage, ushort maxDamage)
		{
			this.minDamages[(byte)type] = minDamage;
			this.maxDamages[(byte)type] = maxDamage;
		}

		public void setTemporaryEffect(enmActionTypes type, TemporaryEffect effect)
		{
			this.tempEffectType = type;
			this.tempEffect = effect;
		}

		/// <summary>
		/// Overwrites all four healing bounds together with the removal flag; getLeveledAction
		/// writes its scaled values through here.
		/// </summary>
		public void setHealing(ushort minHp, ushort maxHp, ushort minSp, ushort maxSp, bool removesTempEffex)
		{
			setHpHealing(minHp, maxHp);
			setSpHealing(minSp, maxSp);
			this.removesTempEffex = removesTempEffex;
		}

		public void setHpHealing(ushort min, ushort max)
		{
			this.minHpHeal = min;
			this.maxHpHeal = max;
		}

		public void setSpHealing(ushort min, ushort max)
		{
			this.minSpHeal = min;
			this.maxSpHeal = max;
		}

		public void setInitiatorGEffect(GraphicEffect effect) { this.initiatorGEffect = effect; }
		public void setTargetGEffect(GraphicEffect effect) { this.targetGEffect = effect; }
		public void setProjectile(GAPIimage projectile) { this.projectile = projectile; }
		public void setAttackPoints(ushort attackPoints) { this.attackPoints = attackPoints; }
		public void setCriticalHitPossibility(ushort possibility) { this.criticalHitPossibility = possibility; }
		public void setRange(byte range) { this.range = range; }
		#endregion

		#region getters
		public string getName() { return name; }
		public string getDescription() { return description; }
		public ushort getApCost() { return apCost; }
		public ushort getSpCost() { return spCost; }
		public byte getRange() { return range; }
		public bool getIgnoresCharakters() { return ignoresCharakters; }
		public bool getIgnoresLandscape() { return ignoresLandscape; }
		public Coordinate[] getRelativeHitZone() { return hitZone; }
		public bool getHitsEnemies() { return hitsEnemies; }
		public bool getHitsTeamMates() { return hitsTeamMates; }
		public ushort getAttackPoints() { return attackPoints; }
		public ushort getCriticalHitPossibility() { return criticalHitPossibility; }
		public bool hasAttack() { return attacks; }
		public ushort[] getMinDamages() { return minDamages; }
		public ushort[] getMaxDamages() { return maxDamages; }
		/// <returns>min and max damage of this attack type</returns>
		public ushort[] getAttack(enmActionTypes type)
		{
			// A new two-element array, so changing it leaves the action unchanged.
			return new ushort[] { minDamages[(byte)type], maxDamages[(byte)type] };
		}
		public bool hasTemporaryEffect() { return tempEffect != null; }
		public TemporaryEffect getTempEffect() { return tempEffect; }
		public enmActionTypes getTempEffectType() { return tempEffectType; }
		public bool hasHpHealing() { return maxHpHeal > 0; }
		public bool hasSpHealing() { return maxSpHeal > 0; }
		public ushort getMinHpHeal() { return minHpHeal; }
		public ushort getMaxHpHeal() { return maxHpHeal; }
		public ushort getMinSpHeal() { return minSpHeal; }
		public ushort getMaxSpHeal() { return maxSpHeal; }
		/// <summary>
		/// Average of the inclusive range: 3 and 8 give 5.5.
		/// </summary>
		public float getAverageHpHealing() { return (minHpHeal + maxHpHeal) / 2f; }
		public float getAverageSpHealing() { return (minSpHeal + maxSpHeal) / 2f; }
		public bool getRemovesTempEffex() { return removesTempEffex; }
		public GraphicEffect getInitiatorGEffect() { return initiatorGEffect; }
		public GraphicEffect getTargetGEffect() { return targetGEffect; }
		public GAPIimage getProjectile() { return projectile; }
		#endregion

		public Action clone()
		{
			// MemberwiseClone shares every reference; the damage arrays and the temporary effect
			// are copied again so that leveling or setAttack on the copy leaves this action
			// untouched, while hitZone, the graphics and the cached image stay shared.
			Action result = (Action)MemberwiseClone();
			result.minDamages = (ushort[])minDamages.Clone();
			result.maxDamages = (ushort[])maxDamages.Clone();
			if (tempEffect != null)
				result.tempEffect = tempEffect.clone();
			return result;
		}

		/// <summary>
		/// a copy with attack points, damages, healings and the temporary effect grown by
		/// GENERAL_LEVEL_GAIN to the power of level
		/// </summary>
		public Action getLeveledAction(short level)
		{
			Action result = clone();
			// Level 0 gives a factor of 1 and an unchanged copy; each cast to ushort cuts off the
			// fraction, so with a factor of 1.5 a max damage of 7 becomes 10.
			double factor = Math.Pow(Constants.GENERAL_LEVEL_GAIN, level);
			result.attackPoints = (ushort)(attackPoints * factor);
			for (int i = 0; i < 4; i++)
			{
				result.minDamages[i] = (ushort)(minDamages[i] * factor);
				result.maxDamages[i] = (ushort)(maxDamages[i] * factor);
			}
			// Goes through setHealing so all four bounds are replaced and removesTempEffex is
			// carried over.
			result.setHealing((ushort)(minHpHeal * factor), (ushort)(maxHpHeal * factor),
				(ushort)(minSpHeal * factor), (ushort)(maxSpHeal * factor), removesTempEffex);
			// The clone already holds a copied effect; it is replaced by the effect's own leveled
			// version.
			if (tempEffect != null)
				result.tempEffect = tempEffect.getLeveledTempEffect(level);
			return result;
		}

		/// <summary>
		/// the fields on the map that are hit when the action is aimed from source at target
		/// </summary>
		public Coordinate[] getHitCoords(Map map, Coordinate source, Coordinate target)
		{
			// Any facing other than right, down or left, up included, leaves the zone as drawn.
			Direction facing = source.directionTo(target);
			ArrayList result = new ArrayList(hitZone.Length);
			for (int i = 0; i < hitZone.Length; i++)
			{
				// Each rotation maps one offset: (1, 2) becomes (-2, 1) facing right, (-1, -2)
				// facing down and (2, -1) facing left, before it is added to the target.
				int x = hitZone[i].X, y = hitZone[i].Y;
				// the zone is drawn for an attack upwards; turned clockwise for the others
				if (facing == Direction.right) { int t = x; x = -y; y = t; }
				else if (facing == Direction.down) { x = -x; y = -y; }
				else if (facing == Direction.left) { int t = x; x = y; y = -t; }
				Coordinate hit = new Coordinate(target.X + x, target.Y + y);
				// Fields outside the map are dropped, so the result can be shorter than the hit
				// zone, or empty.
				if (map.isValidCoordinate(hit))
					result.Add(hit);
			}
			return (Coordinate[])result.ToArray(typeof(Coordinate));
		}

		#region performAction
		public ActionResultReporter performAction(Game game, Charakter attacker, Coordinate target)
		{
			// A charakter's own action: the hit zone is laid around the chosen target and turned
			// to the facing from the charakter.
			return perform(game, attacker, attacker.getPosition(), target, 0);
		}

		public ActionResultReporter performAction(Game game, MapEvent mapEvent)
		{
			// No attacker, so no one can be a team mate; with Range 0 the hit zone around the
			// event's own field is used instead of the surrounding fields.
			return perform(game, null, mapEvent.Coord, mapEvent.Coord, mapEvent.Range);
		}

		public ActionResultReporter performAction(Game game, Hero caster, HeroAbility ability)
		{
			// Centred on the caster, who is also the attacker, so the caster's team decides who is
			// a team mate; around comes from the ability's Range.
			return perform(game, caster, caster.getPosition(), caster.getPosition(), ability.Range);
		}

		/// <summary>
		/// Every charakter on a hit field is tested: one of the wrong side gets NO_ENEMIES or
		/// NO_TEAMMATES, an enemy evades when the attack points (with the source tile's modifier)
		/// don't top a roll up to 6/5 of its evasion points (with its tile's modifier), team mates
		/// are always hit. A hit is critical with the per mille chance, raised by BACKSTAB_FACTOR
		/// from behind and SIDEATTACK_FACTOR from the side. Without an attacker (map events) every
		/// charakter counts as an enemy. A hero ability or a map event (around > 0) hits every field
		/// within its range around the hero or the event instead of the hit zone. The effect modifier
		/// of the victim's tile is taken off each attacked damage type like armour.
		/// </summary>
		private ActionResultReporter perform(Game game, Charakter attacker, Coordinate source, Coordinate target, byte around)
		{
			Map map = game.Map;
			Random random = Constants.randomizer;
			// The rotated hit zone is the area unless around is above 0; then the surrounding
			// fields replace it completely, and the report shows those.
			Coordinate[] area = getHitCoords(map, source, target);
			if (around > 0)
			{
				ArrayList inRange = new ArrayList();
				foreach (Coordinate field in Constants.reachTree.getSurroundingFields(map, target, around, false))
					if (map.isValidCoordinate(field))
						inRange.Add(field);
				area = (Coordinate[])inRange.ToArray(typeof(Coordinate));
			}
			ArrayList victims = new ArrayList();
			// Only fields with a charakter become victims; the report's arrays are indexed like
			// this list, so hitFields[i] and every other slot i speak of the same victim.
			for (int i = 0; i < area.Length; i++)
			{
				if (map.getCharakterAt(area[i]) != null)
					victims.Add(area[i]);
			}
			ActionResultReporter report = new ActionResultReporter((byte)victims.Count);
			report.executedAction = this;
			report.source = source;
			report.target = target;
			report.attackedArea = area;

			for (int i = 0; i < victims.Count; i++)
			{
				Coordinate field = (Coordinate)victims[i];
				Charakter victim = map.getCharakterAt(field);
				report.hitFields[i] = field;
				// Without an attacker teamMate stays false and the hitsEnemies test below is
				// skipped, so a map event affects everyone on its fields.
				bool teamMate = attacker != null && attacker.Team == victim.Team;
				if (teamMate && !hitsTeamMates)
				{
					report.hitType[i] = HitType.NO_TEAMMATES;
					continue;
				}
				if (!teamMate && attacker != null && !hitsEnemies)
				{
					report.hitType[i] = HitType.NO_ENEMIES;
					continue;
				}
				// The attack misses when its value doesn't top a random value below 1.2 times the
				// victim's evasion plus its tile's modifier. With 10 attack points, 10 evasion
				// points and no modifiers, the roll is (int)(r * 12), which reaches 11 only for r
				// of 11/12 or more, so about 1 in 12 attacks hit.
				report.attackPoints[i] = attackPoints + map.getTileType(source).attackPointModifier;
				report.evasionPoints[i] = (int)(random.NextDouble() * 1.2 *
					(victim.EvasionPoints + map.getTileType(field).attackPointModifier));
				// Team mates get a roll but are never missed.
				if (!teamMate && report.attackPoints[i] <= report.evasionPoints[i])
				{
					report.hitType[i] = HitType.MISSED;
					continue;
				}

				// Per mille to a probability: 50 becomes 0.05.
				float critical = criticalHitPossibility / 1000f;
				Direction from = source.directionTo(field);
				// Attacking along the victim's own looking direction counts as from behind, and an
				// odd difference between the two directions' enum values counts as from the side;
				// Direction.none gets no bonus.
				if (from == victim.LookingTo)
					critical *= Constants.BACKSTAB_FACTOR;
				else if (from != Direction.none && ((int)from - (int)victim.LookingTo) % 2 != 0)
					critical *= Constants.SIDEATTACK_FACTOR;
				bool isCritical = random.NextDouble() < critical;
				report.hitType[i] = isCritical ? HitType.CRITICAL_HIT : HitType.NORMAL_HIT;

				report.damage[i] = new int[4];
				report.attack[i] = new int[4];
				report.defence[i] = new int[4];
				// Damage only for actions with attacks set; otherwise the report's damage arrays
				// stay zero.
				if (attacks)
				{
					int sum = 0, tileEffect = map.getTileType(field).effectModifier;
					for (int t = 0; t < 4; t++)
					{
						Resistency res = victim.getResistency(t);
						// Next's upper bound is exclusive, hence the +1; Math.Max keeps the bound
						// valid when max is below min, and then min is rolled.
						float attack = random.Next(minDamages[t], Math.Max(minDamages[t], maxDamages[t]) + 1);
						float armor = victim.getArmor(t);
						if (isCritical)
						{
							attack *= Constants.CRITICAL_HIT_DAMAGE_FACTOR;
							armor *= Constants.CRITICAL_HIT_ARMOR_FACTOR;
						}
						// Resistency scales the attack before armour; an immune victim is reported
						// with a defence of Int32.MaxValue, but the damage below subtracts the
						// armour value itself.
						report.attack[i][t] = (int)(attack * Constants.RESISTENCY_EFFECT_FACTORS[(byte)res]);
						report.defence[i][t] = res == Resistency.immune ? Int32.MaxValue : (int)armor;
						// A type that resistency brought to 0 does no damage; otherwise armour and
						// the tile's effect modifier are subtracted and the result is floored at
						// 0, e.g. attack 12, armour 3 and modifier 2 give 7.
						report.damage[i][t] = report.attack[i][t] == 0 ? 0 : Math.Max(0, report.attack[i][t] - (int)armor - tileEffect);
						sum += report.damage[i][t];
					}
					// All four types are applied in one call with their sum.
					victim.takeDamage(sum);
				}
				if (hasHpHealing())
					report.hpHealing[i] = victim.takeHpHealing(random.Next(minHpHeal, Math.Max(minHpHeal, maxHpHeal) + 1));
				if (hasSpHealing())
					report.spHealing[i] = victim.takeSpHealing(random.Next(minSpHeal, Math.Max(minSpHeal, maxSpHeal) + 1));
				// Removing comes before adding, so the effect this action brings is not cleared by
				// its own removal.
				if (removesTempEffex)
					victim.removeAllTemporaryEffects(map);
				if (tempEffect != null)
				{
					// Linked with the attacker's team, or with the victim's own team for map
					// events.
					TemporaryEffect linked = tempEffect.linkTo(tempEffectType,
						attacker != null ? attacker.Team : victim.Team, victim);
					victim.addTemporaryEffect(linked, map);
					report.tempEffect[i] = new TemporaryEffectReporter();
					report.tempEffect[i].executedTempEffect = linked;
					report.tempEffect[i].restRounds = linked.Duration;
				}
				// Only with an attacker: every affected victim is told the attacker and world
				// tick, and each victim that isn't a team mate becomes the attacker's Ganglyon's
				// LastAttacked, so the last such victim in the list is the one kept.
				if (attacker != null)
				{
					victim.uWereAffectedBy(attacker, game.WorldTicks);
					if (!teamMate)
						attacker.Ganglyon.LastAttacked = victim;
				}
			}
			return report;
		}
		#endregion

		#region descriptions
		/// <summary>
		/// an image of the hit zone: the target field in the middle, the hit fields lit
		/// </summary>
		public GAPIimage getHitZoneImage()
		{
			// Built once; later calls return the same image.
			if (hitZoneImage != null)
				return hitZoneImage;
			// reach is the largest offset along either axis, at least 1, so the grid always shows
			// the ring around the target.
			int reach = 1;
			for (int i = 0; i < hitZone.Length; i++)
				reach = Math.Max(reach, Math.Max(Math.Abs(hitZone[i].X), Math.Abs(hitZone[i].Y)));
			int cells = 2 * reach + 1;
			// Keeps the image about 20 pixels wide: a zone reaching 2 gives 5 cells of 4 pixels,
			// 20 in all, while one reaching 10 gives 21 cells of 1 pixel.
			int cell = Math.Max(1, 20 / cells);
			// gap leaves the first row and column of each cell dark gray as grid lines, but only
			// when a cell is bigger than one pixel.
			int size = cells * cell, gap = cell > 1 ? 1 : 0;
			ushort[] pixels = new ushort[size * size];
			for (int p = 0; p < pixels.Length; p++)
				pixels[p] = GAPIcolor.DarkGray.Color;
			for (int i = 0; i <= hitZone.Length; i++)
			{
				// the last run marks the target field itself
				int cx = (i < hitZone.Length ? hitZone[i].X : 0) + reach;
				int cy = (i < hitZone.Length ? hitZone[i].Y : 0) + reach;
				ushort color = i < hitZone.Length ? GAPIcolor.Red.Color : GAPIcolor.Yellow.Color;
				// The yellow target paints only pixels that are still dark gray, so a zone that
				// contains (0, 0) keeps that field red.
				for (int y = cy * cell + gap; y < (cy + 1) * cell; y++)
					for (int x = cx * cell + gap; x < (cx + 1) * cell; x++)
						if (i < hitZone.Length || pixels[y * size + x] == GAPIcolor.DarkGray.Color)
							pixels[y * size + x] = color;
			}
			hitZoneImage = new GAPIimage(size, size, pixels);
			return hitZoneImage;
		}

		/// <summary>
		/// Each row holds stat name, amount and explanation; the name and description rows put
		/// their text in the first column with an empty amount.
		/// </summary>
		public ArrayList getCommentedStats()
		{
			ArrayList stats = new ArrayList(20);
			stats.Add(makeStatStrings(name, "", "name of the action"));
			stats.Add(makeStatStrings(description, "", "what this action does"));
			stats.Add(makeStatStrings("AP cost", apCost, "action points this action costs"));
			stats.Add(makeStatStrings("SP cost", spCost, "special points this action costs"));
			stats.Add(makeStatStrings("range", range, "how far away the target may be"));
			stats.Add(makeStatStrings("attack points", attackPoints, "how good this action hits against evasion"));
			// Per mille shown as percent: 25 becomes 2.5%.
			stats.Add(makeStatStrings("critical hit", (criticalHitPossibility / 10f) + "%", "chance of a critical hit"));
			if (ignoresLandscape)
				stats.Add(makeStatStrings("ignores landscape", "", "reaches through graphic objects"));
			if (ignoresCharakters)
				stats.Add(makeStatStrings("ignores charakters", "", "reaches through other charakters"));
			stats.Add(makeStatStrings("hits enemies", hitsEnemies ? "yes" : "no", "whether enemies are affected"));
			stats.Add(makeStatStrings("hits team mates", hitsTeamMates ? "yes" : "no", "whether team mates are affected"));
			if (attacks)
			{
				for (int t = 0; t < 4; t++)
				{
					// Only types with a max damage above 0 are listed.
					if (maxDamages[t] > 0)
						stats.Add(makeStatStrings(" ~" + Constants.EFFECT_TYPE_NAMES[t], minDamages[t] + "-" + maxDamages[t],
							Constants.EFFECT_TYPE_NAMES[t] + " damage"));
				}
			}
			if (hasHpHealing())
				stats.Add(makeStatStrings("hp healing", minHpHeal + "-" + maxHpHeal, "health points healed"));
			if (hasSpHealing())
				stats.Add(makeStatStrings("sp healing", minSpHeal + "-" + maxSpHeal, "special points healed"));
			if (removesTempEffex)
				stats.Add(makeStatStrings("removes temporary effects", "", "ends the target's temporary effects"));
			return stats;
		}

		/// <summary>
		/// the action's stats followed by those of its temporary effect
		/// </summary>
		public ArrayList getFullDescription()
		{
			// A row of three empty strings separates the effect's rows, which are headed by its
			// attack type's name.
			ArrayList stats = getCommentedStats();
			if (tempEffect != null)
			{
				stats.Add(makeStatStrings("", "", ""));
				stats.Add(makeStatStrings(Constants.EFFECT_TYPE_NAMES[(byte)tempEffectType] + " temporary effect", "", "the effect this action leaves"));
				stats.AddRange(tempEffect.getCommentedStats());
			}
			return stats;
		}

		private string[] makeStatStrings(string statName, object amount, string description)
		{
			// amount may be a number or a string; ToString turns it into the middle column.
			return new string[] { statName, amount.ToString(), description };
		}
		#endregion
	}
}
