namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Skin'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void btnExportSkin_Click(object sender, System.EventArgs e)
		{
		}

		private void btnSkinTextColor_Click(object sender, System.EventArgs e)
		{
		}

		private void skinAct1Pressed_Click(object sender, System.EventArgs e)
		{
		}

		private void skinAct1_Click(object sender, System.EventArgs e)
		{
		}

		private void skinAct2Pressed_Click(object sender, System.EventArgs e)
		{
		}

		private void skinAct2_Click(object sender, System.EventArgs e)
		{
		}

		private void skinActiveCharCursor_Click(object sender, System.EventArgs e)
		{
		}

		private void skinBackGround_Click(object sender, System.EventArgs e)
		{
		}

		private void skinBigFont_Click(object sender, System.EventArgs e)
		{
		}

		private void skinEndTurnPressed_Click(object sender, System.EventArgs e)
		{
		}

		private void skinEndTurn_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowAct1_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowAct2_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowBoth_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowHitZone_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowMove_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowPath_Click(object sender, System.EventArgs e)
		{
		}

		private void skinGlowPossibleTarget_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMediumFont_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMenu_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMiniButtonPressed_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMiniButton_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMovePressed_Click(object sender, System.EventArgs e)
		{
		}

		private void skinMove_Click(object sender, System.EventArgs e)
		{
		}

		private void skinSelectionCursor_Click(object sender, System.EventArgs e)
		{
		}

		private void skinSmallFont_Click(object sender, System.EventArgs e)
		{
		}

		private void skinSnook_Click(object sender, System.EventArgs e)
		{
		}
	}
}
