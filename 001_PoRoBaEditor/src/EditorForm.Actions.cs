namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Actions'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		private void actionModified(object sender, System.EventArgs e)
		{
		}

		private void actionsCriticalHitPossibility_Scroll(object sender, System.EventArgs e)
		{
		}

		private void actionsGEInitiatorShow_Click(object sender, System.EventArgs e)
		{
		}

		private void actionsGETargetShow_Click(object sender, System.EventArgs e)
		{
		}

		private void actionsProjectileShow_Click(object sender, System.EventArgs e)
		{
		}

		private void butActionAddAsNew_Click(object sender, System.EventArgs e)
		{
		}

		private void butActionInitEffect_Click(object sender, System.EventArgs e)
		{
		}

		private void butActionModify_Click(object sender, System.EventArgs e)
		{
		}

		private void butActionProjectile_Click(object sender, System.EventArgs e)
		{
		}

		private void butActionTargetEffect_Click(object sender, System.EventArgs e)
		{
		}

		private void butDeleteAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butSetTeStatToAction_Click(object sender, System.EventArgs e)
		{
		}

		private void butTeStatAddAsNew_Click(object sender, System.EventArgs e)
		{
		}

		private void butTeStatDelete_Click(object sender, System.EventArgs e)
		{
		}

		private void butTeStatModify_Click(object sender, System.EventArgs e)
		{
		}

		private void critHitArmor_Scroll(object sender, System.EventArgs e)
		{
		}

		private void labSelectHitZone_Click(object sender, System.EventArgs e)
		{
		}

		private void teStatListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void tempEffectModified(object sender, System.EventArgs e)
		{
		}

		private void actionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
