/*
 * Describes equipment that changes a hero's stats and actions, and a single stat bonus it carries.
 * HeroItem holds an array of HeroItemVirtue entries, and applyToHero walks them in order,
 * switching on each effect. Most effects add the amount to the hero's current value and store the
 * sum as the hero's base (Original) value. The rest adjust the hero's first two actions, and
 * changeAttack handles the damage effects. A virtue's enhance spends one of its enhancement
 * charges to grow its amount, and both classes can render their virtues as text.
 */
using System;

namespace JaltaTro
{
	/// <summary>
	/// A hero item... Well there are items...
	/// </summary>
	public class HeroItem
	{
		protected string name;
		protected string description;
		protected HeroItemType type;
		protected GAPIimage image;

		/// <summary>
		/// Holds the hero item virtues
		/// </summary>
		protected HeroItemVirtue[] virtues;

		/// <summary>
		/// Holds the hero item name
		/// </summary>
		public string Name
		{
			get{return name;}
		}
		
		public string Description
		{
			get{return description;}
		}
		
		public HeroItemType Type
		{
			get{return type;}
		}

		public HeroItemVirtue[] Virtues
		{
			get{return virtues;}
		}

		public GAPIimage Image
		{
			get{return image;}
		}

		/// <summary>
		/// The virtue array is stored by reference, not copied, so later changes to the caller's
		/// array also change this item.
		/// </summary>
		public HeroItem(string name, string description, HeroItemType type, GAPIimage image, HeroItemVirtue[] attachedVirtues)
		{
			this.name=name;
			this.description=description;
			this.type=type;
			this.image=image;
			virtues=attachedVirtues;
		}
		
		/// <summary>
		/// Applies every virtue in array order. Stat effects read the hero's current value and
		/// write the sum into the matching Original property, so MaxHP 50 with amount 10 sets
		/// OriginalMaxHP to 60. Action effects always touch action slots 0 and 1 and no others.
		/// </summary>
		public void applyToHero(Hero changeMe)
		{
			for (int i=0;i<virtues.Length;i++)
			{
				switch (virtues[i].itemEffect)
				{
					case ItemEffect.maxHPChange:
						changeMe.OriginalMaxHP=changeMe.MaxHP+virtues[i].amount;
						break;
					case ItemEffect.armorChange:
						changeMe.OriginalBasicArmor=changeMe.BasicArmor+virtues[i].amount;
						break;
					case ItemEffect.evasionChange:
						changeMe.OriginalEvasionPoints=changeMe.EvasionPoints+virtues[i].amount;
						break;
					case ItemEffect.maxSPChange:
						changeMe.OriginalMaxSP=changeMe.MaxSP+virtues[i].amount;
						break;
					case ItemEffect.maxAPChange:
						changeMe.OriginalMaxAP=changeMe.MaxAP+virtues[i].amount;
						break;
					case ItemEffect.speedChange:
						changeMe.OriginalTurnDelay=changeMe.TurnDelay+virtues[i].amount;
						break;
					case ItemEffect.seeRange:
						// The byte cast wraps in unchecked code, so a see range of 3 with amount
						// -5 becomes 254.
						changeMe.OriginalSeeRange=(byte)(changeMe.SeeRange+virtues[i].amount);
						break;
					case ItemEffect.hpRegChange:
						// Dividing by 100f makes the amount a percentage of a point, so amount 25
						// raises the regeneration rate by 0.25.
						changeMe.OriginalHpRegRate=changeMe.HpRegRate+virtues[i].amount/100f;
						break;
					case ItemEffect.spRegChange:
						changeMe.OriginalSpRegRate=changeMe.SpRegRate+virtues[i].amount/100f;
						break;
					case ItemEffect.bluntDefChange:
						// The byte cast applies only to the current resistance, so the int sum of
						// resistance plus amount is what gets passed to setResistency.
						changeMe.setResistency(enmActionTypes.blunt,(byte)changeMe.getResistency(enmActionTypes.blunt)+virtues[i].amount);
						break;
					case ItemEffect.sharpDefChange:
						changeMe.setResistency(enmActionTypes.sharp,(byte)changeMe.getResistency(enmActionTypes.sharp)+virtues[i].amount);
						break;
					case ItemEffect.elementalDefChange:
						changeMe.setResistency(enmActionTypes.elemental,(byte)changeMe.getResistency(enmActionTypes.elemental)+virtues[i].amount);
						break;
					case ItemEffect.magicDefChange:
						changeMe.setResistency(enmActionTypes.magic,(byte)changeMe.getResistency(enmActionTypes.magic)+virtues[i].amount);
						break;
					case ItemEffect.range:
						changeMe.getAction(0).setRange((byte)(changeMe.getAction(0).getRange()+virtues[i].amount));
						changeMe.getAction(1).setRange((byte)(changeMe.getAction(1).getRange()+virtues[i].amount));
						break;
					case ItemEffect.attackPoints:
						// A negative amount that pushes the sum below zero wraps around when cast
						// to ushort instead of stopping at zero.
						changeMe.getAction(0).setAttackPoints((ushort)(changeMe.getAction(0).getAttackPoints()+virtues[i].amount));
						changeMe.getAction(1).setAttackPoints((ushort)(changeMe.getAction(1).getAttackPoints()+virtues[i].amount));
						break;
					case ItemEffect.duration:
						// Duration changes only apply to actions that carry a temporary effect,
						// because other actions have no effect object to change.
						if (changeMe.getAction(0).hasTemporaryEffect()) changeMe.getAction(0).getTempEffect().Duration=(byte)(changeMe.getAction(0).getTempEffect().Duration+virtues[i].amount);
						if (changeMe.getAction(1).hasTemporaryEffect()) changeMe.getAction(1).getTempEffect().Duration=(byte)(changeMe.getAction(1).getTempEffect().Duration+virtues[i].amount);
						break;
					case ItemEffect.criticalHitChange:
						if (changeMe.getAction(0).hasAttack()) changeMe.getAction(0).setCriticalHitPossibility((ushort)(changeMe.getAction(0).getCriticalHitPossibility()+virtues[i].amount));
						if (changeMe.getAction(1).hasAttack()) changeMe.getAction(1).setCriticalHitPossibility((ushort)(changeMe.getAction(1).getCriticalHitPossibility()+virtues[i].amount));
						break;
					case ItemEffect.bluntDamageChange:
						changeAttack(changeMe,enmActionTypes.blunt,virtues[i].amount);
						break;
					case ItemEffect.sharpDamageChange:
						changeAttack(changeMe,enmActionTypes.sharp,virtues[i].amount);
						break;
					case ItemEffect.elementalDamageChange:
						changeAttack(changeMe,enmActionTypes.elemental,virtues[i].amount);
						break;
					case ItemEffect.magicDamageChange:
						changeAttack(changeMe,enmActionTypes.magic,virtues[i].amount);
						break;
					case ItemEffect.hpHealChange:
						// Both the minimum and maximum healing move by the same amount, so a 4 to
						// 8 heal with amount 2 becomes 6 to 10.
						for (int j=0;j<2;j++)
						{
							if (changeMe.getAction(j).hasHpHealing()) changeMe.getAction(j).setHpHealing((ushort)(changeMe.getAction(j).getMinHpHeal()+virtues[i].amount),(ushort)(changeMe.getAction(j).getMaxHpHeal()+virtues[i].amount));
						}
						break;
					case ItemEffect.spHealChange:
						for (int j=0;j<2;j++)
						{
							if (changeMe.getAction(j).hasSpHealing()) changeMe.getAction(j).setSpHealing((ushort)(changeMe.getAction(j).getMinSpHeal()+virtues[i].amount),(ushort)(changeMe.getAction(j).getMaxSpHeal()+virtues[i].amount));
						}
						break;
					// An unhandled effect only prints a console message, and the loop goes on with
					// the next virtue.
					default:
						Console.WriteLine("Looks like an itemEffect noone thought of occured!!");
						break;
				}
			}
		}
		
