/*
 * Edits the library's maps through the Map tab. Selecting a map clones its tiles, coordinates and
 * objectives into the form's working fields, and fillMap clones them back, so edits on the tab
 * reach a stored map only through add or modify. getCheckedMap builds a throwaway MapSaver for
 * validation; add stores that object, while modify validates and then fills the selected library
 * entry in place. Dialogs for the map creator, texts, temp effect, reward and test work on the
 * working state, and each change calls mapModified, which colours the modify button until a map is
 * loaded again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Map'; the designer code wires them up. The map being edited lives in
	/// the form's tiles, currentStartCoords and currentWayPoints, the objective lists and the
	/// fields below; the briefings stay null until they are written.
	/// </summary>
	public partial class EditorForm
	{
		/// <summary>
		/// Parts of the edited map that no control holds; fillMap copies them into the map as they
		/// are, without cloning.
		/// </summary>
		GAPIrichTextSaver currentMapBriefing;
		GAPIrichTextSaver currentMapDebriefing;
		TemporaryEffectSaver currentMapTempEffect;

		private void mapsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Nothing to load while no map is selected.
			if (mapsListBox.SelectedIndex < 0) return;
			MapSaver map = (MapSaver)mapsListBox.SelectedItem;

			mapName.Text = map.name;
			// Works on clones, so the stored map stays as it was until modify.
			this.tiles = copyTiles(map.tiles);
			// The count boxes get the loaded size, so leaving them later finds the same size in
			// resizeMap and keeps these tiles.
			mapsHTilesCount.Text = "" + tiles.GetLength(0);
			mapsVTilesCount.Text = "" + tiles.GetLength(1);
			this.currentStartCoords = copyCoordinates(map.startCoordinates);
			this.currentWayPoints = copyCoordinates(map.wayPoints);
			showObjectives(mapsObjectivesTeam1, map.team1Objectives);
			showObjectives(mapsObjectivesTeam2, map.team2Objectives);
			showObjectives(mapsObjectivesTeam3, map.team3Objectives);
			showObjectives(mapsObjectivesTeam4, map.team4Objectives);
			mapsTeam1OptCharsCount.Value = map.team1OptionalCharaks;
			mapsTeam2OptCharsCount.Value = map.team2OptionalCharaks;
			mapsTeam3OptCharsCount.Value = map.team3OptionalCharaks;
			mapsTeam4OptCharsCount.Value = map.team4OptionalCharaks;
			mapsFogOfWar.Checked = map.hasFogOfWar;
			mapBackstabFactor.Value = map.backstabFactor;
			mapSideattackFactor.Value = map.sideattackFactor;
			critHitArmor.Value = map.crithitArmor;
			mapCritDamageFactor.Value = map.crithitDamage;
			// Setting a TrackBar's Value raises no Scroll event, so the value labels are updated
			// here by hand.
			showFactor(labMapBackstabValue, mapBackstabFactor);
			showFactor(labMapSideattackValue, mapSideattackFactor);
			showFactor(labMapCritArmorValue, critHitArmor);
			showFactor(labmapCritHitDamageValue, mapCritDamageFactor);
			showMapTempEffect(map.mapTempEffect);
			mapTempEffectType.SelectedIndex = map.mapTempEffectType;
			currentMapBriefing = map.briefing;
			currentMapDebriefing = map.debriefing;
			// Concatenating with "" turns a null briefing into an empty button text instead of an
			// exception.
			butMapBriefing.Text = "" + currentMapBriefing;
			butMapDebriefing.Text = "" + currentMapDebriefing;

			mapsRewardDescriptor.Text = map.getDescription();
			mapPainter.repaint();
			// Runs last, so the loaded map counts as unchanged.
			showMapChanged(false);
		}

		/// <summary>
		/// Puts what the tab shows into map. The tiles, coordinates and objectives are copied, so
		/// editing the tab later leaves map alone.
		/// </summary>
		private void fillMap(MapSaver map)
		{
			map.name = mapName.Text;
			map.tiles = copyTiles(this.tiles);
			map.startCoordinates = copyCoordinates(currentStartCoords);
			map.wayPoints = copyCoordinates(currentWayPoints);
			map.team1Objectives = copyObjectives(mapsObjectivesTeam1.Items);
			map.team2Objectives = copyObjectives(mapsObjectivesTeam2.Items);
			map.team3Objectives = copyObjectives(mapsObjectivesTeam3.Items);
			map.team4Objectives = copyObjectives(mapsObjectivesTeam4.Items);
			map.team1OptionalCharaks = (byte)mapsTeam1OptCharsCount.Value;
			map.team2OptionalCharaks = (byte)mapsTeam2OptCharsCount.Value;
			map.team3OptionalCharaks = (byte)mapsTeam3OptCharsCount.Value;
			map.team4OptionalCharaks = (byte)mapsTeam4OptCharsCount.Value;
			map.hasFogOfWar = mapsFogOfWar.Checked;
			map.backstabFactor = (ushort)mapBackstabFactor.Value;
			map.sideattackFactor = (ushort)mapSideattackFactor.Value;
			map.crithitArmor = (ushort)critHitArmor.Value;
			map.crithitDamage = (ushort)mapCritDamageFactor.Value;
			map.mapTempEffect = currentMapTempEffect;
			// No selected type (-1) is stored as 0.
			map.mapTempEffectType = (byte)Math.Max(0, mapTempEffectType.SelectedIndex);
			map.briefing = currentMapBriefing;
			map.debriefing = currentMapDebriefing;
		}

		/// <summary>
		/// The map as the tab shows it, or null after showing what is missing.
		/// </summary>
		private MapSaver getCheckedMap()
		{
			MapSaver map = new MapSaver();
			fillMap(map);
			string errors = map.checkForCorrectness();
			// An empty string from checkForCorrectness means the map is complete.
			if (errors != "")
			{
				MessageBox.Show("The map is not complete:\n" + errors, "ERROR");
				return null;
			}
			return map;
		}

		private void butMapAddAsNew_Click(object sender, System.EventArgs e)
		{
			MapSaver map = getCheckedMap();
			if (map == null) return;
			library.maps.Add(map);
			updateLists(mapTab);
			// fillList keeps the library's order, so the new map, appended last, sits at index
			// Count - 1 of the list box.
			mapsListBox.SelectedIndex = library.maps.Count - 1;
		}

		/// <summary>
		/// The selected map itself is changed, so campaigns that hold it get the change too.
		/// </summary>
		private void butMapModify_Click(object sender, System.EventArgs e)
		{
			int index = mapsListBox.SelectedIndex;
			if (index < 0)
			{
				MessageBox.Show("Please select the map to modify first.");
				return;
			}
			// The checked copy is only used for validation, so a failed check leaves the selected
			// map untouched. The list index equals the index in library.maps, because fillList
			// keeps the order.
			if (getCheckedMap() == null) return;
			fillMap((MapSaver)library.maps[index]);
			updateLists(mapTab);
			// Reselecting the same index reloads the form from the modified map.
			mapsListBox.SelectedIndex = index;
		}

		private void butDeleteMap_Click(object sender, System.EventArgs e)
		{
			if (mapsListBox.SelectedIndex < 0) return;
			// Removal by list index relies on the same matching order.
			library.maps.RemoveAt(mapsListBox.SelectedIndex);
			updateLists(mapTab);
		}

		private void mapModified(object sender, System.EventArgs e)
		{
			showMapChanged(true);
		}

		/// <summary>
		/// A changed map is marked by the colour of its modify button.
		/// </summary>
		private void showMapChanged(bool changed)
		{
			// changedMap is 1 while the tab differs from the loaded map, otherwise 0.
			changedMap = (byte)(changed ? 1 : 0);
			butMapModify.BackColor = changed ? Color.Orange : Color.DodgerBlue;
		}

		private void mapsHTilesCount_Leave(object sender, System.EventArgs e)
		{
			resizeMap();
		}

		private void mapsVTilesCount_Leave(object sender, System.EventArgs e)
		{
			resizeMap();
		}

		private void labMapsHTilesCount_Click(object sender, System.EventArgs e)
		{
			resizeMap();
		}

		/// <summary>
		/// Gives the map the size in the two boxes; the tiles they share with the old size are
		/// kept. Text that is no number is left to checkShort.
		/// </summary>
		private void resizeMap()
		{
			short width, height;
			// Text that is not a short leaves the map as it is.
			if (!short.TryParse(mapsHTilesCount.Text, out width) || !short.TryParse(mapsVTilesCount.Text, out height))
				return;
			if (width < 1 || height < 1)
			{
				// Zero or negative sizes are refused, and the boxes show the current size again.
				MessageBox.Show("A map needs at least one tile in each direction.");
				mapsHTilesCount.Text = "" + tiles.GetLength(0);
				mapsVTilesCount.Text = "" + tiles.GetLength(1);
				return;
			}
			// An unchanged size returns early, keeping the very same tile objects.
			if (width == tiles.GetLength(0) && height == tiles.GetLength(1)) return;
			TileSaver[,] resized = new TileSaver[width, height];
			for (int x = 0; x < width; x++)
				for (int y = 0; y < height; y++)
					resized[x, y] = (x < tiles.GetLength(0) && y < tiles.GetLength(1)) ? tiles[x, y] : new TileSaver();
			this.tiles = resized;
			mapPainter.repaint();
		}

		private void mapBackstabFactor_Scroll(object sender, System.EventArgs e)
		{
			showFactor(labMapBackstabValue, mapBackstabFactor);
			mapModified(sender, e);
		}

		private void mapSideattackFactor_Scroll(object sender, System.EventArgs e)
		{
			showFactor(labMapSideattackValue, mapSideattackFactor);
			mapModified(sender, e);
		}

		private void mapCritDamageFactor_Scroll(object sender, System.EventArgs e)
		{
			showFactor(labmapCritHitDamageValue, mapCritDamageFactor);
			mapModified(sender, e);
		}

		/// <summary>
		/// The factors are kept in tenths: 25 is shown as 2.5.
		/// </summary>
		private void showFactor(Label label, TrackBar factor)
		{
			// Integer division gives the whole part and the remainder gives the tenths: 25 shows
			// as "2.5" and 7 as "0.7".
			label.Text = factor.Value / 10 + "." + factor.Value % 10;
		}

		private void butMapSetTempEffect_Click(object sender, System.EventArgs e)
		{
			TempEffectChooser chooser = new TempEffectChooser(library);
			// OK takes the chosen effect, No removes the map's effect, and Cancel changes nothing
			// and marks nothing.
			DialogResult result = chooser.ShowDialog(this);
			if (result == DialogResult.OK)
				showMapTempEffect(chooser.getTempEffect());
			else if (result == DialogResult.No)
				showMapTempEffect(null);
			// The chosen effect is read before the chooser is disposed.
			chooser.Dispose();
			if (result != DialogResult.Cancel)
				mapModified(sender, e);
		}

		private void showMapTempEffect(TemporaryEffectSaver effect)
		{
			currentMapTempEffect = effect;
			butMapSetTempEffect.Text = "map-TempEffect : " + (effect == null ? "- none -" : effect.ToString());
		}

		private void butMapBriefing_Click(object sender, System.EventArgs e)
		{
			GAPIrichTextSaver text = editRichText(currentMapBriefing);
			if (text == null) return;
			currentMapBriefing = text;
			butMapBriefing.Text = text.ToString();
			mapModified(sender, e);
		}

		private void butMapDebriefing_Click(object sender, System.EventArgs e)
		{
			GAPIrichTextSaver text = editRichText(currentMapDebriefing);
			if (text == null) return;
			currentMapDebriefing = text;
			butMapDebriefing.Text = text.ToString();
			mapModified(sender, e);
		}

		/// <summary>
		/// The text written in a RichTextCreator started with text, or null when it was cancelled.
		/// </summary>
		private GAPIrichTextSaver editRichText(GAPIrichTextSaver text)
		{
			// An existing text opens the creator with that text; null opens an empty one.
			RichTextCreator creator = text == null ? new RichTextCreator() : new RichTextCreator(text);
			GAPIrichTextSaver result = null;
			if (creator.ShowDialog(this) == DialogResult.OK)
				result = creator.getRichTextSaver();
			creator.Dispose();
			return result;
		}

		/// <summary>
		/// The map creator works on the form's tiles, start coordinates and waypoints directly;
		/// the objectives go over to it and come back when it is closed.
		/// </summary>
		private void butMapSetUp_Click(object sender, System.EventArgs e)
		{
			// The objectives of teams 1 to 4 are handed over as the list boxes' item collections.
			mapCreator.setObjectives(mapsObjectivesTeam1.Items, mapsObjectivesTeam2.Items, mapsObjectivesTeam3.Items, mapsObjectivesTeam4.Items);
			mapCreator.ShowDialog(this);
			// Indices 0 to 3 of getObjectives stand for teams 1 to 4.
			showObjectives(mapsObjectivesTeam1, mapCreator.getObjectives(0));
			showObjectives(mapsObjectivesTeam2, mapCreator.getObjectives(1));
			showObjectives(mapsObjectivesTeam3, mapCreator.getObjectives(2));
			showObjectives(mapsObjectivesTeam4, mapCreator.getObjectives(3));
			mapPainter.repaint();
			// Every visit to the creator marks the map changed, whatever happened there.
			mapModified(sender, e);
		}

		private void butMapTest_Click(object sender, System.EventArgs e)
		{
			MapSaver map = getCheckedMap();
			// Only a map that passes the check is tested, and it is the validated copy, not a
			// library entry.
			if (map == null) return;
			TestCreator tester = new TestCreator(library, map);
			tester.ShowDialog(this);
			// disposing it ends the game it started
			tester.Dispose();
		}

		/// <summary>
		/// Only one objective of the four teams is selected at a time; its reward is shown.
		/// </summary>
		private void mapsObjectivesTeam1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			objectiveSelected(mapsObjectivesTeam1);
		}

		private void mapsObjectivesTeam2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			objectiveSelected(mapsObjectivesTeam2);
		}

		private void mapsObjectivesTeam3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			objectiveSelected(mapsObjectivesTeam3);
		}

		private void mapsObjectivesTeam4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			objectiveSelected(mapsObjectivesTeam4);
		}

		private void objectiveSelected(ListBox selectedIn)
		{
			// Clearing the other lists raises their SelectedIndexChanged; they return here at -1,
			// so the handlers do not call each other in a loop.
			if (selectedIn.SelectedIndex < 0) return;
			foreach (ListBox list in new ListBox[] { mapsObjectivesTeam1, mapsObjectivesTeam2, mapsObjectivesTeam3, mapsObjectivesTeam4 })
				if (list != selectedIn)
					list.SelectedIndex = -1;
			// The selected item is an ObjectiveSaver clone made by showObjectives.
			showReward((ObjectiveSaver)selectedIn.SelectedItem);
		}

		private void showReward(ObjectiveSaver objective)
		{
			mapsRewardDescriptor.Text = "Reward for \"" + objective + "\":\n\n" + objective.reward.getDescription();
		}

		private void mapsSetRewardToObjective_Click(object sender, System.EventArgs e)
		{
			ObjectiveSaver objective = null;
			// objectiveSelected keeps at most one list selected; should several be, the last
			// team's objective wins.
			foreach (ListBox list in new ListBox[] { mapsObjectivesTeam1, mapsObjectivesTeam2, mapsObjectivesTeam3, mapsObjectivesTeam4 })
				if (list.SelectedIndex >= 0)
					objective = (ObjectiveSaver)list.SelectedItem;
			if (objective == null)
			{
				MessageBox.Show("Please select an objective first.");
				return;
			}
			RewardCreator creator = new RewardCreator(objective.description, library);
			if (creator.ShowDialog(this) == DialogResult.OK)
			{
				// The reward goes to the clone in the list box and reaches the map only when
				// fillMap copies the objectives.
				objective.reward = creator.getReward();
				showReward(objective);
				mapModified(sender, e);
			}
			creator.Dispose();
		}

		private void showObjectives(ListBox list, ICollection objectives)
		{
			list.Items.Clear();
			// Clones, so rewards set on list entries leave the stored map alone until it is
			// modified.
			foreach (ObjectiveSaver objective in objectives)
				list.Items.Add(objective.clone());
		}

		private ArrayList copyObjectives(ICollection objectives)
		{
			ArrayList copy = new ArrayList();
			foreach (ObjectiveSaver objective in objectives)
				copy.Add(objective.clone());
			return copy;
		}

		private TileSaver[,] copyTiles(TileSaver[,] toCopy)
		{
			TileSaver[,] copy = new TileSaver[toCopy.GetLength(0), toCopy.GetLength(1)];
			for (int x = 0; x < toCopy.GetLength(0); x++)
				for (int y = 0; y < toCopy.GetLength(1); y++)
					copy[x, y] = toCopy[x, y].clone();
			return copy;
		}

		private CoordinateSaver[] copyCoordinates(CoordinateSaver[] toCopy)
		{
			CoordinateSaver[] copy = new CoordinateSaver[toCopy.Length];
			for (int i = 0; i < toCopy.Length; i++)
				copy[i] = toCopy[i].clone();
			return copy;
		}
	}
}
