/*
 * Edits the campaigns in the library. campaignFromInput builds a new CampaignSaver from the tab's
 * controls, showCampaign writes one back into them, and the add, modify and delete handlers keep
 * library.campaigns and campaignsListBox in step. Each edit handler sets changedCampaign to 1.
 * showCampaign, add and modify set it to 0, and picking another campaign asks before a nonzero
 * state is thrown away. Start charakters are held in campaignsAssignedStartCharaks together with
 * campaignCharakterStartLevels and campaignCharakterRestPromotions, which must keep the same count
 * and order as its items. Export checks the built campaign, then writes a .cam file and a .dat
 * file next to it.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Campaign'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		/// <summary>
		/// the briefing and debriefing of the campaign shown in the tab; they are edited in the
		/// RichTextCreator, not in a control of the tab, and stay null until they are written
		/// there, so that CampaignSaver.checkForCorrectness reports them missing
		/// </summary>
		GAPIrichTextSaver campaignBriefing;
		GAPIrichTextSaver campaignDebriefing;

		/// <summary>
		/// the text camSkinName shows for the game's own skin, which is exported as no skin name
		/// </summary>
		private const string DEFAULT_SKIN_TEXT = "- default -";

		/// <summary>
		/// A new campaign of what the tab shows.
		/// </summary>
		private CampaignSaver campaignFromInput()
		{
			CampaignSaver campaign = new CampaignSaver();
			campaign.name = campaignsName.Text;
			campaign.description = campaignsDescription.Text;
			// The briefing fields are set only by showCampaign and the RichTextCreator handlers,
			// so they are null here when nothing has been written for the campaign.
			campaign.briefing = campaignBriefing;
			campaign.debriefing = campaignDebriefing;
			// AddRange takes the list boxes' items in their shown order, so the order of
			// campaignsAssignedMaps is the order the saver gets.
			campaign.maps.AddRange(campaignsAssignedMaps.Items);
			campaign.possibleHeroes.AddRange(campaignsAssignedHeroes.Items);
			campaign.startCharakters.AddRange(campaignsAssignedStartCharaks.Items);
			// Levels and promotions come from the parallel lists: entry i belongs to
			// startCharakters[i], so the three lists stay aligned only if every add and remove
			// touches all three.
			campaign.startCharakterLevels.AddRange(campaignCharakterStartLevels);
			campaign.startCharakterPromotions.AddRange(campaignCharakterRestPromotions);
			campaign.startActions.AddRange(campaignsAssignedStartActions.Items);
			// the teams are shown from 1 on; with none chosen the saver keeps its own default
			if (campaignTeamSelector.SelectedIndex >= 0)
				campaign.singlePlayerTeam = (byte)campaignTeamSelector.SelectedIndex;
			// The reverse of the mapping in showCampaign: "- default -" becomes "", and any other
			// text, such as "desert", is kept as typed.
			campaign.skinName = camSkinName.Text.Equals(DEFAULT_SKIN_TEXT) ? "" : camSkinName.Text;
			// Always four names, in the order of the four text boxes; showCampaign reads indexes 0
			// to 3 back into the same boxes.
			campaign.actionTypeNames = new string[] { camActTypeName1.Text, camActTypeName2.Text, camActTypeName3.Text, camActTypeName4.Text };
			// Each control's range has to fit the field's type (int, ushort 0 to 65535, byte 0 to
			// 255), since the casts below do not clamp.
			campaign.startTalentPoints = (int)numCamStartTalentPoints.Value;
			campaign.startPromotions = (int)numCamStartPromotions.Value;
			campaign.startEnhancements = (int)numCamStartEnhancements.Value;
			campaign.startExtraAbilitySlots = (int)numStartAbilitySlots.Value;
			campaign.generalLevelGain = (ushort)camGeneralLevel.Value;
			campaign.apLevelGain = (ushort)camApLevel.Value;
			campaign.spLevelGain = (ushort)camSpLevel.Value;
			campaign.seeRangeLevelGain = (ushort)camSeeRange.Value;
			campaign.heroGeneralLevels = (byte)camHerGeneralLevels.Value;
			campaign.heroSpecialLevels = (byte)camHerTalentLevels.Value;
			campaign.itemEnhancementGain = (ushort)camHerItemEnhancement.Value;
			return campaign;
		}

		/// <summary>
		/// Shows the campaign in the tab; the shown campaign counts as unchanged afterwards.
		/// </summary>
		private void showCampaign(CampaignSaver campaign)
		{
			campaignsName.Text = campaign.name;
			campaignsDescription.Text = campaign.description;
			// The fields are set before showRichText, so the button previews and later
			// campaignFromInput calls use the shown campaign's texts.
			campaignBriefing = campaign.briefing;
			campaignDebriefing = campaign.debriefing;
			showRichText(butCampaignBriefing, campaignBriefing);
			showRichText(butCampaignDebriefing, campaignDebriefing);
			fillList(campaignsAssignedMaps, campaign.maps);
			fillList(campaignsAssignedHeroes, campaign.possibleHeroes);
			fillList(campaignsAssignedStartCharaks, campaign.startCharakters);
			// new ArrayList copies the stored lists, so adding or removing start charakters in the
			// tab leaves the stored campaign's lists alone until Modify replaces it.
			campaignCharakterStartLevels = new ArrayList(campaign.startCharakterLevels);
			campaignCharakterRestPromotions = new ArrayList(campaign.startCharakterPromotions);
			fillList(campaignsAssignedStartActions, campaign.startActions);
			// A team beyond the selector's items clears the selection to -1; for example, team 5
			// with 3 items gives -1, and campaignFromInput then leaves the saver's default team in
			// place.
			campaignTeamSelector.SelectedIndex = campaign.singlePlayerTeam < campaignTeamSelector.Items.Count ? campaign.singlePlayerTeam : -1;
			camSkinName.Text = campaign.skinName.Equals("") ? DEFAULT_SKIN_TEXT : campaign.skinName;
			// Needs actionTypeNames to hold at least four entries, as campaignFromInput always
			// gives it.
			camActTypeName1.Text = campaign.actionTypeNames[0];
			camActTypeName2.Text = campaign.actionTypeNames[1];
			camActTypeName3.Text = campaign.actionTypeNames[2];
			camActTypeName4.Text = campaign.actionTypeNames[3];
			numCamStartTalentPoints.Value = campaign.startTalentPoints;
			numCamStartPromotions.Value = campaign.startPromotions;
			numCamStartEnhancements.Value = campaign.startEnhancements;
			numStartAbilitySlots.Value = campaign.startExtraAbilitySlots;
			// A ScrollBar's Value setter throws ArgumentOutOfRangeException for a value outside
			// Minimum to Maximum, so stored gains must lie in the bars' ranges.
			camGeneralLevel.Value = campaign.generalLevelGain;
			camApLevel.Value = campaign.apLevelGain;
			camSpLevel.Value = campaign.spLevelGain;
			camSeeRange.Value = campaign.seeRangeLevelGain;
			camHerGeneralLevels.Value = campaign.heroGeneralLevels;
			camHerTalentLevels.Value = campaign.heroSpecialLevels;
			camHerItemEnhancement.Value = campaign.itemEnhancementGain;
			// Setting Value in code raises no Scroll event, so the value labels are refreshed here
			// rather than by the Scroll handlers.
			showLevelGains();
			// Must stay last: the Text assignments above can raise the TextChanged handlers of the
			// skin and action type boxes, which call campaignModified and set the flag to 1.
			changedCampaign = 0;
		}

		/// <summary>
		/// The value labels of the levelling bars: the charakters' gains and the item enhancement
		/// gain are percentages (the game multiplies by 1 + value/100, the enhancement by
		/// value/100), the hero levels are counts.
		/// </summary>
		private void showLevelGains()
		{
			// Reads Value, which is already current here; the Scroll handlers print e.NewValue
			// instead, in the same formats.
			camGeneralLevelValue.Text = camGeneralLevel.Value + " %";
			camApLevelValue.Text = camApLevel.Value + " %";
			camSpValue.Text = camSpLevel.Value + " %";
			camSeeRangeValue.Text = camSeeRange.Value + " %";
			camHerGeneralLevelsValue.Text = camHerGeneralLevels.Value.ToString();
			camHerTalentLevelsValue.Text = camHerTalentLevels.Value.ToString();
			camHerItemEnhancementValue.Text = camHerItemEnhancement.Value + " %";
		}

		/// <summary>
		/// Draws the rich text onto its button, as the game would show it.
		/// </summary>
		private void showRichText(Button button, GAPIrichTextSaver text)
		{
			// No text means no preview: the button loses its image, as after showing a campaign
			// without a briefing.
			if (text == null)
			{
				button.Image = null;
				return;
			}
			// The preview takes the button's size at the time of the call and is painted into the
			// whole rectangle from 0,0.
			Bitmap preview = new Bitmap(button.Width, button.Height);
			using (Graphics g = Graphics.FromImage(preview))
				text.paintYourselfAt(g, new Rectangle(0, 0, button.Width, button.Height), 0);
			button.Image = preview;
		}

		/// <summary>
		/// Writes the campaign to &lt;name&gt;.cam and its images, fonts, colors and gradients to
		/// &lt;name&gt;.dat beside it, the pair the game's campaigns folder takes.
		/// </summary>
		private void exportCampaign(CampaignSaver campaign, string path)
		{
			// ChangeExtension replaces whatever extension the chosen name has; for example,
			// "war.txt" gives "war.cam" and "war.dat".
			string camPath = Path.ChangeExtension(path, ".cam");
			string datPath = Path.ChangeExtension(path, ".dat");
			// The order clear, campaign.export, DataHandler.export is kept here: the .dat is
			// written only after the campaign has been exported and its writer closed.
			DataHandler.clear();
			BinaryWriter writer = new BinaryWriter(File.Create(camPath));
			try
			{
				campaign.export(writer);
			}
			finally
			{
				// The finally closes the file even if export throws; the exception then skips
				// DataHandler.export, leaving the .cam as far as it was written and no new .dat.
				writer.Close();
			}
			DataHandler.export(datPath);
		}

		/// <summary>
		/// Adds without checkForCorrectness, since only export checks. Resetting changedCampaign
		/// before the selection below keeps campaignsListBox_SelectedIndexChanged from asking to
		/// discard the campaign just stored.
		/// </summary>
		private void butAddAsNewCampaign_Click(object sender, System.EventArgs e)
		{
			CampaignSaver campaign = campaignFromInput();
			library.campaigns.Add(campaign);
			changedCampaign = 0;
			fillList(campaignsListBox, library.campaigns);
			campaignsListBox.SelectedItem = campaign;
		}

		private void butModifyCampaign_Click(object sender, System.EventArgs e)
		{
			int index = campaignsListBox.SelectedIndex;
			if (index < 0)
				return;
			// The entry is replaced by a new saver object. The flag is reset before the index is
			// reselected, so no discard question appears.
			library.campaigns[index] = campaignFromInput();
			changedCampaign = 0;
			fillList(campaignsListBox, library.campaigns);
			campaignsListBox.SelectedIndex = index;
		}

		private void butDeleteCampaign_Click(object sender, System.EventArgs e)
		{
			if (campaignsListBox.SelectedIndex < 0)
				return;
			// The tab keeps showing the removed campaign's values, and changedCampaign is left as
			// it was.
			library.campaigns.RemoveAt(campaignsListBox.SelectedIndex);
			fillList(campaignsListBox, library.campaigns);
		}

		private void butExportCampaign_Click(object sender, System.EventArgs e)
		{
			// Built from the controls, so export writes what is shown, whether it is stored in the
			// library or not.
			CampaignSaver campaign = campaignFromInput();
			string errors = campaign.checkForCorrectness();
			if (errors.Length > 0)
			{
				MessageBox.Show("The campaign cannot be exported yet:\n" + errors, "incomplete campaign");
				return;
			}
			// The campaign name is only the suggested file name; the user may pick another.
			exportFileSelector.FileName = campaign.name + ".cam";
			if (exportFileSelector.ShowDialog() == DialogResult.OK)
				exportCampaign(campaign, exportFileSelector.FileName);
		}

		private void butCampaignBriefing_Click(object sender, System.EventArgs e)
		{
			// The dialog starts from the current text or empty. Only OK replaces the field, so
			// Cancel leaves the briefing, its preview and the change flag untouched.
			RichTextCreator creator = campaignBriefing == null ? new RichTextCreator() : new RichTextCreator(campaignBriefing);
			if (creator.ShowDialog() == DialogResult.OK)
			{
				campaignBriefing = creator.getRichTextSaver();
				showRichText(butCampaignBriefing, campaignBriefing);
				campaignModified(sender, e);
			}
		}

		private void butCampaignDebriefing_Click(object sender, System.EventArgs e)
		{
			// Works like the briefing handler, for the debriefing field and its button.
			RichTextCreator creator = campaignDebriefing == null ? new RichTextCreator() : new RichTextCreator(campaignDebriefing);
			if (creator.ShowDialog() == DialogResult.OK)
			{
				campaignDebriefing = creator.getRichTextSaver();
				showRichText(butCampaignDebriefing, campaignDebriefing);
				campaignModified(sender, e);
			}
		}

		private void butCampaignsAddMap_Click(object sender, System.EventArgs e)
		{
			if (campaignsAvailableMaps.SelectedItem == null)
				return;
			// The same map can be added more than once; nothing checks for duplicates.
			campaignsAssignedMaps.Items.Add(campaignsAvailableMaps.SelectedItem);
			campaignModified(sender, e);
		}

		private void butCampaignsRemoveMap_Click(object sender, System.EventArgs e)
		{
			if (campaignsAssignedMaps.SelectedIndex < 0)
				return;
			campaignsAssignedMaps.Items.RemoveAt(campaignsAssignedMaps.SelectedIndex);
			campaignModified(sender, e);
		}

		/// <summary>
		/// The maps are played in the order of the list.
		/// </summary>
		private void butCampaignsMoveMapUp_Click(object sender, System.EventArgs e)
		{
			moveAssignedMap(-1);
		}

		private void butCampaignsMoveMapDown_Click(object sender, System.EventArgs e)
		{
			moveAssignedMap(1);
		}

		/// <summary>
		/// by is -1 or 1, and a move past either end does nothing; for example, with 3 maps, index
		/// 2 and by 1, index + by is 3, which is not below Count.
		/// </summary>
		private void moveAssignedMap(int by)
		{
			int index = campaignsAssignedMaps.SelectedIndex;
			if (index < 0 || index + by < 0 || index + by >= campaignsAssignedMaps.Items.Count)
				return;
			object map = campaignsAssignedMaps.Items[index];
			campaignsAssignedMaps.Items.RemoveAt(index);
			// After RemoveAt the list has one item fewer, and inserting at index + by puts the map
			// exactly one place up or down.
			campaignsAssignedMaps.Items.Insert(index + by, map);
			campaignsAssignedMaps.SelectedIndex = index + by;
			// campaignModified ignores its arguments, so this and EventArgs.Empty are enough here.
			campaignModified(this, System.EventArgs.Empty);
		}

		private void butCampaignsAddHero_Click(object sender, System.EventArgs e)
		{
			if (campaignsAvailableHeroes.SelectedItem == null)
				return;
			campaignsAssignedHeroes.Items.Add(campaignsAvailableHeroes.SelectedItem);
			campaignModified(sender, e);
		}

		private void butCampaignsRemoveHero_Click(object sender, System.EventArgs e)
		{
			if (campaignsAssignedHeroes.SelectedIndex < 0)
				return;
			campaignsAssignedHeroes.Items.RemoveAt(campaignsAssignedHeroes.SelectedIndex);
			campaignModified(sender, e);
		}

		/// <summary>
		/// The charakter starts with the relative level and the promotions set beside the list.
		/// </summary>
		private void butCampaignsAddStartCharakter_Click(object sender, System.EventArgs e)
		{
			if (campaignsAvailableCharaks.SelectedItem == null)
				return;
			campaignsAssignedStartCharaks.Items.Add(campaignsAvailableCharaks.SelectedItem);
			// The level and promotions from the two number fields are appended at the same index
			// as the charakter; for example, the third charakter's values go to index 2 of both
			// lists.
			campaignCharakterStartLevels.Add((int)numCamRelativeLevel.Value);
			campaignCharakterRestPromotions.Add((int)numCamPromotions.Value);
			campaignModified(sender, e);
		}

		private void butCampaignsRemoveStartCharakter_Click(object sender, System.EventArgs e)
		{
			int index = campaignsAssignedStartCharaks.SelectedIndex;
			if (index < 0)
				return;
			// All three lists lose the same index, which keeps them aligned for campaignFromInput
			// and the descriptor.
			campaignsAssignedStartCharaks.Items.RemoveAt(index);
			campaignCharakterStartLevels.RemoveAt(index);
			campaignCharakterRestPromotions.RemoveAt(index);
			campaignModified(sender, e);
		}

		private void butAddStartAction_Click(object sender, System.EventArgs e)
		{
			if (campaignsAvailableActions.SelectedItem == null)
				return;
			campaignsAssignedStartActions.Items.Add(campaignsAvailableActions.SelectedItem);
			campaignModified(sender, e);
		}

		private void butCampaignsRemoveStartAction_Click(object sender, System.EventArgs e)
		{
			if (campaignsAssignedStartActions.SelectedIndex < 0)
				return;
			campaignsAssignedStartActions.Items.RemoveAt(campaignsAssignedStartActions.SelectedIndex);
			campaignModified(sender, e);
		}

		private void camActTypeName1_TextChanged(object sender, System.EventArgs e)
		{
			campaignModified(sender, e);
		}

		private void camActTypeName2_TextChanged(object sender, System.EventArgs e)
		{
			campaignModified(sender, e);
		}

		private void camActTypeName3_TextChanged(object sender, System.EventArgs e)
		{
			campaignModified(sender, e);
		}

		private void camActTypeName4_TextChanged(object sender, System.EventArgs e)
		{
			campaignModified(sender, e);
		}

		private void camSkinName_TextChanged(object sender, System.EventArgs e)
		{
			campaignModified(sender, e);
		}

		// A scroll bar takes its new value only after its Scroll event, so the labels show
		// e.NewValue.
		private void camGeneralLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camGeneralLevelValue.Text = e.NewValue + " %";
			campaignModified(sender, e);
		}

		private void camApLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camApLevelValue.Text = e.NewValue + " %";
			campaignModified(sender, e);
		}

		private void camSpLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camSpValue.Text = e.NewValue + " %";
			campaignModified(sender, e);
		}

		private void camSeeRange_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camSeeRangeValue.Text = e.NewValue + " %";
			campaignModified(sender, e);
		}

		private void camHerGeneralLevels_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camHerGeneralLevelsValue.Text = e.NewValue.ToString();
			campaignModified(sender, e);
		}

		private void camHerTalentLevels_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camHerTalentLevelsValue.Text = e.NewValue.ToString();
			campaignModified(sender, e);
		}

		private void camHerItemEnhancement_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			camHerItemEnhancementValue.Text = e.NewValue + " %";
			campaignModified(sender, e);
		}

		private void campaignModified(object sender, System.EventArgs e)
		{
			// A flag, not a count: any edit sets it to 1, and only zero or nonzero is tested.
			changedCampaign = 1;
		}

		/// <summary>
		/// The other tabs may have changed the library's maps, heroes, charakters and actions;
		/// the list of campaigns keeps its selection, which modify and delete work on.
		/// </summary>
		private void campaignTab_Enter(object sender, System.EventArgs e)
		{
			// Only the available lists are refilled; the assigned maps, heroes, charakters and
			// actions keep their items even if another tab removed them from the library.
			fillList(campaignsAvailableMaps, library.maps);
			fillList(campaignsAvailableHeroes, library.heroes);
			fillList(campaignsAvailableCharaks, library.charakters);
			fillList(campaignsAvailableActions, library.actions);
		}

		/// <summary>
		/// Shows the picked campaign; changes to the shown one are dropped only when the user
		/// agrees.
		/// </summary>
		private void campaignsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also fires when the add and modify handlers select an entry, and they reset
			// changedCampaign first. After No, the list's selection has still moved while the tab
			// keeps showing the old values.
			if (campaignsListBox.SelectedItem == null)
				return;
			if (changedCampaign != 0 && MessageBox.Show("The shown campaign was changed. Discard the changes?",
				"campaign changed", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
			showCampaign((CampaignSaver)campaignsListBox.SelectedItem);
		}

		private void campaignsAvailableMaps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// All the map, hero, charakter and action lists share campaignsDescriptor, so it shows
			// the description of the item picked last.
			if (campaignsAvailableMaps.SelectedItem != null)
				campaignsDescriptor.Text = ((MapSaver)campaignsAvailableMaps.SelectedItem).getDescription();
		}

		private void campaignsAssignedMaps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAssignedMaps.SelectedItem != null)
				campaignsDescriptor.Text = ((MapSaver)campaignsAssignedMaps.SelectedItem).getDescription();
		}

		private void campaignsAvailableHeroes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAvailableHeroes.SelectedItem != null)
				campaignsDescriptor.Text = ((HeroSaver)campaignsAvailableHeroes.SelectedItem).getDescription();
		}

		private void campaignsAssignedHeroes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAssignedHeroes.SelectedItem != null)
				campaignsDescriptor.Text = ((HeroSaver)campaignsAssignedHeroes.SelectedItem).getDescription();
		}

		private void campaignsAvailableCharaks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAvailableCharaks.SelectedItem != null)
				campaignsDescriptor.Text = ((CharakterSaver)campaignsAvailableCharaks.SelectedItem).getDescription();
		}

		private void campaignsAssignedStartCharaks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is used for the two parallel lists, so the shown level and promotions are
			// the ones added with this charakter.
			int index = campaignsAssignedStartCharaks.SelectedIndex;
			if (index >= 0)
				campaignsDescriptor.Text = "relative level: " + campaignCharakterStartLevels[index]
					+ "\nrest promotions: " + campaignCharakterRestPromotions[index] + "\n\n"
					+ ((CharakterSaver)campaignsAssignedStartCharaks.SelectedItem).getDescription();
		}

		private void campaignsAvailableActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAvailableActions.SelectedItem != null)
				campaignsDescriptor.Text = ((ActionSaver)campaignsAvailableActions.SelectedItem).getDescription();
		}

		private void campaignsAssignedStartActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (campaignsAssignedStartActions.SelectedItem != null)
				campaignsDescriptor.Text = ((ActionSaver)campaignsAssignedStartActions.SelectedItem).getDescription();
		}
	}
}
