namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Map'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butDeleteMap_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapAddAsNew_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapBriefing_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapDebriefing_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapSetTempEffect_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapSetUp_Click(object sender, System.EventArgs e)
		{
		}

		private void butMapTest_Click(object sender, System.EventArgs e)
		{
		}

		private void labMapsHTilesCount_Click(object sender, System.EventArgs e)
		{
		}

		private void mapBackstabFactor_Scroll(object sender, System.EventArgs e)
		{
		}

		private void mapCritDamageFactor_Scroll(object sender, System.EventArgs e)
		{
		}

		private void mapModified(object sender, System.EventArgs e)
		{
		}

		private void mapSideattackFactor_Scroll(object sender, System.EventArgs e)
		{
		}

		private void mapsHTilesCount_Leave(object sender, System.EventArgs e)
		{
		}

		private void mapsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapsObjectivesTeam1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapsObjectivesTeam2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapsObjectivesTeam3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapsObjectivesTeam4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void mapsSetRewardToObjective_Click(object sender, System.EventArgs e)
		{
		}

		private void mapsVTilesCount_Leave(object sender, System.EventArgs e)
		{
		}
	}
}
