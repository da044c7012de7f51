namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Hero'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butAddAsNewHero_Click(object sender, System.EventArgs e)
		{
		}

		private void butAddVirtue_Click(object sender, System.EventArgs e)
		{
		}

		private void butDeleteHeroItem_Click(object sender, System.EventArgs e)
		{
		}

		private void butDeleteHero_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAddAbility_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAddItem_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroBaseOnSelectedCharakter_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroItemAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroItemModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroItemRemoveVirtue_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroRemoveAbility_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroRemoveItem_Click(object sender, System.EventArgs e)
		{
		}

		private void butModifyHero_Click(object sender, System.EventArgs e)
		{
		}

		private void heroAssignedAbilities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroAssignedItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroAvailableAbilities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroAvailableItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroBaseCharakters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroDetailImage_Click(object sender, System.EventArgs e)
		{
		}

		private void heroItemImage_Click(object sender, System.EventArgs e)
		{
		}

		private void heroItemModified(object sender, System.EventArgs e)
		{
		}

		private void heroItemVirtues_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroItemsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void heroModified(object sender, System.EventArgs e)
		{
		}

		private void heroTalentsConcentration_Scroll(object sender, System.EventArgs e)
		{
		}

		private void heroTalentsDexterity_Scroll(object sender, System.EventArgs e)
		{
		}

		private void heroTalentsPower_Scroll(object sender, System.EventArgs e)
		{
		}

		private void heroTalentsRobustness_Scroll(object sender, System.EventArgs e)
		{
		}

		private void heroesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