		/// <summary>
		/// Shifts the damage range for one damage type on action slots 0 and 1, skipping any slot
		/// that has no attack. A range of 3 and 7 with amount 2 becomes 5 and 9.
		/// </summary>
		private void changeAttack(Hero her, enmActionTypes type, short amount)
		{
			ushort[]	toGet;
				
			for (int i=0;i<2;i++)
			{
				if (her.getAction(i).hasAttack())
				{
					toGet=(her.getAction(i)).getAttack(type);

					her.getAction(i).setAttack(type,(ushort)(toGet[0]+amount),(ushort)(toGet[1]+amount));
				}
			}
		}

		/// <summary>
		/// Builds the name, a blank line, the description, another blank line, then one line per
		/// virtue with one star for each remaining enhancement, such as "- maxHPChange: 10**".
		/// </summary>
		public string getFullDescription()
		{
			System.Text.StringBuilder toReturn=new System.Text.StringBuilder();
			toReturn.Append(name);
			toReturn.Append("\n\n");

			toReturn.Append(description);
			toReturn.Append("\n\n");

			for (int i=0;i<virtues.Length;i++)
			{
				toReturn.Append("- ");
				toReturn.Append(virtues[i].itemEffect.ToString());
				toReturn.Append(": ");
				toReturn.Append(virtues[i].amount);

				for (int j=0;j<virtues[i].enhancables;j++) toReturn.Append("*");
				toReturn.Append("\n");
			}

			return toReturn.ToString();
		}
	}

	/// <summary>
	/// This is a special ability that a hero can have... Just look into class HeroItem for more detail about this class
	/// </summary>
	public class HeroItemVirtue
	{
		/// <summary>
		/// Chooses which branch of HeroItem.applyToHero consumes the amount.
		/// </summary>
		public ItemEffect itemEffect;
		/// <summary>
		/// Signed, so a virtue can lower a stat as well as raise it.
		/// </summary>
		public short amount;
		/// <summary>
		/// Number of enhancements still left for this virtue. enhance uses one up each time it
		/// changes the amount.
		/// </summary>
		public byte enhancables;
		
		public HeroItemVirtue()
		{}

		/// <summary>
		/// Unlike getFullDescription, this puts a space before the stars and leaves a trailing
		/// space when no enhancements remain.
		/// </summary>
		public override string ToString()
		{
			string enhancablesString="";
			for (int i=0;i<enhancables;i++) enhancablesString+="*";
			return ""+itemEffect.ToString()+": "+amount+" "+enhancablesString;
		}

		/// <summary>
		/// Does nothing once no enhancements are left. Otherwise it uses one up and grows the
		/// amount by at least one point.
		/// </summary>
		public void enhance()
		{
			if (enhancables<1) return;
			else enhancables--;

			// The cast to short truncates toward zero, so a product of 2.5 gives 2 and a product
			// of -0.5 gives 0.
			short increase=(short)(amount*Constants.ENHANCEMENT_GAIN);

			// The increase is made positive, so a negative amount moves toward zero, for example
			// -5 with an increase of 1 becomes -4.
			if (increase<0) increase=(short)-increase;
			if (increase==0) increase=1;

			// For speedChange the increase is subtracted instead, so enhancing always lowers the
			// stored amount.
			if (itemEffect==ItemEffect.speedChange) increase=(short)-increase;

			amount+=increase;
		}
	}
}
