namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Campaign'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butAddAsNewCampaign_Click(object sender, System.EventArgs e)
		{
		}

		private void butAddStartAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignBriefing_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignDebriefing_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsAddHero_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsAddMap_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsAddStartCharakter_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsRemoveHero_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsRemoveMap_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsRemoveStartAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butCampaignsRemoveStartCharakter_Click(object sender, System.EventArgs e)
		{
		}

		private void butDeleteCampaign_Click(object sender, System.EventArgs e)
		{
		}

		private void butExportCampaign_Click(object sender, System.EventArgs e)
		{
		}

		private void butModifyCampaign_Click(object sender, System.EventArgs e)
		{
		}

		private void camActTypeName1_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void camActTypeName2_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void camActTypeName3_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void camActTypeName4_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void camApLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camGeneralLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camHerGeneralLevels_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camHerItemEnhancement_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camHerTalentLevels_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camSeeRange_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void camSkinName_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void camSpLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

		private void campaignModified(object sender, System.EventArgs e)
		{
		}

		private void campaignTab_Enter(object sender, System.EventArgs e)
		{
		}

		private void campaignsAssignedHeroes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAssignedMaps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAssignedStartActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAssignedStartCharaks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAvailableActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAvailableCharaks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAvailableHeroes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsAvailableMaps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void campaignsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
