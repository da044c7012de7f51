/*
 * Edits the library's heroes and hero items on the Hero tab. Selecting a list entry copies its
 * values into the controls, and storeHero or storeHeroItem copies the controls back. Add creates a
 * new saver and appends it to library.heroes or library.heroItems, while modify writes into the
 * selected object itself. Either way, updateLists(heroTab) then refills the tab's lists and the
 * entry is selected again, which reloads the form. Every edit of a control calls heroModified or
 * heroItemModified, which set a change flag and turn the matching modify button red; loading an
 * entry clears both again.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Hero'; the designer code wires them up. The base charakter and the
	/// images are kept in the Tag of the labels that show them.
	/// </summary>
	public partial class EditorForm
	{
		private void butAddAsNewHero_Click(object sender, System.EventArgs e)
		{
			// Nothing is added when the form's values fail the check; otherwise a fresh HeroSaver
			// takes the values and goes to the end of library.heroes.
			if (!heroInFormComplete())
				return;
			HeroSaver hero = new HeroSaver();
			storeHero(hero);
			library.heroes.Add(hero);
			updateLists(heroTab);
			// updateLists cleared the selection, so selecting the new entry raises
			// heroesListBox_SelectedIndexChanged, which reloads the form from it and clears the
			// changed mark.
			heroesListBox.SelectedItem = hero;
		}

		private void butModifyHero_Click(object sender, System.EventArgs e)
		{
			HeroSaver hero = heroesListBox.SelectedItem as HeroSaver;
			// The as-cast yields null when nothing is selected, so both a missing selection and a
			// failed check leave every stored hero untouched.
			if (hero == null || !heroInFormComplete())
				return;
			// changed in place, so the campaigns that hold this hero keep it
			storeHero(hero);
			updateLists(heroTab);
			heroesListBox.SelectedItem = hero;
		}

		private void butDeleteHero_Click(object sender, System.EventArgs e)
		{
			if (heroesListBox.SelectedItem == null)
				return;
			// Only library.heroes loses the entry; the form's controls keep showing its values
			// until another hero is selected.
			library.heroes.Remove(heroesListBox.SelectedItem);
			updateLists(heroTab);
		}

		/// <summary>
		/// Shows the flaws that HeroSaver.checkForCorrectness finds in the form's values.
		/// </summary>
		private bool heroInFormComplete()
		{
			// The check runs on a throwaway HeroSaver filled from the form. An empty string from
			// checkForCorrectness means no flaws; anything else is shown as is.
			HeroSaver test = new HeroSaver();
			storeHero(test);
			string flaws = test.checkForCorrectness();
			if (flaws.Length > 0)
				MessageBox.Show("The hero is not complete:\n" + flaws, "ERROR");
			return flaws.Length == 0;
		}

		private void storeHero(HeroSaver hero)
		{
			// The base charakter and the detail image are read from the labels' Tag, where
			// butHeroBaseOnSelectedCharakter_Click and chooseImageOf put them.
			hero.name = heroName.Text;
			hero.description = heroDescription.Text;
			hero.basicCharakter = (CharakterSaver)heroBaseCharakter.Tag;
			// The control values are cast down to the saver's field types, so the controls' ranges
			// must fit short and sbyte.
			hero.maxAbilityCount = (short)heroMaxAbilitieCount.Value;
			hero.talentsRobustness = (sbyte)heroTalentsRobustness.Value;
			hero.talentsDexterity = (sbyte)heroTalentsDexterity.Value;
			hero.talentsConcentration = (sbyte)heroTalentsConcentration.Value;
			hero.talentsPower = (sbyte)heroTalentsPower.Value;
			// New ArrayLists over the listed entries: later edits of the list boxes leave the
			// stored hero's lists alone, though the ability and item objects themselves are
			// shared.
			hero.abilities = new ArrayList(heroAssignedAbilities.Items);
			hero.items = new ArrayList(heroAssignedItems.Items);
			hero.detailPic = (GAPIimageSaver)heroDetailImage.Tag;
		}

		private void heroesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HeroSaver hero = heroesListBox.SelectedItem as HeroSaver;
			if (hero == null)
				return;
			heroName.Text = hero.name;
			heroDescription.Text = hero.description;
			heroBaseCharakter.Tag = hero.basicCharakter;
			// The label shows the charakter's ToString, while its Tag keeps the object that
			// storeHero reads back.
			heroBaseCharakter.Text = hero.basicCharakter.ToString();
			heroMaxAbilitieCount.Value = hero.maxAbilityCount;
			heroTalentsRobustness.Value = hero.talentsRobustness;
			heroTalentsDexterity.Value = hero.talentsDexterity;
			heroTalentsConcentration.Value = hero.talentsConcentration;
			heroTalentsPower.Value = hero.talentsPower;
			// Setting a TrackBar's Value in code raises no Scroll event, so the number labels
			// beside the bars are set here by hand; for the same reason loading does not mark the
			// hero changed.
			heroTalentsRobustnessValue.Text = "" + hero.talentsRobustness;
			heroTalentsDexterityValue.Text = "" + hero.talentsDexterity;
			heroTalentsConcentrationValue.Text = "" + hero.talentsConcentration;
			heroTalentsPowerValue.Text = "" + hero.talentsPower;
			fillList(heroAssignedAbilities, hero.abilities);
			fillList(heroAssignedItems, hero.items);
			showImage(heroDetailImage, hero.detailPic);
			heroDescriptor.Text = hero.getDescription();
			// Cleared after all the assignments, so the freshly loaded hero counts as unchanged.
			changedHero = 0;
			butModifyHero.ForeColor = SystemColors.ControlText;
		}

		private void heroBaseCharakters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The shared descriptor shows the description of whichever entry was picked last in
			// any of the tab's lists.
			if (heroBaseCharakters.SelectedItem != null)
				heroDescriptor.Text = ((CharakterSaver)heroBaseCharakters.SelectedItem).getDescription();
		}

		private void butHeroBaseOnSelectedCharakter_Click(object sender, System.EventArgs e)
		{
			if (heroBaseCharakters.SelectedItem == null)
				return;
			// Only this button stores the picked charakter in the label's Tag; a selection in
			// heroBaseCharakters alone just shows its description.
			heroBaseCharakter.Tag = heroBaseCharakters.SelectedItem;
			heroBaseCharakter.Text = heroBaseCharakters.SelectedItem.ToString();
			heroModified(sender, e);
		}

		private void heroAvailableAbilities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (heroAvailableAbilities.SelectedItem != null)
				heroDescriptor.Text = ((HeroAbilitySaver)heroAvailableAbilities.SelectedItem).getDescription();
		}

		private void heroAssignedAbilities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (heroAssignedAbilities.SelectedItem != null)
				heroDescriptor.Text = ((HeroAbilitySaver)heroAssignedAbilities.SelectedItem).getDescription();
		}

		private void heroAvailableItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (heroAvailableItems.SelectedItem != null)
				heroDescriptor.Text = ((HeroItemSaver)heroAvailableItems.SelectedItem).getDescription();
		}

		private void heroAssignedItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (heroAssignedItems.SelectedItem != null)
				heroDescriptor.Text = ((HeroItemSaver)heroAssignedItems.SelectedItem).getDescription();
		}

		private void butHeroAddAbility_Click(object sender, System.EventArgs e)
		{
			// An ability that is already assigned is not added a second time.
			if (heroAvailableAbilities.SelectedItem == null || heroAssignedAbilities.Items.Contains(heroAvailableAbilities.SelectedItem))
				return;
			heroAssignedAbilities.Items.Add(heroAvailableAbilities.SelectedItem);
			heroModified(sender, e);
		}

		private void butHeroRemoveAbility_Click(object sender, System.EventArgs e)
		{
			if (heroAssignedAbilities.SelectedItem == null)
				return;
			heroAssignedAbilities.Items.Remove(heroAssignedAbilities.SelectedItem);
			heroModified(sender, e);
		}

		private void butHeroAddItem_Click(object sender, System.EventArgs e)
		{
			// Same duplicate rule as for abilities: an assigned item is not added again.
			if (heroAvailableItems.SelectedItem == null || heroAssignedItems.Items.Contains(heroAvailableItems.SelectedItem))
				return;
			heroAssignedItems.Items.Add(heroAvailableItems.SelectedItem);
			heroModified(sender, e);
		}

		private void butHeroRemoveItem_Click(object sender, System.EventArgs e)
		{
			if (heroAssignedItems.SelectedItem == null)
				return;
			heroAssignedItems.Items.Remove(heroAssignedItems.SelectedItem);
			heroModified(sender, e);
		}

		private void heroTalentsRobustness_Scroll(object sender, System.EventArgs e)
		{
			// Keeps the number label in step with the bar while the user drags it.
			heroTalentsRobustnessValue.Text = "" + heroTalentsRobustness.Value;
			heroModified(sender, e);
		}

		private void heroTalentsDexterity_Scroll(object sender, System.EventArgs e)
		{
			heroTalentsDexterityValue.Text = "" + heroTalentsDexterity.Value;
			heroModified(sender, e);
		}

		private void heroTalentsConcentration_Scroll(object sender, System.EventArgs e)
		{
			heroTalentsConcentrationValue.Text = "" + heroTalentsConcentration.Value;
			heroModified(sender, e);
		}

		private void heroTalentsPower_Scroll(object sender, System.EventArgs e)
		{
			heroTalentsPowerValue.Text = "" + heroTalentsPower.Value;
			heroModified(sender, e);
		}

		private void heroDetailImage_Click(object sender, System.EventArgs e)
		{
			// heroModified runs only when chooseImageOf returns true; the image must have the
			// detail size given by the two constants.
			if (chooseImageOf(heroDetailImage, Constants.DETAIL_PIXELS_H, Constants.DETAIL_PIXELS_V))
				heroModified(sender, e);
		}

		/// <summary>
		/// Shared by all the tab's hero controls; sender and e are not used. changedHero stays 1
		/// until another hero is loaded.
		/// </summary>
		private void heroModified(object sender, System.EventArgs e)
		{
			changedHero = 1;
			butModifyHero.ForeColor = Color.Red;
		}

		private void butHeroItemAdd_Click(object sender, System.EventArgs e)
		{
			// A new HeroItemSaver filled from the form is appended to library.heroItems and then
			// selected, which reloads the form from it.
			HeroItemSaver item = new HeroItemSaver();
			storeHeroItem(item);
			library.heroItems.Add(item);
			updateLists(heroTab);
			heroItemsListBox.SelectedItem = item;
		}

		private void butHeroItemModify_Click(object sender, System.EventArgs e)
		{
			// Without a selected item there is nothing to change in place.
			HeroItemSaver item = heroItemsListBox.SelectedItem as HeroItemSaver;
			if (item == null)
				return;
			// changed in place, so the heroes that hold this item keep it
			storeHeroItem(item);
			updateLists(heroTab);
			heroItemsListBox.SelectedItem = item;
		}

		private void butDeleteHeroItem_Click(object sender, System.EventArgs e)
		{
			if (heroItemsListBox.SelectedItem == null)
				return;
			library.heroItems.Remove(heroItemsListBox.SelectedItem);
			updateLists(heroTab);
		}

		private void storeHeroItem(HeroItemSaver item)
		{
			item.name = heroItemName.Text;
			item.description = heroItemDescription.Text;
			// With no type selected SelectedIndex is -1; Max turns it into 0. The combo's entries
			// must follow HeroItemType's order, because the index is cast straight to the enum
			// here and back in heroItemsListBox_SelectedIndexChanged.
			item.type = (HeroItemType)System.Math.Max(0, heroItemType.SelectedIndex);
			item.image = (GAPIimageSaver)heroItemImage.Tag;
			// A new list over the listed virtues, so removing one from the list box later leaves
			// the stored item alone.
			item.virtues = new ArrayList(heroItemVirtues.Items);
		}

		private void heroItemsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HeroItemSaver item = heroItemsListBox.SelectedItem as HeroItemSaver;
			if (item == null)
				return;
			heroItemName.Text = item.name;
			heroItemDescription.Text = item.description;
			// The reverse of the cast in storeHeroItem: the enum value becomes the combo's index.
			heroItemType.SelectedIndex = (int)item.type;
			showImage(heroItemImage, item.image);
			fillList(heroItemVirtues, item.virtues);
			heroDescriptor.Text = item.getDescription();
			// Cleared last, so the loaded item counts as unchanged.
			changedHeroItem = 0;
			butHeroItemModify.ForeColor = SystemColors.ControlText;
		}

		private void butAddVirtue_Click(object sender, System.EventArgs e)
		{
			// Without an effect the index would be -1, which is no ItemEffect, so the virtue is
			// refused.
			if (heroItemVirtueType.SelectedIndex < 0)
			{
				MessageBox.Show("Please select the affected value.");
				return;
			}
			HeroItemSaver.HeroItemVirtue virtue = new HeroItemSaver.HeroItemVirtue();
			virtue.itemEffect = (ItemEffect)heroItemVirtueType.SelectedIndex;
			// When the text is no short, TryParse leaves amount at 0 and the virtue is still
			// added; for example "12a" gives an amount of 0.
			short.TryParse(heroItemAmount.Text, out virtue.amount);
			// the entries of the list are the numbers 0 to 9
			virtue.enhancables = (byte)System.Math.Max(0, heroItemEnhanceTimes.SelectedIndex);
			heroItemVirtues.Items.Add(virtue);
			heroItemModified(sender, e);
		}

		private void butHeroItemRemoveVirtue_Click(object sender, System.EventArgs e)
		{
			if (heroItemVirtues.SelectedItem == null)
				return;
			heroItemVirtues.Items.Remove(heroItemVirtues.SelectedItem);
			heroItemModified(sender, e);
		}

		private void heroItemVirtues_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selecting a virtue only fills the inputs, so a similar one can be added; it marks
			// nothing as changed.
			HeroItemSaver.HeroItemVirtue virtue = heroItemVirtues.SelectedItem as HeroItemSaver.HeroItemVirtue;
			if (virtue == null)
				return;
			heroItemVirtueType.SelectedIndex = (int)virtue.itemEffect;
			heroItemAmount.Text = "" + virtue.amount;
			// The stored byte goes straight back in as the list index.
			heroItemEnhanceTimes.SelectedIndex = virtue.enhancables;
		}

		private void heroItemImage_Click(object sender, System.EventArgs e)
		{
			// Passes 0 and 0 as the sizes, where the hero's detail image passes the detail
			// constants.
			if (chooseImageOf(heroItemImage, 0, 0))
				heroItemModified(sender, e);
		}

		private void heroItemModified(object sender, System.EventArgs e)
		{
			// Mirrors heroModified for the item editor.
			changedHeroItem = 1;
			butHeroItemModify.ForeColor = Color.Red;
		}
	}
}
