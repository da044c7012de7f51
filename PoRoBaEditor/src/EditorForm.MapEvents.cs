/*
 * Handlers that move map events and hero abilities between the tab's controls and their saver
 * objects in the library. The store methods copy the controls into an object, and the listbox
 * handlers copy a selected object back into the controls and clear that kind's change mark. The
 * modified handlers set the mark, turn the Modify button red and enable only the groups the chosen
 * radio buttons allow. Add builds a new object and Modify writes into the selected one. Hero
 * abilities are first checked on a throwaway copy, so a rejected form leaves the library
 * unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'MapEvents / HeroAbilities'; the designer code wires them up.
	/// The labels that show a chosen image, action or charakter keep it in their Tag.
	/// </summary>
	public partial class EditorForm
	{
		private void butAddNewMapEvent_Click(object sender, System.EventArgs e)
		{
			// The new event is filled from the controls before it is listed, so it appears with
			// its final name.
			MapEventSaver mapEvent = new MapEventSaver();
			storeMapEvent(mapEvent);
			library.mapEvents.Add(mapEvent);
			updateLists(tilesTab);
			// Selecting the new event runs mapEventsListbox_SelectedIndexChanged when the
			// selection changes, which shows it back and clears the change mark.
			mapEventsListbox.SelectedItem = mapEvent;
		}

		private void butModifyMapEvent_Click(object sender, System.EventArgs e)
		{
			MapEventSaver mapEvent = mapEventsListbox.SelectedItem as MapEventSaver;
			if (mapEvent == null)
				return;
			// changed in place, so the maps that hold this event keep it
			storeMapEvent(mapEvent);
			updateLists(tilesTab);
			mapEventsListbox.SelectedItem = mapEvent;
		}

		private void butMenuEventDelete_Click(object sender, System.EventArgs e)
		{
			if (mapEventsListbox.SelectedItem == null)
				return;
			// The list removes the selected object itself, so the event goes even when two events
			// share a name.
			library.mapEvents.Remove(mapEventsListbox.SelectedItem);
			updateLists(tilesTab);
		}

		private void storeMapEvent(MapEventSaver mapEvent)
		{
			mapEvent.name = mapEventName.Text;
			mapEvent.description = mapEventDescription.Text;
			mapEvent.hidden = mapEventHidden.Checked;
			// The Tag is null when no image was chosen, and the cast passes that null through to
			// the event.
			mapEvent.image = (GAPIimageSaver)mapEventShow.Tag;
			mapEvent.showArea = mapEventShowArea.Checked;
			mapEvent.seeThru = mapEventThruVision.Checked;
			mapEvent.showForever = mapEventKeepSeen.Checked;
			mapEvent.range = (byte)mapEventRange.Value;
			mapEvent.executeAction = mapEventAction.Checked;
			mapEvent.action = (ActionSaver)mapEventSelectedAction.Tag;
			mapEvent.charakter = (CharakterSaver)mapEventSelectedCharakter.Tag;
			// SelectedIndex is -1 when no team is chosen; Max turns that into team 0, e.g. -1
			// becomes 0 and 2 stays 2.
			mapEvent.createForTeam = (byte)System.Math.Max(0, mapEventCreateForTeam.SelectedIndex);
			mapEvent.relativeLevel = (short)mapEventRelativeLevel.Value;
			mapEvent.pauseRounds = (ushort)mapEventPauseTicks.Value;
			mapEvent.random = mapEventRandom.Checked;
			mapEvent.executeOnStep = mapEventStep.Checked;
			mapEvent.onceOnly = mapEventOnceOnly.Checked;
			mapEvent.startTime = (ushort)mapEventStartTime.Value;
			// The NumericUpDown values are decimals, and each cast narrows them to the event's
			// field type.
			mapEvent.endTime = (int)mapEventEndTime.Value;
		}

		private void mapEventsListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MapEventSaver mapEvent = mapEventsListbox.SelectedItem as MapEventSaver;
			if (mapEvent == null)
				return;
			mapEventName.Text = mapEvent.name;
			mapEventDescription.Text = mapEvent.description;
			mapEventHidden.Checked = mapEvent.hidden;
			showImage(mapEventShow, mapEvent.image);
			// The three kinds are radio buttons. showArea takes precedence over executeOnStep, and
			// an event with neither flag shows as periodic.
			if (mapEvent.showArea)
				mapEventShowArea.Checked = true;
			else if (mapEvent.executeOnStep)
				mapEventStep.Checked = true;
			else
				mapEventPeriod.Checked = true;
			mapEventThruVision.Checked = mapEvent.seeThru;
			mapEventKeepSeen.Checked = mapEvent.showForever;
			mapEventRange.Value = mapEvent.range;
			mapEventAction.Checked = mapEvent.executeAction;
			// The action and charakter buttons mirror one flag, so an event that does not execute
			// an action shows as creating a charakter.
			mapEventCharakter.Checked = !mapEvent.executeAction;
			showTaken(mapEventSelectedAction, mapEvent.action);
			showTaken(mapEventSelectedCharakter, mapEvent.charakter);
			// The team was stored as an index by storeMapEvent, so it selects the same entry
			// again.
			mapEventCreateForTeam.SelectedIndex = mapEvent.createForTeam;
			mapEventRelativeLevel.Value = mapEvent.relativeLevel;
			mapEventPauseTicks.Value = mapEvent.pauseRounds;
			mapEventRandom.Checked = mapEvent.random;
			mapEventOnceOnly.Checked = mapEvent.onceOnly;
			mapEventStartTime.Value = mapEvent.startTime;
			mapEventEndTime.Value = mapEvent.endTime;
			mapEventDescriptor.Text = mapEvent.getDescription();
			// the values just shown are the stored ones
			changedMapEvent = 0;
			butModifyMapEvent.ForeColor = SystemColors.ControlText;
		}

		private void mapEventAvailableActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The descriptor shows the highlighted action before it is taken, so the user can read
			// it first.
			if (mapEventAvailableActions.SelectedItem != null)
				mapEventDescriptor.Text = ((ActionSaver)mapEventAvailableActions.SelectedItem).getDescription();
		}

		private void mapEventAvailableCharakters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mapEventAvailableCharakters.SelectedItem != null)
				mapEventDescriptor.Text = ((CharakterSaver)mapEventAvailableCharakters.SelectedItem).getDescription();
		}

		private void butMapEventTakeThisAction_Click(object sender, System.EventArgs e)
		{
			if (mapEventAvailableActions.SelectedItem == null)
				return;
			// The item itself goes into the label's Tag, where storeMapEvent reads it as the
			// event's action.
			showTaken(mapEventSelectedAction, mapEventAvailableActions.SelectedItem);
			mapEventModified(sender, e);
		}

		private void butMapEventTakeThisCharakter_Click(object sender, System.EventArgs e)
		{
			if (mapEventAvailableCharakters.SelectedItem == null)
				return;
			showTaken(mapEventSelectedCharakter, mapEventAvailableCharakters.SelectedItem);
			mapEventModified(sender, e);
		}

		private void butMapEventImage_Click(object sender, System.EventArgs e)
		{
			// The image dialog is locked to a square tile, and the event only counts as changed
			// when the dialog ends with OK.
			if (chooseImageOf(mapEventShow, Constants.TILE_SIZE, Constants.TILE_SIZE))
				mapEventModified(sender, e);
		}

		private void mapEventShow_Click(object sender, System.EventArgs e)
		{
			// Clicking the shown image does the same as the image button.
			butMapEventImage_Click(sender, e);
		}

		/// <summary>
		/// Marks the event as changed and enables the settings of the chosen kind.
		/// </summary>
		private void mapEventModified(object sender, System.EventArgs e)
		{
			changedMapEvent = 1;
			butModifyMapEvent.ForeColor = Color.Red;
			showAreaEventsGroup.Enabled = mapEventShowArea.Checked;
			stepEventsGroup.Enabled = mapEventStep.Checked;
			periodicEventsGroup.Enabled = mapEventPeriod.Checked;
			// Show-area events use neither an action nor a charakter, so both choosers stay
			// disabled for them whatever the action radio buttons say.
			mapEventActionSelectGroup.Enabled = !mapEventShowArea.Checked && mapEventAction.Checked;
			mapEventCharakterSelectGroup.Enabled = !mapEventShowArea.Checked && mapEventCharakter.Checked;
		}

		private void butHeroAbilityAdd_Click(object sender, System.EventArgs e)
		{
			// An incomplete form adds nothing; heroAbilityInFormComplete has already told the user
			// why.
			if (!heroAbilityInFormComplete())
				return;
			HeroAbilitySaver ability = new HeroAbilitySaver();
			storeHeroAbility(ability);
			library.heroAbilities.Add(ability);
			updateLists(tilesTab);
			heroAbilityListBox.SelectedItem = ability;
		}

		private void butHeroAbilityModify_Click(object sender, System.EventArgs e)
		{
			HeroAbilitySaver ability = heroAbilityListBox.SelectedItem as HeroAbilitySaver;
			// Modify also stops when the form is incomplete, so the selected ability is never
			// written half-filled.
			if (ability == null || !heroAbilityInFormComplete())
				return;
			// changed in place, so the heroes that hold this ability keep it
			storeHeroAbility(ability);
			updateLists(tilesTab);
			heroAbilityListBox.SelectedItem = ability;
		}

		private void butHeroAbilityDelete_Click(object sender, System.EventArgs e)
		{
			if (heroAbilityListBox.SelectedItem == null)
				return;
			library.heroAbilities.Remove(heroAbilityListBox.SelectedItem);
			updateLists(tilesTab);
		}

		/// <summary>
		/// Shows the flaws that HeroAbilitySaver.checkForCorrectness finds in the form's values.
		/// </summary>
		private bool heroAbilityInFormComplete()
		{
			// The form is stored into a throwaway ability, so a failed check never touches an
			// ability in the library.
			HeroAbilitySaver test = new HeroAbilitySaver();
			storeHeroAbility(test);
			string flaws = test.checkForCorrectness();
			// An empty string means no flaws; any other text is shown and makes the result false.
			if (flaws.Length > 0)
				MessageBox.Show("The hero ability is not complete:\n" + flaws, "ERROR");
			return flaws.Length == 0;
		}

		private void storeHeroAbility(HeroAbilitySaver ability)
		{
			ability.name = heroAbilityName.Text;
			ability.description = heroAbilityDescription.Text;
			ability.initiatorEffect = (GAPIimageSaver)heroAbilityImageShow.Tag;
			ability.recoveryTime = (ushort)heroAbilityRecoveryTurns.Value;
			ability.summoningDuration = (ushort)heroAbilityDuration.Value;
			ability.range = (byte)heroAbilityRange.Value;
			ability.farSee = heroAbilityFarSee.Checked;
			ability.seeThru = heroAbilitySeeThru.Checked;
			ability.summoning = heroAbilitySummon.Checked;
			ability.charakter = (CharakterSaver)heroAbilitySelectedCharakter.Tag;
			ability.numberOfSummons = (byte)heroAbilityCharsCount.Value;
			ability.unleashing = heroAbilityAction.Checked;
			ability.action = (ActionSaver)heroAbilitySelectedAction.Tag;
		}

		private void heroAbilityListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HeroAbilitySaver ability = heroAbilityListBox.SelectedItem as HeroAbilitySaver;
			if (ability == null)
				return;
			heroAbilityName.Text = ability.name;
			heroAbilityDescription.Text = ability.description;
			showImage(heroAbilityImageShow, ability.initiatorEffect);
			heroAbilityRecoveryTurns.Value = ability.recoveryTime;
			heroAbilityDuration.Value = ability.summoningDuration;
			heroAbilityRange.Value = ability.range;
			heroAbilityFarSee.Checked = ability.farSee;
			heroAbilitySummon.Checked = ability.summoning;
			heroAbilityAction.Checked = ability.unleashing;
			heroAbilitySeeThru.Checked = ability.seeThru;
			heroAbilityCharsCount.Value = ability.numberOfSummons;
			showTaken(heroAbilitySelectedCharakter, ability.charakter);
			showTaken(heroAbilitySelectedAction, ability.action);
			// The fields just loaded match the stored ability, so the Modify button goes back to
			// its normal color.
			changedHeroAbility = 0;
			butHeroAbilityModify.ForeColor = SystemColors.ControlText;
		}

		private void butHeroAbilityTakeThisAction_Click(object sender, System.EventArgs e)
		{
			if (heroAbilityAvailableActions.SelectedItem == null)
				return;
			showTaken(heroAbilitySelectedAction, heroAbilityAvailableActions.SelectedItem);
			modifiedHeroAbility(sender, e);
		}

		private void butHeroAbilityTakeThisCharakter_Click(object sender, System.EventArgs e)
		{
			if (heroAbilityAvailableChars.SelectedItem == null)
				return;
			showTaken(heroAbilitySelectedCharakter, heroAbilityAvailableChars.SelectedItem);
			modifiedHeroAbility(sender, e);
		}

		private void butHeroAbilitySetImage_Click(object sender, System.EventArgs e)
		{
			if (chooseImageOf(heroAbilityImageShow, Constants.TILE_SIZE, Constants.TILE_SIZE))
				modifiedHeroAbility(sender, e);
		}

		private void heroAbilityImageShow_Click(object sender, System.EventArgs e)
		{
			butHeroAbilitySetImage_Click(sender, e);
		}

		/// <summary>
		/// Marks the ability as changed and enables the settings of the kind its radio buttons choose.
		/// </summary>
		private void modifiedHeroAbility(object sender, System.EventArgs e)
		{
			changedHeroAbility = 1;
			butHeroAbilityModify.ForeColor = Color.Red;
			heroAbilityVisionGroup.Enabled = heroAbilityFarSee.Checked;
			// The chained assignment gives groupBox6 the same value as
			// heroAbilityCharakterAction.Enabled, both following the summon button.
			groupBox6.Enabled = heroAbilityCharakterAction.Enabled = heroAbilitySummon.Checked;
			heroAbilityActionGroup.Enabled = heroAbilityAction.Checked;
		}

		/// <summary>
		/// The label shows the name of the taken action or charakter and keeps it in its Tag.
		/// </summary>
		private void showTaken(Label shower, object taken)
		{
			shower.Tag = taken;
			// A null choice shows a placeholder text, while the Tag keeps the null.
			shower.Text = taken == null ? " - none selected -" : taken.ToString();
		}

		private void showImage(Label shower, GAPIimageSaver image)
		{
			shower.Tag = image;
			// A null image clears the label's picture.
			shower.Image = image == null ? null : image.getBitmap();
		}

		/// <summary>
		/// Lets the user choose the label's image in the form's image dialog, at the given size
		/// when width is above 0. False when the dialog is cancelled.
		/// </summary>
		private bool chooseImageOf(Label shower, int width, int height)
		{
			// The dialog starts from the label's current image when it has one, otherwise empty.
			if (shower.Tag != null)
				imageCreator.reset((GAPIimageSaver)shower.Tag);
			else
				imageCreator.reset();
			if (width > 0)
				imageCreator.lockOnSize(width, height);
			bool chosen = imageCreator.ShowDialog() == DialogResult.OK;
			// The size lock is removed whatever the result, because the same imageCreator also
			// serves the skin and deco dialogs with other sizes.
			imageCreator.unlockSize();
			if (chosen)
				showImage(shower, imageCreator.getGAPIimageSaver());
			return chosen;
		}
	}
}
