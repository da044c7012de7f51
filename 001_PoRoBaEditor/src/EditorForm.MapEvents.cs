namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'MapEvents / HeroAbilities'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butAddNewMapEvent_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilityAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilityDelete_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilityModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilitySetImage_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilityTakeThisAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butHeroAbilityTakeThisCharakter_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapEventImage_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapEventTakeThisAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapEventTakeThisCharakter_Click(object sender, System.EventArgs e)
		{
		}

		private void butMenuEventDelete_Click(object sender, System.EventArgs e)
		{
		}

		private void butModifyMapEvent_Click(object sender, System.EventArgs e)
		{
		}

		private void heroAbilityImageShow_Click(object sender, System.EventArgs e)
		{
		}

		private void heroAbilityListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapEventAvailableActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapEventAvailableCharakters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapEventModified(object sender, System.EventArgs e)
		{
		}

		private void mapEventShow_Click(object sender, System.EventArgs e)
		{
		}

		private void mapEventsListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void modifiedHeroAbility(object sender, System.EventArgs e)
		{
		}
	}
}
