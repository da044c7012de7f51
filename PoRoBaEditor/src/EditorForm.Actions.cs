/*
 * Handles the Actions tab of the editor form: an action and a temporary effect are edited in
 * controls, copied into saver objects by readAction and readTempEffect, shown again by showAction
 * and the effect list handler, and kept in library.actions and library.tempEffex. Add as new
 * validates a fresh saver and appends it; modify validates a fresh saver first and only then
 * rewrites the selected one in place. Each edit raises a change counter and colours the save
 * buttons blue, and actionSaved or tempEffectSaved clears both. Images for an action are picked in
 * the shared imageCreator dialog, locked to tile size, and held in three fields until the action
 * is read.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Actions'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		/// <summary>
		/// the images of the action being edited; they go into the action on add or modify
		/// </summary>
		GAPIimageSaver currentInitiatorEffect;
		GAPIimageSaver currentTargetEffect;
		GAPIimageSaver currentProjectile;

		/// <summary>
		/// Counts the edits since the action was shown or saved; its save buttons turn blue.
		/// </summary>
		private void actionModified(object sender, System.EventArgs e)
		{
			// Stops at byte.MaxValue so the count can't wrap around to 0 and look unchanged.
			if (changedAction < byte.MaxValue)
				changedAction++;
			butActionModify.BackColor = Color.DodgerBlue;
			butActionAddAsNew.BackColor = Color.DodgerBlue;
		}

		private void hitZoneChanged()
		{
			// Reports a hit zone edit as an action edit, with the selector as sender.
			actionModified(hitZoneSelector, EventArgs.Empty);
		}

		private void actionSaved()
		{
			changedAction = 0;
			butActionModify.BackColor = SystemColors.Control;
			butActionAddAsNew.BackColor = SystemColors.Control;
		}

		private void tempEffectModified(object sender, System.EventArgs e)
		{
			if (changedTempEffect < byte.MaxValue)
				changedTempEffect++;
			butTeStatModify.BackColor = Color.DodgerBlue;
			butTeStatAddAsNew.BackColor = Color.DodgerBlue;
		}

		private void tempEffectSaved()
		{
			changedTempEffect = 0;
			butTeStatModify.BackColor = SystemColors.Control;
			butTeStatAddAsNew.BackColor = SystemColors.Control;
		}

		/// <summary>
		/// per mille, shown in percent
		/// </summary>
		private void actionsCriticalHitPossibility_Scroll(object sender, System.EventArgs e)
		{
			// Integer division and remainder split the value: 25 shows as 2.5.
			labActionsCriticalHitValue.Text = actionsCriticalHitPossibility.Value / 10 + "." + actionsCriticalHitPossibility.Value % 10;
		}

		/// <summary>
		/// the map's critical hit armor factor, in tenths
		/// </summary>
		private void critHitArmor_Scroll(object sender, System.EventArgs e)
		{
			// Same split, so 15 shows as 1.5; the change also marks the map as modified.
			labMapCritArmorValue.Text = critHitArmor.Value / 10 + "." + critHitArmor.Value % 10;
			mapModified(sender, e);
		}

		/// <summary>
		/// Plays the frames of the image in the label and leaves its first frame there.
		/// </summary>
		private void showActionImage(Label show, GAPIimageSaver image)
		{
			if (image == null)
			{
				show.Image = null;
				return;
			}
			// Frames are drawn straight onto the label, one per entry of PicPaths, each held for
			// Constants.ANIMATION_DELAY milliseconds while the UI thread sleeps, so 10 frames hold
			// the form for half a second.
			Graphics g = show.CreateGraphics();
			for (int i = 0; i < image.PicPaths.Length; i++)
			{
				// The background is filled first so the previous frame doesn't show through.
				g.FillRectangle(new SolidBrush(show.BackColor), 0, 0, show.Width, show.Height);
				g.DrawImage(image.getBitmap(), 0, 0);
				image.update();
				Thread.Sleep(Constants.ANIMATION_DELAY);
			}
			g.Dispose();
			// The drawn frames aren't kept; setting the first frame as Image and refreshing leaves
			// a still picture after the loop.
			show.Image = image.getFirstFrame().getBitmap();
			show.Refresh();
		}

		private void actionsGEInitiatorShow_Click(object sender, System.EventArgs e)
		{
			showActionImage(actionsGEInitiatorShow, currentInitiatorEffect);
		}

		private void actionsGETargetShow_Click(object sender, System.EventArgs e)
		{
			showActionImage(actionsGETargetShow, currentTargetEffect);
		}

		private void actionsProjectileShow_Click(object sender, System.EventArgs e)
		{
			showActionImage(actionsProjectileShow, currentProjectile);
		}

		/// <summary>
		/// Lets the user choose an image of one tile through the image dialog, starting from the
		/// given one; returns it, or null when the dialog was cancelled.
		/// </summary>
		private GAPIimageSaver chooseActionImage(GAPIimageSaver start)
		{
			// With a current image the dialog is reset to it, otherwise to its empty state.
			if (start != null)
				imageCreator.reset(start);
			else
				imageCreator.reset();
			// The size lock is lifted right after the dialog closes so it doesn't hold for other
			// uses of imageCreator.
			imageCreator.lockOnSize(Constants.TILE_SIZE, Constants.TILE_SIZE);
			DialogResult result = imageCreator.ShowDialog();
			imageCreator.unlockSize();
			// Any result other than OK counts as cancelled.
			if (result != DialogResult.OK)
				return null;
			return imageCreator.getGAPIimageSaver();
		}

		private void butActionInitEffect_Click(object sender, System.EventArgs e)
		{
			// On cancel the old image, its preview and the change counter stay as they were; the
			// next two handlers work the same way.
			GAPIimageSaver chosen = chooseActionImage(currentInitiatorEffect);
			if (chosen == null) return;
			currentInitiatorEffect = chosen;
			showActionImage(actionsGEInitiatorShow, currentInitiatorEffect);
			actionModified(sender, e);
		}

		private void butActionTargetEffect_Click(object sender, System.EventArgs e)
		{
			GAPIimageSaver chosen = chooseActionImage(currentTargetEffect);
			if (chosen == null) return;
			currentTargetEffect = chosen;
			showActionImage(actionsGETargetShow, currentTargetEffect);
			actionModified(sender, e);
		}

		private void butActionProjectile_Click(object sender, System.EventArgs e)
		{
			GAPIimageSaver chosen = chooseActionImage(currentProjectile);
			if (chosen == null) return;
			currentProjectile = chosen;
			showActionImage(actionsProjectileShow, currentProjectile);
			actionModified(sender, e);
		}

		/// <summary>
		/// Writes the values of the tab into the action.
		/// </summary>
		private void readAction(ActionSaver action)
		{
			action.name = actionsName.Text;
			action.description = actionsDescription.Text;
			// The casts match the saver's field types: short for costs, attack points and critical
			// chance, ushort for damages.
			action.apCost = (short)actionsApCost.Value;
			action.spCost = (short)actionsSpCost.Value;
			action.range = (byte)actionsRange.Value;
			action.hitZone = hitZoneSelector.getSelection();
			action.ignoresCharakters = actionsShootsThroughCharakters.Checked;
			action.ignoresLandscape = actionsShootsThroughLandscape.Checked;
			action.hitsEnemies = actionsHitsEnemies.Checked;
			action.hitsTeamMates = actionsHitsTeamMates.Checked;
			action.attackPoints = (short)actionsAttackPoints.Value;
			action.criticalHitPossibility = (short)actionsCriticalHitPossibility.Value;

			action.attacks = actionsAttacks.Checked;
			// Damage order is blunt, sharp, elemental, magic, the order of
			// Constants.atmIndexToString.
			action.minDamages = new ushort[] { (ushort)actionsMinDamageBlunt.Value, (ushort)actionsMinDamageSharp.Value,
				(ushort)actionsMinDamageElemental.Value, (ushort)actionsMinDamageMagic.Value };
			action.maxDamages = new ushort[] { (ushort)actionsMaxDamageBlunt.Value, (ushort)actionsMaxDamageSharp.Value,
				(ushort)actionsMaxDamageElemental.Value, (ushort)actionsMaxDamageMagic.Value };

			action.heals = actionsHeals.Checked;
			action.minHpHealing = (short)actionsHpHealMin.Value;
			action.maxHpHealing = (short)actionsHpHealMax.Value;
			action.minSpHealing = (short)actionsSpHealMin.Value;
			action.maxSpHealing = (short)actionsSpHealMax.Value;
			action.removesTempEffex = actionsRemoveTempEffex.Checked;

			action.hasTemporaryEffect = actionsHasTempEffect.Checked;
			// An empty selection (-1) is stored as type 0.
			action.teAttackType = (byte)Math.Max(0, actionsTeType.SelectedIndex);
			// Stored by reference, so a later modify of that effect in the list shows in the
			// action too.
			action.tempEffect = currentlyAssignedTempEffect;

			// Images go in by reference as well; the three fields keep pointing at them after
			// saving.
			action.initiatorEffect = currentInitiatorEffect;
			action.onNonTargets = actionsGEonNonTarget.Checked;
			action.onNonAffected = actionsGEonNonAffected.Checked;
			action.targetEffect = currentTargetEffect;
			action.projectile = currentProjectile;
		}

		/// <summary>
		/// Shows the values of the action in the tab.
		/// </summary>
		private void showAction(ActionSaver action)
		{
			actionsName.Text = action.name;
			actionsDescription.Text = action.description;
			// NumericUpDown.Value throws when a value lies outside the control's Minimum and
			// Maximum, so those bounds must cover every saved value.
			actionsApCost.Value = action.apCost;
			actionsSpCost.Value = action.spCost;
			actionsRange.Value = action.range;
			hitZoneSelector.setSelection(action.hitZone);
			actionsShootsThroughCharakters.Checked = action.ignoresCharakters;
			actionsShootsThroughLandscape.Checked = action.ignoresLandscape;
			actionsHitsEnemies.Checked = action.hitsEnemies;
			actionsHitsTeamMates.Checked = action.hitsTeamMates;
			actionsAttackPoints.Value = action.attackPoints;
			actionsCriticalHitPossibility.Value = action.criticalHitPossibility;
			// Setting Value in code doesn't raise Scroll, so the handler is called directly to
			// update the percent label.
			actionsCriticalHitPossibility_Scroll(actionsCriticalHitPossibility, EventArgs.Empty);

			actionsAttacks.Checked = action.attacks;
			actionsMinDamageBlunt.Value = action.minDamages[0];
			actionsMinDamageSharp.Value = action.minDamages[1];
			actionsMinDamageElemental.Value = action.minDamages[2];
			actionsMinDamageMagic.Value = action.minDamages[3];
			actionsMaxDamageBlunt.Value = action.maxDamages[0];
			actionsMaxDamageSharp.Value = action.maxDamages[1];
			actionsMaxDamageElemental.Value = action.maxDamages[2];
			actionsMaxDamageMagic.Value = action.maxDamages[3];

			actionsHeals.Checked = action.heals;
			actionsHpHealMin.Value = action.minHpHealing;
			actionsHpHealMax.Value = action.maxHpHealing;
			actionsSpHealMin.Value = action.minSpHealing;
			actionsSpHealMax.Value = action.maxSpHealing;
			actionsRemoveTempEffex.Checked = action.removesTempEffex;

			actionsHasTempEffect.Checked = action.hasTemporaryEffect;
			// teAttackType must be a valid index of the combo box, or SelectedIndex throws.
			actionsTeType.SelectedIndex = action.teAttackType;
			currentlyAssignedTempEffect = action.tempEffect;
			labActionChosenTempEffect.Text = currentlyAssignedTempEffect == null ? "No Temporary Effect chosen" : currentlyAssignedTempEffect.name;

			currentInitiatorEffect = action.initiatorEffect;
			actionsGEonNonTarget.Checked = action.onNonTargets;
			actionsGEonNonAffected.Checked = action.onNonAffected;
			currentTargetEffect = action.targetEffect;
			currentProjectile = action.projectile;
			// Only the first frame is shown; the animation plays when the label is clicked.
			actionsGEInitiatorShow.Image = currentInitiatorEffect == null ? null : currentInitiatorEffect.getFirstFrame().getBitmap();
			actionsGETargetShow.Image = currentTargetEffect == null ? null : currentTargetEffect.getFirstFrame().getBitmap();
			actionsProjectileShow.Image = currentProjectile == null ? null : currentProjectile.getFirstFrame().getBitmap();
			// Called last so that anything the assignments above counted as edits is cleared, and
			// the shown action counts as unchanged.
			actionSaved();
		}

		/// <summary>
		/// Reads the tab into a new action; shows what is missing and returns null if it is not
		/// complete.
		/// </summary>
		private ActionSaver readCheckedAction()
		{
			ActionSaver action = new ActionSaver();
			// A fresh saver is filled so that a failed check never touches the library.
			readAction(action);
			// An empty string means the action passed; otherwise it lists the problems.
			string error = action.checkForCorrectness();
			if (error.Length > 0)
			{
				MessageBox.Show("The action can't be saved:\n" + error, "incomplete action");
				return null;
			}
			return action;
		}

		private void butActionAddAsNew_Click(object sender, System.EventArgs e)
		{
			ActionSaver action = readCheckedAction();
			if (action == null) return;
			library.actions.Add(action);
			updateLists(actionsTab);
			// The new action is taken to be the last list entry, which holds only if updateLists
			// lists actions in library order.
			actionsListBox.SelectedIndex = library.actions.Count - 1;
			actionSaved();
		}

		/// <summary>
		/// Changes the selected action itself, so charakters, events and abilities that use it
		/// get the change too.
		/// </summary>
		private void butActionModify_Click(object sender, System.EventArgs e)
		{
			int index = actionsListBox.SelectedIndex;
			if (index < 0)
			{
				MessageBox.Show("Select the action to modify.");
				return;
			}
			// The checked copy is thrown away; only after it passes is the stored saver rewritten
			// from the same controls, so its identity, and every reference to it, stays.
			if (readCheckedAction() == null) return;
			readAction((ActionSaver)library.actions[index]);
			updateLists(actionsTab);
			actionsListBox.SelectedIndex = index;
			actionSaved();
		}

		private void butDeleteAction_Click(object sender, System.EventArgs e)
		{
			if (actionsListBox.SelectedIndex < 0) return;
			// The list box index is used as the index into library.actions, so both must hold the
			// same order.
			library.actions.RemoveAt(actionsListBox.SelectedIndex);
			updateLists(actionsTab);
		}

		private void actionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (actionsListBox.SelectedIndex < 0) return;
			// Replaces the tab's contents, unsaved edits included.
			showAction((ActionSaver)actionsListBox.SelectedItem);
		}

		/// <summary>
		/// The effect selected in the list becomes the temporary effect of the action being edited.
		/// </summary>
		private void butSetTeStatToAction_Click(object sender, System.EventArgs e)
		{
			if (teStatListBox.SelectedIndex < 0)
			{
				MessageBox.Show("Select a temporary effect first.");
				return;
			}
			// The library's own saver is assigned, not a copy.
			currentlyAssignedTempEffect = (TemporaryEffectSaver)teStatListBox.SelectedItem;
			labActionChosenTempEffect.Text = currentlyAssignedTempEffect.name;
			// Ticking the box makes readAction store the effect as present.
			actionsHasTempEffect.Checked = true;
			actionModified(sender, e);
		}

		private void readTempEffect(TemporaryEffectSaver effect)
		{
			effect.name = teStatName.Text;
			effect.description = teStatDescription.Text;
			effect.duration = (ushort)teStatDuration.Value;
			// The decimal Values are narrowed by the casts; the regeneration changes become float.
			effect.hpRoundChange = (short)teRoundlyHpChange.Value;
			effect.spRoundChange = (short)teRoundlySpChange.Value;
			effect.changesTeam = teStatChangesTeam.Checked;
			effect.armorChange = (short)teStatArmorChange.Value;
			effect.epChange = (short)teStatEpChange.Value;
			effect.maxHpChange = (short)teStatMaxHpChange.Value;
			effect.maxSpChange = (short)teStatMaxSpChange.Value;
			effect.maxApChange = (short)teStatMaxApChange.Value;
			effect.speedChange = (short)teStatSpeedChange.Value;
			effect.seeRangeChange = (short)teStatSeeRangeChange.Value;
			effect.hpRegChange = (float)teStatHpRegChange.Value;
			effect.spRegChange = (float)teStatSpRegChange.Value;
		}

		/// <summary>
		/// Reads the effect part of the tab into a new effect; shows what is missing and returns
		/// null if it is not complete.
		/// </summary>
		private TemporaryEffectSaver readCheckedTempEffect()
		{
			TemporaryEffectSaver effect = new TemporaryEffectSaver();
			readTempEffect(effect);
			string error = effect.checkForCorrectness();
			if (error.Length > 0)
			{
				MessageBox.Show("The temporary effect can't be saved:\n" + error, "incomplete temporary effect");
				return null;
			}
			return effect;
		}

		private void butTeStatAddAsNew_Click(object sender, System.EventArgs e)
		{
			TemporaryEffectSaver effect = readCheckedTempEffect();
			if (effect == null) return;
			library.tempEffex.Add(effect);
			updateLists(actionsTab);
			teStatListBox.SelectedIndex = library.tempEffex.Count - 1;
			tempEffectSaved();
		}

		/// <summary>
		/// Changes the selected effect itself, so the actions bound to it get the change too.
		/// </summary>
		private void butTeStatModify_Click(object sender, System.EventArgs e)
		{
			int index = teStatListBox.SelectedIndex;
			if (index < 0)
			{
				MessageBox.Show("Select the temporary effect to modify.");
				return;
			}
			if (readCheckedTempEffect() == null) return;
			// Rewritten in place, so every action holding this effect sees the change.
			readTempEffect((TemporaryEffectSaver)library.tempEffex[index]);
			updateLists(actionsTab);
			teStatListBox.SelectedIndex = index;
			// The label is reread because the assigned effect may be the one just renamed.
			if (currentlyAssignedTempEffect != null)
				labActionChosenTempEffect.Text = currentlyAssignedTempEffect.name;
			tempEffectSaved();
		}

		private void butTeStatDelete_Click(object sender, System.EventArgs e)
		{
			if (teStatListBox.SelectedIndex < 0) return;
			// Actions that hold the deleted effect keep their reference to it.
			library.tempEffex.RemoveAt(teStatListBox.SelectedIndex);
			updateLists(actionsTab);
		}

		private void teStatListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (teStatListBox.SelectedIndex < 0) return;
			TemporaryEffectSaver effect = (TemporaryEffectSaver)teStatListBox.SelectedItem;
			teStatName.Text = effect.name;
			teStatDescription.Text = effect.description;
			// Values outside a control's bounds throw here, as in showAction.
			teStatDuration.Value = effect.duration;
			teRoundlyHpChange.Value = effect.hpRoundChange;
			teRoundlySpChange.Value = effect.spRoundChange;
			teStatChangesTeam.Checked = effect.changesTeam;
			teStatArmorChange.Value = effect.armorChange;
			teStatEpChange.Value = effect.epChange;
			teStatMaxHpChange.Value = effect.maxHpChange;
			teStatMaxSpChange.Value = effect.maxSpChange;
			teStatMaxApChange.Value = effect.maxApChange;
			teStatSpeedChange.Value = effect.speedChange;
			teStatSeeRangeChange.Value = effect.seeRangeChange;
			teStatHpRegChange.Value = (decimal)effect.hpRegChange;
			teStatSpRegChange.Value = (decimal)effect.spRegChange;
			// Loading counts as saved, so the effect's buttons return to their normal colour.
			tempEffectSaved();
		}

		/// <summary>
		/// A click on the label "Select HitZone" starts the hit zone anew with only its center.
		/// </summary>
		private void labSelectHitZone_Click(object sender, System.EventArgs e)
		{
			// A single (0, 0) entry leaves only the target field in the zone.
			hitZoneSelector.setSelection(new CoordinateSaver[] { new CoordinateSaver(0, 0) });
		}
	}
}
