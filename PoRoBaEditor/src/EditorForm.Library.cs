/*
 * Starts the editor form, loads and saves the whole library as one binary-serialized Library
 * object, and keeps the tabs' list boxes in step with it. The constructor builds an empty map and
 * adds custom controls at fixed positions. The File menu replaces, appends to or writes out
 * library, and loadedLibraryPath remembers the file that quick save (the ok item and Ctrl+S)
 * writes to. updateLists refills one tab's lists and runs on tab switches and after each add,
 * modify or delete. updateAllLists covers every tab after the library changes as a whole.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// The form's start, its File and Info menus, the tab switching and the shared input checks.
	/// </summary>
	public partial class EditorForm
	{
		public EditorForm()
		{
			// Must come first: the map size below is read from the count boxes' text, and the
			// custom controls are added to designer-made groups.
			InitializeComponent();
			this.library = new Library();

			// an empty map of the size the map tab shows; start points and waypoints are unset
			this.tiles = new TileSaver[short.Parse(mapsHTilesCount.Text), short.Parse(mapsVTilesCount.Text)];
			// Every cell gets its own TileSaver, so no tile of the starting map is null.
			for (int x = 0; x < tiles.GetLength(0); x++)
				for (int y = 0; y < tiles.GetLength(1); y++)
					tiles[x, y] = new TileSaver();
			this.currentStartCoords = new CoordinateSaver[4];
			for (int i = 0; i < currentStartCoords.Length; i++)
				currentStartCoords[i] = new CoordinateSaver(-1, -1);
			this.currentWayPoints = new CoordinateSaver[256];
			for (int i = 0; i < currentWayPoints.Length; i++)
				currentWayPoints[i] = new CoordinateSaver(-1, -1);
			this.campaignCharakterStartLevels = new ArrayList();
			this.campaignCharakterRestPromotions = new ArrayList();

			// below its label "Select HitZone"
			this.hitZoneSelector = new HitZoneSelector();
			this.hitZoneSelector.Location = new Point(8, 348);
			this.actionsGeneralStatsGroup.Controls.Add(this.hitZoneSelector);
			// The selector's changes reach the form through hitZoneChanged.
			this.hitZoneSelector.HitZoneChanged += new HitZoneChangedHandler(this.hitZoneChanged);

			this.tileTypesPicShower = new TilePicShower(this, 344, 116, true);
			this.tileTypesPicShower.Location = new Point(8, 16);
			this.BoundTilePixGroup.Controls.Add(this.tileTypesPicShower);

			// below its label "transition images"; the example transitions are drawn into their own panel
			this.tileTypesTransitionPicShower = new TilePicShower(this, 350, 124, true);
			this.tileTypesTransitionPicShower.Location = new Point(6, 136);
			this.tileTypesTransitionPicShower.PixChanged += new PixChangedHandler(tileTypesTransitionPicShower_PixChanged);
			this.grpTileTransitions.Controls.Add(this.tileTypesTransitionPicShower);

			this.graphicObjectsPicShower = new TilePicShower(this, 544, 400, true);
			this.graphicObjectsPicShower.Location = new Point(8, 16);
			this.graphicObjectsPicShower.PixChanged += new PixChangedHandler(graphicObjectsPicShower_PixChanged);
			this.graphicObjectGroup.Controls.Add(this.graphicObjectsPicShower);

			// the map tab's preview, right of its buttons; the map creator is a window of its own
			this.mapPainter = new MapPainter(this, null, 504, 440);
			this.mapPainter.Location = new Point(448, 8);
			this.mapTab.Controls.Add(this.mapPainter);
			// One MapCreator is made here and reused by every click of the map tab's set-up
			// button.
			this.mapCreator = new MapCreator(this);

			this.imageCreator = new GAPIimageCreator();
		}

		private void menuPointNewLibrary_Click(object sender, System.EventArgs e)
		{
			// The path is cleared too, so the next quick save asks for a file instead of
			// overwriting the previous library's.
			this.library = new Library();
			this.loadedLibraryPath = null;
			updateAllLists();
		}

		private void menuPointAddLibrary_Click(object sender, System.EventArgs e)
		{
			if (loadLibraryDialog.ShowDialog() == DialogResult.OK)
				loadLibrary(loadLibraryDialog.FileName, true);
		}

		private void menuPointLoadLibrary_Click(object sender, System.EventArgs e)
		{
			if (loadLibraryDialog.ShowDialog() == DialogResult.OK)
				loadLibrary(loadLibraryDialog.FileName, false);
		}

		/// <summary>
		/// Loads the library at path; it replaces the edited one, or with add its entries are
		/// appended to the edited one.
		/// </summary>
		private void loadLibrary(string path, bool add)
		{
			Library loaded;
			try
			{
				// Opening, deserializing and the cast all sit inside the try. A missing file, a
				// broken stream or a file holding another type all end in the message and leave
				// the current library as it was.
				using (Stream stream = File.OpenRead(path))
					loaded = (Library)new BinaryFormatter().Deserialize(stream);
			}
			catch (Exception ex)
			{
				MessageBox.Show("The library " + path + " could not be loaded:\n" + ex.Message, "ERROR");
				return;
			}
			if (add)
				this.library.addLibrary(loaded);
			else
			{
				this.library = loaded;
				this.loadedLibraryPath = path;
			}
			// All tabs are refilled, since any list may show entries of the new library.
			updateAllLists();
		}

		private void menuPointSaveLibrary_Click(object sender, System.EventArgs e)
		{
			if (saveLibraryDialog.ShowDialog() == DialogResult.OK)
				saveLibrary(saveLibraryDialog.FileName);
		}

		/// <summary>
		/// The menu "Save Library" - "ok": saves to the library's own file, or asks for one.
		/// </summary>
		private void saveLibMenuOK_Click(object sender, System.EventArgs e)
		{
			// A null path means the library has not been loaded from or saved to a file yet, so
			// the save dialog is shown.
			if (loadedLibraryPath == null)
				menuPointSaveLibrary_Click(sender, e);
			else
				saveLibrary(loadedLibraryPath);
		}

		/// <summary>
		/// The menu "Save Library" itself (Ctrl+S).
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			saveLibMenuOK_Click(sender, e);
		}

		private void saveLibrary(string path)
		{
			try
			{
				using (Stream stream = File.Create(path))
					new BinaryFormatter().Serialize(stream, this.library);
				// The path is remembered only after Serialize returns, so a failed save keeps the
				// previous quick-save target.
				this.loadedLibraryPath = path;
			}
			catch (Exception ex)
			{
				MessageBox.Show("The library could not be saved to " + path + ":\n" + ex.Message, "ERROR");
			}
		}

		/// <summary>
		/// "Tools" - "Refresh Lists"
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			updateAllLists();
		}

		private void menuPointExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuPointHelp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Each tab edits one kind of entry of the library: select an entry in its list, change it and "
				+ "modify it, or add it as a new one.\n\n"
				+ "Files: a library (*.pol) holds all entries; 'Add Library' appends the entries of another library.\n"
				+ "Save Library - ok (Ctrl+S) saves to the library's own file.\n"
				+ "Tools - Refresh Lists fills the lists with the library's entries again.\n\n"
				+ "The campaign tab exports a campaign for the game.", "help");
		}

		private void menuPointAbout_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("PoRoBa - Editor\nwrites campaigns of version " + Constants.VERSION_NUMBER
				+ " and skins of version " + Constants.SKIN_VERSION_NUMBER + ".", "about");
		}

		private void EditorForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Same action as the menu's ok item: saves to the known file, or asks for one.
			if (e.Control && e.KeyCode == Keys.S)
				saveLibMenuOK_Click(sender, e);
		}

		private void registers_Click(object sender, System.EventArgs e)
		{
			// Clicking a tab and entering the tab control both refill the selected tab, so its
			// lists show entries changed on other tabs.
			updateLists(registers.SelectedTab);
		}

		private void registers_Enter(object sender, System.EventArgs e)
		{
			updateLists(registers.SelectedTab);
		}

		private void updateAllLists()
		{
			// Every tab page goes through updateLists; pages it does not know are skipped there.
			foreach (TabPage tab in registers.TabPages)
				updateLists(tab);
		}

		/// <summary>
		/// Fills the lists of the tab with the library's current entries.
		/// </summary>
		private void updateLists(TabPage tab)
		{
			if (tab == graphicObjectsTab)
			{
				// Tile types and deco livings fill list boxes, while the graphic objects go to the
				// picture shower.
				fillList(tileTypeListbox, library.tileTypes);
				fillList(decoLivingListBox, library.decoLivings);
				graphicObjectsPicShower.setPicPathListsbyGraphicObjectSavers(library.graphicObjects);
			}
			else if (tab == charaktersTab)
			{
				fillList(charaktersListBox, library.charakters);
				fillList(charakterActionSelectionListBox, library.actions);
			}
			else if (tab == actionsTab)
			{
				fillList(actionsListBox, library.actions);
				fillList(teStatListBox, library.tempEffex);
			}
			else if (tab == tilesTab)
			{
				// This tab's lists cover both map events and hero abilities, each with the actions
				// and charakters they can use.
				fillList(mapEventsListbox, library.mapEvents);
				fillList(mapEventAvailableActions, library.actions);
				fillList(mapEventAvailableCharakters, library.charakters);
				fillList(heroAbilityListBox, library.heroAbilities);
				fillList(heroAbilityAvailableActions, library.actions);
				fillList(heroAbilityAvailableChars, library.charakters);
			}
			else if (tab == heroTab)
			{
				fillList(heroesListBox, library.heroes);
				fillList(heroItemsListBox, library.heroItems);
				fillList(heroBaseCharakters, library.charakters);
				fillList(heroAvailableAbilities, library.heroAbilities);
				fillList(heroAvailableItems, library.heroItems);
			}
			else if (tab == mapTab)
			{
				fillList(mapsListBox, library.maps);
			}
			else if (tab == campaignTab)
			{
				fillList(campaignsListBox, library.campaigns);
				fillList(campaignsAvailableMaps, library.maps);
				fillList(campaignsAvailableHeroes, library.heroes);
				fillList(campaignsAvailableCharaks, library.charakters);
				fillList(campaignsAvailableActions, library.actions);
			}
		}

		private void fillList(ListBox box, ArrayList entries)
		{
			// Cleared first, so the box holds exactly the entries, in the library's order. The
			// selection is lost, so the add and modify handlers select their entry again
			// afterwards.
			box.Items.Clear();
			// The box holds the library's own objects, not copies; an empty list leaves the box
			// empty.
			box.Items.AddRange(entries.ToArray());
		}

		private void checkNotNullString(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Text of only blanks counts as empty. The handler only warns; e.Cancel stays unset,
			// so focus still moves on.
			if (((Control)sender).Text.Trim().Length == 0)
				MessageBox.Show("Please enter a text.");
		}

		private void checkShort(object sender, System.ComponentModel.CancelEventArgs e)
		{
			short value;
			// For example "40000" fails, being above short.MaxValue (32767), and so does "abc";
			// like the text check, it warns but does not cancel.
			if (!short.TryParse(((Control)sender).Text, out value))
				MessageBox.Show("Please enter a whole number from " + short.MinValue + " to " + short.MaxValue + ".");
		}
	}
}
