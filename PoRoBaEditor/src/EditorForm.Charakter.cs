/*
 * Edits the library's charakters. fillCharakter copies every control of the tab into a
 * CharakterSaver and then runs its checkForCorrectness, and charaktersListBox_SelectedIndexChanged
 * copies a stored charakter back into the controls. Pictures are kept in the Tag of their labels,
 * set by showCharakterPic and chosen through the imageCreator dialog, while the two actions live
 * in currentlyAssignedAction1 and currentlyAssignedAction2. Edits go through charakterModified,
 * which counts them in changedCharakter and marks the group title; storing or showing a charakter
 * resets both. Add and modify store only a charakter that passes the check.
 */
using System;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Charakter'; the designer code wires them up.
	/// Each picture label holds its GAPIimageSaver in its Tag.
	/// </summary>
	public partial class EditorForm
	{
		/// <summary>
		/// The picture labels of one animation in the saver's direction order: 0 north, 1 east, 2 south, 3 west.
		/// </summary>
		private Label[] charakterStandLabels
		{
			get { return new Label[] { charakterStandPicUp, charakterStandPicRight, charakterStandPicDown, charakterStandPicLeft }; }
		}

		private Label[] charakterMoveLabels
		{
			// Same direction order as charakterStandLabels, and a new array is built on each get.
			get { return new Label[] { charakterMovePicUp, charakterMovePicRight, charakterMovePicDown, charakterMovePicLeft }; }
		}

		private Label[] charakterGotHurtLabels
		{
			get { return new Label[] { charakterGotHurtPicUp, charakterGotHurtPicRight, charakterGotHurtPicDown, charakterGotHurtPicLeft }; }
		}

		private void butCharakterAddAsNew_Click(object sender, System.EventArgs e)
		{
			CharakterSaver nuCharakter = new CharakterSaver();
			// An incomplete charakter has already been reported by fillCharakter and is not added.
			if (!fillCharakter(nuCharakter))
				return;
			library.charakters.Add(nuCharakter);
			updateLists(charaktersTab);
			// The new entry is last; selecting it runs charaktersListBox_SelectedIndexChanged,
			// which shows it again and clears the change mark.
			charaktersListBox.SelectedIndex = library.charakters.Count - 1;
		}

		private void butCharakterDeleteSelected_Click(object sender, System.EventArgs e)
		{
			if (charaktersListBox.SelectedIndex < 0)
				return;
			// The controls keep the removed charakter's values, so Add as new can store it again.
			library.charakters.RemoveAt(charaktersListBox.SelectedIndex);
			updateLists(charaktersTab);
		}

		private void butCharakterModify_Click(object sender, System.EventArgs e)
		{
			int index = charaktersListBox.SelectedIndex;
			if (index < 0)
			{
				MessageBox.Show("Please select the charakter to modify.");
				return;
			}
			// checked on a new saver first, so that a refused change leaves the entry as it was
			if (!fillCharakter(new CharakterSaver()))
				return;
			// the entry itself is changed, since maps, heroes and campaigns refer to it
			fillCharakter((CharakterSaver)library.charakters[index]);
			updateLists(charaktersTab);
			charaktersListBox.SelectedIndex = index;
		}

		/// <summary>
		/// Sets all values of the charakter from the tab's controls.
		/// </summary>
		/// <returns>false, after showing what is missing, if the charakter is not complete</returns>
		private bool fillCharakter(CharakterSaver charakter)
		{
			// Every field is written before the check, so the saver passed in is changed even when
			// false comes back.
			charakter.name = charakterName.Text;
			charakter.speed = (ushort)charakterSpeed.Value;
			charakter.maxHP = (ushort)charakterMaxHP.Value;
			charakter.maxAP = (ushort)charakterMaxAP.Value;
			charakter.maxSP = (ushort)charakterMaxSP.Value;
			charakter.evasionPoints = (ushort)charakterEP.Value;
			charakter.seeRange = (byte)charakterSeeRange.Value;
			charakter.basicArmor = (ushort)charakterBasicArmor.Value;
			charakter.seeThrough = charakterSeeThrough.Checked;
			// The order is blunt, sharp, elemental, magic; the list handler reads indexes 0 to 3
			// back into the same trackbars.
			charakter.resistencies = new Resistency[] { (Resistency)charakterATMblunt.Value, (Resistency)charakterATMsharp.Value,
				(Resistency)charakterATMelemental.Value, (Resistency)charakterATMmagic.Value };
			// the trackbars count in steps of 10 %
			charakter.hpRegRate = charakterHpRegRate.Value / 10f;
			charakter.spRegRate = charakterSpRegRate.Value / 10f;
			charakter.action1 = currentlyAssignedAction1;
			charakter.action2 = currentlyAssignedAction2;
			charakter.warns = charakterWarns.Checked;
			charakter.warnable = charakterWarnable.Checked;
			// in percent, as the game compares it with the hit points
			charakter.fleeBorder = (byte)charakterFleeBorder.Value;
			charakter.maxActionRange = (byte)charakterMaxActionRange.Value;
			// in tenths; the game divides them by 10
			charakter.egoism = (ushort)charakterEgoism.Value;
			charakter.comradeShip = (ushort)charakterComradeship.Value;
			charakter.fierceness = (ushort)charakterFierceness.Value;
			charakter.objectiveFactor = (ushort)charakterObjectiveFactor.Value;
			// Four directions, with index i taking label i of each getter; a label without a
			// picture gives null.
			for (int i = 0; i < 4; i++)
			{
				charakter.standPix[i] = (GAPIimageSaver)charakterStandLabels[i].Tag;
				charakter.movePix[i] = (GAPIimageSaver)charakterMoveLabels[i].Tag;
				charakter.gotHurtPix[i] = (GAPIimageSaver)charakterGotHurtLabels[i].Tag;
			}
			charakter.detailPic = (GAPIimageSaver)charakterDetailPic.Tag;

			// An empty string means nothing is missing; any other text is shown to the user.
			string errors = charakter.checkForCorrectness();
			if (errors.Length > 0)
			{
				MessageBox.Show("The charakter is not complete:\n" + errors, "ERROR");
				return false;
			}
			// Only a complete charakter resets the counter and the title, so a failed check leaves
			// the change mark in place.
			changedCharakter = 0;
			charakterGroup.Text = "Charakters";
			return true;
		}

		private void charaktersListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The cast gives null when nothing is selected, and then the controls stay as they
			// are.
			CharakterSaver charakter = (CharakterSaver)charaktersListBox.SelectedItem;
			if (charakter == null)
				return;
			charakterName.Text = charakter.name;
			charakterSpeed.Value = charakter.speed;
			charakterMaxHP.Value = charakter.maxHP;
			charakterMaxAP.Value = charakter.maxAP;
			charakterMaxSP.Value = charakter.maxSP;
			charakterEP.Value = charakter.evasionPoints;
			charakterSeeRange.Value = charakter.seeRange;
			charakterBasicArmor.Value = charakter.basicArmor;
			charakterSeeThrough.Checked = charakter.seeThrough;
			charakterATMblunt.Value = (int)charakter.resistencies[0];
			charakterATMsharp.Value = (int)charakter.resistencies[1];
			charakterATMelemental.Value = (int)charakter.resistencies[2];
			charakterATMmagic.Value = (int)charakter.resistencies[3];
			// Turns the stored rate back into trackbar steps, so 1.5 gives 15; Math.Round keeps a
			// float just under a whole step from being cut down a step by the cast.
			charakterHpRegRate.Value = (int)Math.Round(charakter.hpRegRate * 10);
			charakterSpRegRate.Value = (int)Math.Round(charakter.spRegRate * 10);
			charakterWarns.Checked = charakter.warns;
			charakterWarnable.Checked = charakter.warnable;
			charakterFleeBorder.Value = charakter.fleeBorder;
			charakterMaxActionRange.Value = charakter.maxActionRange;
			charakterEgoism.Value = charakter.egoism;
			charakterComradeship.Value = charakter.comradeShip;
			charakterFierceness.Value = charakter.fierceness;
			charakterObjectiveFactor.Value = charakter.objectiveFactor;
			currentlyAssignedAction1 = charakter.action1;
			currentlyAssignedAction2 = charakter.action2;
			// String concatenation shows an unset action as "Action 1: " with nothing after it.
			labCharakterAction1.Text = "Action 1: " + charakter.action1;
			labCharakterAction2.Text = "Action 2: " + charakter.action2;
			for (int i = 0; i < 4; i++)
			{
				showCharakterPic(charakterStandLabels[i], charakter.standPix[i]);
				showCharakterPic(charakterMoveLabels[i], charakter.movePix[i]);
				showCharakterPic(charakterGotHurtLabels[i], charakter.gotHurtPix[i]);
			}
			showCharakterPic(charakterDetailPic, charakter.detailPic);

			// Setting Value in code raises no Scroll event, so the handlers are called to refresh
			// the value labels. The last eight of them also call charakterModified, which is why
			// the reset below must follow them.
			charakterATMblunt_Scroll(sender, e);
			charakterATMsharp_Scroll(sender, e);
			charakterATMelemental_Scroll(sender, e);
			charakterATMmagic_Scroll(sender, e);
			charakterHpRegRate_Scroll(sender, e);
			charakterSpRegRate_Scroll(sender, e);
			charakterFleeBorder_Scroll(sender, e);
			charakterMaxActionRange_Scroll(sender, e);
			charakterEgoism_Scroll(sender, e);
			charakterComradeship_Scroll(sender, e);
			charakterFierceness_Scroll(sender, e);
			charakterObjectiveFactor_Scroll(sender, e);
			// what was shown is the stored entry, not a change
			changedCharakter = 0;
			charakterGroup.Text = "Charakters";
		}

		/// <summary>
		/// Keeps the picture in the label's Tag and shows it there.
		/// </summary>
		private void showCharakterPic(Label showIn, GAPIimageSaver pic)
		{
			showIn.Tag = pic;
			// A null picture clears both the label's image and its Tag, so fillCharakter reads
			// null for that direction.
			showIn.Image = pic == null ? null : pic.getBitmap();
		}

		/// <summary>
		/// Lets the user choose the picture of the label with the image dialog, at the given size.
		/// </summary>
		private void chooseCharakterPic(Label showIn, int width, int height)
		{
			// The dialog starts empty or from the label's current picture.
			if (showIn.Tag == null)
				imageCreator.reset();
			else
				imageCreator.reset((GAPIimageSaver)showIn.Tag);
			// The size is locked only for this dialog and unlocked afterwards, whatever the dialog
			// returned, so the next use of imageCreator is not held to it.
			imageCreator.lockOnSize(width, height);
			if (imageCreator.ShowDialog() == DialogResult.OK)
			{
				// Only OK replaces the picture and counts as a change.
				showCharakterPic(showIn, imageCreator.getGAPIimageSaver());
				charakterModified(showIn, EventArgs.Empty);
			}
			imageCreator.unlockSize();
		}

		private void setCharakterAction(int slot)
		{
			ActionSaver action = (ActionSaver)charakterActionSelectionListBox.SelectedItem;
			if (action == null)
			{
				MessageBox.Show("Please select an action of the list first.");
				return;
			}
			// Slot 1 sets action 1; any other slot number sets action 2.
			if (slot == 1)
			{
				currentlyAssignedAction1 = action;
				labCharakterAction1.Text = "Action 1: " + action;
			}
			else
			{
				currentlyAssignedAction2 = action;
				labCharakterAction2.Text = "Action 2: " + action;
			}
			charakterModified(this, EventArgs.Empty);
		}

		private void butCharakterSetAsAction1_Click(object sender, System.EventArgs e)
		{
			setCharakterAction(1);
		}

		private void butCharakterSetAsAction2_Click(object sender, System.EventArgs e)
		{
			setCharakterAction(2);
		}

		private void labCharakterAction1_Click(object sender, System.EventArgs e)
		{
			// Without an assigned action, the detail label keeps its current text.
			if (currentlyAssignedAction1 != null)
				labCharakterActionDetail.Text = currentlyAssignedAction1.getDescription();
		}

		private void labCharakterAction2_Click(object sender, System.EventArgs e)
		{
			if (currentlyAssignedAction2 != null)
				labCharakterActionDetail.Text = currentlyAssignedAction2.getDescription();
		}

		private void charakterActionSelectionListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (charakterActionSelectionListBox.SelectedItem != null)
				labCharakterActionDetail.Text = ((ActionSaver)charakterActionSelectionListBox.SelectedItem).getDescription();
		}

		private void charakterATMblunt_Scroll(object sender, System.EventArgs e)
		{
			// Shows the Resistency name of the trackbar value; these four handlers do not call
			// charakterModified.
			labATMbluntValue.Text = ((Resistency)charakterATMblunt.Value).ToString();
		}

		private void charakterATMelemental_Scroll(object sender, System.EventArgs e)
		{
			labATMelementalValue.Text = ((Resistency)charakterATMelemental.Value).ToString();
		}

		private void charakterATMmagic_Scroll(object sender, System.EventArgs e)
		{
			labATMmagicValue.Text = ((Resistency)charakterATMmagic.Value).ToString();
		}

		private void charakterATMsharp_Scroll(object sender, System.EventArgs e)
		{
			labATMsharpValue.Text = ((Resistency)charakterATMsharp.Value).ToString();
		}

		private void charakterHpRegRate_Scroll(object sender, System.EventArgs e)
		{
			// One step is 10 %: value 15 shows "150 %" and is stored as 1.5 by fillCharakter.
			labCharacterHpRegValue.Text = (charakterHpRegRate.Value * 10) + " %";
		}

		private void charakterSpRegRate_Scroll(object sender, System.EventArgs e)
		{
			labCharacterSpRegValue.Text = (charakterSpRegRate.Value * 10) + " %";
		}

		// The personality trackbars have no ValueChanged handler, so their Scroll marks the change.
		private void charakterFleeBorder_Scroll(object sender, System.EventArgs e)
		{
			charakterFleeBorderValue.Text = charakterFleeBorder.Value + " %";
			charakterModified(sender, e);
		}

		private void charakterMaxActionRange_Scroll(object sender, System.EventArgs e)
		{
			charakterMaxActionRangeValue.Text = charakterMaxActionRange.Value.ToString();
			charakterModified(sender, e);
		}

		private void charakterEgoism_Scroll(object sender, System.EventArgs e)
		{
			// Tenths shown with one decimal place, so value 25 shows 2.5, written with the current
			// culture's decimal separator.
			charakterEgoismValue.Text = (charakterEgoism.Value / 10f).ToString("0.0");
			charakterModified(sender, e);
		}

		private void charakterComradeship_Scroll(object sender, System.EventArgs e)
		{
			charakterComradeshipValue.Text = (charakterComradeship.Value / 10f).ToString("0.0");
			charakterModified(sender, e);
		}

		private void charakterFierceness_Scroll(object sender, System.EventArgs e)
		{
			charakterFiercenessValue.Text = (charakterFierceness.Value / 10f).ToString("0.0");
			charakterModified(sender, e);
		}

		private void charakterObjectiveFactor_Scroll(object sender, System.EventArgs e)
		{
			charakterObjectiveFactorValue.Text = (charakterObjectiveFactor.Value / 10f).ToString("0.0");
			charakterModified(sender, e);
		}

		/// <summary>
		/// Counts the changes since the charakter was shown or stored, and marks them in the group's title.
		/// </summary>
		private void charakterModified(object sender, System.EventArgs e)
		{
			// The count stops at 255 instead of wrapping around to 0, which would read as no
			// change.
			if (changedCharakter < byte.MaxValue)
				changedCharakter++;
			charakterGroup.Text = "Charakters (changed, not stored)";
		}

		private void charakterDetailPic_Click(object sender, System.EventArgs e)
		{
			// The detail picture has its own size from Constants, while every direction picture is
			// a square of TILE_SIZE.
			chooseCharakterPic(charakterDetailPic, Constants.DETAIL_PIXELS_H, Constants.DETAIL_PIXELS_V);
		}

		private void charakterDirectionPicDown_Click(object sender, System.EventArgs e)
		{
			// The direction handlers differ only in the label they pass; through the getters, that
			// label decides which saver array and direction the picture ends up in.
			chooseCharakterPic(charakterStandPicDown, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterDirectionPicLeft_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterStandPicLeft, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterDirectionPicRight_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterStandPicRight, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterDirectionPicUp_Click_1(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterStandPicUp, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterGotHurtPicDown_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterGotHurtPicDown, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterGotHurtPicLeft_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterGotHurtPicLeft, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterGotHurtPicRight_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterGotHurtPicRight, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterGotHurtPicUp_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterGotHurtPicUp, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterMovePicDown_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterMovePicDown, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterMovePicLeft_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterMovePicLeft, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterMovePicRight_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterMovePicRight, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}

		private void charakterMovePicUp_Click(object sender, System.EventArgs e)
		{
			chooseCharakterPic(charakterMovePicUp, Constants.TILE_SIZE, Constants.TILE_SIZE);
		}
	}
}
