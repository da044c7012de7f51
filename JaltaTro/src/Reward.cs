/*
 * Holds what a player is granted: four signed byte counts and arrays of new characters, actions,
 * abilities and items. All are set once in the constructor and exposed through read-only
 * properties. The arrays are kept by reference, so changes to an array passed in or returned by a
 * getter show through every holder. A null argument stays null.
 */
namespace JaltaTro
{
  public class Reward
  {
    /// <summary>
    /// sbyte limits each count to -128 through 127.
    /// </summary>
    private sbyte talentPoints;
    private sbyte promotions;
    private sbyte itemEnhancements;
    private sbyte newAbilitySlots;

    private Charakter[] newCharakters;
    private Action[] newActions;
    private HeroAbility[] newAbilities;
    private HeroItem[] newItems;

    public Reward(sbyte talentPoints, sbyte promotions, sbyte itemEnhancements, sbyte newAbilitySlots,
                  Charakter[] nuCharakters, Action[] nuActions, HeroAbility[] nuAbilities, HeroItem[] nuItems)
    {
      this.talentPoints = talentPoints;
      this.promotions = promotions;
      this.itemEnhancements = itemEnhancements;
      this.newAbilitySlots = newAbilitySlots;

      this.newCharakters = nuCharakters;
      this.newActions = nuActions;
      this.newAbilities = nuAbilities;
      this.newItems = nuItems;
    }


    public sbyte TalentPoints
    {
      get { return talentPoints; }
    }


    public sbyte Promotions
    {
      get { return promotions; }
    }


    public sbyte ItemEnhancements
    {
      get { return itemEnhancements; }
    }


    public sbyte NewAbilitySlots
    {
      get { return newAbilitySlots; }
    }


    public Charakter[] NewCharakters
    {
      get { return newCharakters; }
    }


    public Action[] NewActions
    {
      get { return newActions; }
    }


    public HeroAbility[] NewAbilities
    {
      get { return newAbilities; }
    }


    public HeroItem[] NewItems
    {
      get { return newItems; }
    }
  }
}
