namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Tiles / GraphicObjects / DecoLivings'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butChangeTileTypeColor_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoLivingAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoLivingModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoMoveDown_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoMoveLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoMoveRight_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoMoveUp_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoStandDown_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoStandLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoStandRight_Click(object sender, System.EventArgs e)
		{
		}

		private void butDecoStandUp_Click(object sender, System.EventArgs e)
		{
		}

		private void butDeleteDecoLiving_Click(object sender, System.EventArgs e)
		{
		}

		private void butRemoveTransition_Click(object sender, System.EventArgs e)
		{
		}

		private void butTileTypeAddAsNew_Click(object sender, System.EventArgs e)
		{
		}

		private void butTileTypeDelete_Click(object sender, System.EventArgs e)
		{
		}

		private void butTileTypeModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butTransitionAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void butUpdateTransitionPreview_Click(object sender, System.EventArgs e)
		{
		}

		private void decoLivingListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void labDecoMoveShowDown_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoMoveShowLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoMoveShowRight_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoMoveShowUp_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoStandShowDown_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoStandShowLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoStandShowRight_Click(object sender, System.EventArgs e)
		{
		}

		private void labDecoStandShowUp_Click(object sender, System.EventArgs e)
		{
		}

		private void tileTypeListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void tileTypeModified(object sender, System.EventArgs e)
		{
		}

		private void tileTypeTransitsOver_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
