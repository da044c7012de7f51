namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Charakter'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void butCharakterAddAsNew_Click(object sender, System.EventArgs e)
		{
		}

		private void butCharakterDeleteSelected_Click(object sender, System.EventArgs e)
		{
		}

		private void butCharakterModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butCharakterSetAsAction1_Click(object sender, System.EventArgs e)
		{
		}

		private void butCharakterSetAsAction2_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterATMblunt_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterATMelemental_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterATMmagic_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterATMsharp_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterActionSelectionListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void charakterComradeship_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterDetailPic_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterDirectionPicDown_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterDirectionPicLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterDirectionPicRight_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterDirectionPicUp_Click_1(object sender, System.EventArgs e)
		{
		}

		private void charakterEgoism_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterFierceness_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterFleeBorder_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterGotHurtPicDown_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterGotHurtPicLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterGotHurtPicRight_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterGotHurtPicUp_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterHpRegRate_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterMaxActionRange_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterModified(object sender, System.EventArgs e)
		{
		}

		private void charakterMovePicDown_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterMovePicLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterMovePicRight_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterMovePicUp_Click(object sender, System.EventArgs e)
		{
		}

		private void charakterObjectiveFactor_Scroll(object sender, System.EventArgs e)
		{
		}

		private void charakterSpRegRate_Scroll(object sender, System.EventArgs e)
		{
		}

		private void labCharakterAction1_Click(object sender, System.EventArgs e)
		{
		}

		private void labCharakterAction2_Click(object sender, System.EventArgs e)
		{
		}

		private void charaktersListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
