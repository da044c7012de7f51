/*
 * Builds and runs the equipment screen where the hero's helmet, shield, armor and weapon are
 * chosen and their virtues strengthened before a map starts. The constructor splits the campaign's
 * possible items into four per-type lists, fills the four slot boxes from the hero's current
 * items, and lays out a five-slot carousel, an info panel and four virtue rows. Clicking a slot
 * box makes it the active type; the arrows move `shiftIndex` through that type's list, and each
 * move puts the centred item into the active box's `Tag`, so browsing equips at once. The slot
 * boxes' `Tag` values are the selection that `SelectedItems` and `allPossibilitiesUsed` read back,
 * and the virtue rows spend the campaign's `RestEnhancements`.
 */
namespace JaltaTro.gameMenu {
	using System;
	using System.Collections;
	using System.Drawing;
	using Form= System.Windows.Forms.Form;
	using System.Windows.Forms;
	using JaltaTro.gapiControls;

	/// <summary>
	/// Screen for the items tab; the other tab screens are not created here but handed in through
	/// the four setter-only properties.
	/// </summary>
	public class MenuItemSelect : BackgroundPanel {					// menu to select the items the hero carries to battle

		protected PictureButton							toMainMenu,goOnButton,backButton;
		protected PictureButton							goToCharakterSelect,goToActionSelect,goToAbilitySelect,goToTalentSelect;
		protected GapiTextBox							goToItemSelect;
		/// <summary>
		/// These four tab screens are null until their setters run, and the tab click handlers and
		/// `goOnButton_Click` pass them on as they stand, so the setters must be called before
		/// those buttons are used.
		/// </summary>
		protected MenuCharakterSelect					charakterMenu;
		protected MenuActionSelect						actionMenu;
		protected MenuAbilitySelect						abilityMenu;
		protected MenuTalentSelect						talentMenu;

		/// <summary>
		/// Per-type subsets of the campaign's possible items, in campaign order; they are filled
		/// once in the constructor and not changed afterwards.
		/// </summary>
		private ArrayList								helmets,shields,armors,weapons;

		/// <summary>
		/// Each slot box's `Tag` holds the chosen `HeroItem` for that type, or null when none is
		/// chosen; the `Tag` values are the real selection state, while `Image` only shows it.
		/// </summary>
		private GapiPictureLabel						helmetBox,shieldBox,armorBox,weaponBox;
		private GapiTextBox								itemTypeTextBox	= null;
		/// <summary>
		/// Whichever slot box was clicked last; it is null until a slot box is clicked, and
		/// `updateVirtues` and the virtue buttons read its `Tag`.
		/// </summary>
		private GapiPictureLabel						activeTypeBox;
		/// <summary>
		/// Points at one of the four lists (not a copy) for the active type.
		/// </summary>
		private ArrayList								itemsToSelect;
		private PictureButton							prevItem,nextItem;
		/// <summary>
		/// Five carousel cells; cell 2 is the centre and shows the item at `shiftIndex`.
		/// </summary>
		private GapiPictureLabel[]						availableItems;
		/// <summary>
		/// Index in `itemsToSelect` of the centred item; the arrow handlers keep it within 0 to
		/// Count-1.
		/// </summary>
		private int										shiftIndex;
		private GapiTextBox								itemName,itemDescriptionBox,restEnhancements;
		private GapiScrollBar							scrollBar;
		private GapiTextBox[]							itemVirtues;
		private PictureButton[]							virtuePromote;


		public MenuCharakterSelect CharakterSelectMenu {
			set { charakterMenu = value; }
		}


		public MenuActionSelect ActionSelectMenu {
			set { actionMenu = value; }
		}


		public MenuAbilitySelect AbilitySelectMenu {
			set { abilityMenu = value; }
		}


		public MenuTalentSelect TalentSelectMenu {
			set { talentMenu = value; }
		}


		/// <summary>
		/// Packs the non-null slot `Tag` values in the fixed order helmet, shield, armor, weapon,
		/// so the array has 0 to 4 entries; for example, with only a helmet and a weapon chosen it
		/// returns two items, the helmet first.
		/// </summary>
		public HeroItem[] SelectedItems {
			get {
				ArrayList selItems = new ArrayList(4);

				if (helmetBox.Tag != null) {
					selItems.Add(helmetBox.Tag);
				}
				if (shieldBox.Tag != null) {
					selItems.Add(shieldBox.Tag);
				}
				if (armorBox.Tag != null) {
					selItems.Add(armorBox.Tag);
				}
				if (weaponBox.Tag != null) {
					selItems.Add(weaponBox.Tag);
				}

				HeroItem[] ar = new HeroItem[selItems.Count];
				for (int i = 0; i < ar.Length; i ++) {
					ar[i] = (HeroItem)selItems[i];
				}

				return ar;
			}
		}


		/// <summary>
		/// Builds every control up front; no item type is active afterwards, so the carousel,
		/// arrows and virtue buttons start disabled until a slot box is clicked.
		/// </summary>
		public MenuItemSelect(PoRoBa parent) {

			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			Bounds = new Rectangle(0, 0, 240, 320);
			poroba = parent;


			//
			// exit button
			//

			toMainMenu = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:squareCross"), (GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"), new Rectangle(220, 0, 20, 20), this);
			toMainMenu.setText("");
			toMainMenu.setDescription("go to main-menu");
			toMainMenu.Click += new EventHandler(toMainMenu_Click);


			//
			// tabs
			//

			goToCharakterSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabCharakter"), (GAPIimage)RessourceManager.getRessource("Image:tabCharakter"), new Rectangle(0, 0, 30, 20), this);
			goToCharakterSelect.setText("");
			goToCharakterSelect.setDescription("Switch to companions tab");
			goToCharakterSelect.PressedBlendFunction = BlendFunctions.blend;
			goToCharakterSelect.Click += new EventHandler(goToCharakterSelect_Click);

			goToActionSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabAction"), (GAPIimage)RessourceManager.getRessource("Image:tabAction"), new Rectangle(31, 0, 30, 20), this);
			goToActionSelect.setText("");
			goToActionSelect.PressedBlendFunction = BlendFunctions.blend;
			goToActionSelect.setDescription("switch to actions tab");
			goToActionSelect.Click += new EventHandler(goToActionSelect_Click);

			goToItemSelect = new GapiTextBox(new Rectangle(62, 0, 70, 23));
			goToItemSelect.Parent = this;
			goToItemSelect.setText("items");
			goToItemSelect.TextColor = GAPIcolor.Yellow;
			goToItemSelect.TextBlendFunction = BlendFunctions.solid;
			goToItemSelect.BackColor = GAPIcolor.Yellow;
			goToItemSelect.BackBlendFunction = BlendFunctions.blend;

			goToAbilitySelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabAbility"), (GAPIimage)RessourceManager.getRessource("Image:tabAbility"), new Rectangle(133, 0, 30, 20), this);
			goToAbilitySelect.setText("");
			goToAbilitySelect.setDescription("Switch to abilities tab");
			goToAbilitySelect.PressedBlendFunction = BlendFunctions.blend;
			goToAbilitySelect.Click += new EventHandler(goToAbilitySelect_Click);
			
			goToTalentSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabTalent"), (GAPIimage)RessourceManager.getRessource("Image:tabTalent"), new Rectangle(164, 0, 30, 20), this);
			goToTalentSelect.setText("");
			goToTalentSelect.setDescription("Switch to talents tab");
			goToTalentSelect.PressedBlendFunction = BlendFunctions.blend;
			goToTalentSelect.Click += new EventHandler(goToTalentSelect_Click);



			//
			// item lists & display
			//

			helmets = new ArrayList();
			shields = new ArrayList();
			armors = new ArrayList();
			weapons = new ArrayList();
			// Sorts the campaign's items by `Type`; items of any type other than the four handled
			// here are left out of every list.
			for (int i = 0; i < parent.getCampaign().PossibleItems.Length; i ++) {
				switch ( parent.getCampaign().PossibleItems[i].Type ) {
					case HeroItemType.helmet:	helmets.Add(parent.getCampaign().PossibleItems[i]);	break;
					case HeroItemType.shield:	shields.Add(parent.getCampaign().PossibleItems[i]);	break;
					case HeroItemType.armor:	armors.Add(parent.getCampaign().PossibleItems[i]);	break;
					case HeroItemType.weapon:	weapons.Add(parent.getCampaign().PossibleItems[i]);	break;
				}
			}

			// If the hero carries several items of the same type, the loop keeps the last one of
			// each type.
			HeroItem selHelmet = null, selShield = null, selArmor = null, selWeapon = null;
			for (int i = 0; i < parent.getCampaign().SelectedHero.Items.Length; i ++) {
				switch ( parent.getCampaign().SelectedHero.Items[i].Type ) {
					case HeroItemType.helmet:	selHelmet = parent.getCampaign().SelectedHero.Items[i]; break;
					case HeroItemType.shield:	selShield = parent.getCampaign().SelectedHero.Items[i]; break;
					case HeroItemType.armor:	selArmor = parent.getCampaign().SelectedHero.Items[i]; break;
					case HeroItemType.weapon:	selWeapon = parent.getCampaign().SelectedHero.Items[i]; break;
				}
			}


			helmetBox = new GapiPictureLabel(new Rectangle(39, 25, 35, 35), new Rectangle(39, 25, 35, 35));
			helmetBox.Parent = this;
			helmetBox.UseBackGround = true;
			helmetBox.BorderColor = GAPIcolor.DarkOrange;
			helmetBox.Click += new EventHandler(helmetBox_Click);
			// A slot with a current item shows that item and tags it; otherwise it shows a
			// placeholder picture and its `Tag` stays null, which counts as "nothing chosen".
			if (selHelmet != null) {
				helmetBox.Image = selHelmet.Image;
				helmetBox.Tag = selHelmet;
			} else {
				helmetBox.Image = (GAPIimage)RessourceManager.getRessource("Image:helmet");
			}

			shieldBox = new GapiPictureLabel(new Rectangle(2, 42, 36, 35), new Rectangle(2, 42, 36, 35));
			shieldBox.Parent = this;
			shieldBox.UseBackGround = true;
			shieldBox.BorderColor = GAPIcolor.DarkOrange;
			shieldBox.Click += new EventHandler(shieldBox_Click);
			if (selShield != null) {
				shieldBox.Image = selShield.Image;
				shieldBox.Tag = selShield;
			} else {
				shieldBox.Image = (GAPIimage)RessourceManager.getRessource("Image:shield");
			}

			armorBox = new GapiPictureLabel(new Rectangle(39, 61, 35, 35), new Rectangle(39, 61, 35, 35));
			armorBox.Parent = this;
			armorBox.UseBackGround = true;
			armorBox.BorderColor = GAPIcolor.DarkOrange;
			armorBox.Click += new EventHandler(armorBox_Click);
			if (selArmor != null) {
				armorBox.Image = selArmor.Image;
				armorBox.Tag = selArmor;
			} else {
				armorBox.Image = (GAPIimage)RessourceManager.getRessource("Image:armor");
			}

			weaponBox = new GapiPictureLabel(new Rectangle(75, 42, 36, 35), new Rectangle(75, 42, 36, 35));
			weaponBox.Parent = this;
			weaponBox.UseBackGround = true;
			weaponBox.BorderColor = GAPIcolor.DarkOrange;
			weaponBox.Click += new EventHandler(weaponBox_Click);
			if (selWeapon != null) {
				weaponBox.Image = selWeapon.Image;
				weaponBox.Tag = selWeapon;
			} else {
				weaponBox.Image = (GAPIimage)RessourceManager.getRessource("Image:weapon");
			}


			itemTypeTextBox = new GapiTextBox(new Rectangle(115, 42, 123, 35), new Rectangle(115, 42, 123, 35));
			itemTypeTextBox.Parent = this;
			itemTypeTextBox.setText("---");
			itemTypeTextBox.TextColor = GAPIcolor.White;
			itemTypeTextBox.TextBlendFunction = BlendFunctions.solid;
			itemTypeTextBox.BackColor = GAPIcolor.Gray;
			itemTypeTextBox.BackBlendFunction = BlendFunctions.sub;


			prevItem = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 100, 25, 30), this);
			prevItem.setText("");
			prevItem.setDescription("take previous item");
			prevItem.Enabled = false;
			prevItem.Click += new EventHandler(prevItem_Click);
			nextItem = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"), (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), new Rectangle(215, 100, 25, 30), this);
			nextItem.setText("");
			nextItem.setDescription("take next item");
			nextItem.Enabled = false;
			nextItem.Click += new EventHandler(nextItem_Click);

			// Cells are stored by screen position; index 2 is the larger centre cell with the
			// yellow border, and it is created last only because its bounds differ from the
			// others.
			availableItems = new GapiPictureLabel[5];
			availableItems[0] = new GapiPictureLabel(new Rectangle(28, 100, 30, 30), new Rectangle(28, 100, 30, 30));
			availableItems[1] = new GapiPictureLabel(new Rectangle(64, 100, 30, 30), new Rectangle(64, 100, 30, 30));
			availableItems[3] = new GapiPictureLabel(new Rectangle(146, 100, 30, 30), new Rectangle(146, 100, 30, 30));
			availableItems[4] = new GapiPictureLabel(new Rectangle(182, 100, 30, 30), new Rectangle(182, 100, 30, 30));
			availableItems[2] = new GapiPictureLabel(new Rectangle(101, 97, 38, 38), new Rectangle(101, 97, 38, 38));
			availableItems[2].BorderColor = GAPIcolor.Yellow;
			// All cells start disabled and blank until `scrollAvailableItems` fills them.
			for (int i = 0; i < 5; i ++) {
				availableItems[i].Enabled = false;
				availableItems[i].UseBackGround = true;
				availableItems[i].Parent = this;
			}


			itemName = new GapiTextBox(new Rectangle(40, 140, 160, 22));
			itemName.Parent = this;
			itemName.switchToDesign(GapiTextBox.Designs.heading);
			itemName.setText("");

			itemDescriptionBox = new GapiTextBox(new Rectangle(22, 162, 196, 46), new Rectangle(22, 162, 196, 46));
			itemDescriptionBox.Parent = this;
			itemDescriptionBox.DrawTextCentered = false;
			itemDescriptionBox.setText("");


			restEnhancements = new GapiTextBox(new Rectangle(218, 190, 20, 20));
			restEnhancements.Parent = this;
			// Shows the campaign's remaining enhancement points; `MenuItemSelect_Click` updates
			// this box each time a point is spent.
			restEnhancements.setText("" + parent.getCampaign().RestEnhancements);


			scrollBar = new GapiScrollBar(new Rectangle(2, 210, 20, 70), new Rectangle(2, 210, 20, 70));
			// With both bounds at 0 the scroll bar starts at offset 0, so the four rows show
			// virtues 0 to 3 of the active item.
			scrollBar.MaxValue = 0;
			scrollBar.MinValue = 0;
			scrollBar.Parent = this;
			scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);

			itemVirtues = new GapiTextBox[4];
			virtuePromote = new PictureButton[4];
			// Each row is 17 pixels below the one before, starting at y=210; row 3 sits at 210 +
			// 3*17 = 261, with its plus button at x=218 beside it.
			for (int i = 0; i < 4; i ++) {
				itemVirtues[i] = new GapiTextBox(new Rectangle(22, 210 + i * 17, 196, 16));
				itemVirtues[i].setText("");
				itemVirtues[i].Parent = this;
				virtuePromote[i] = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:plus"), (GAPIimage)RessourceManager.getRessource("Image:plus_pressed"), new Rectangle(218, 210 + i * 17, 20, 16), this);
				virtuePromote[i].setText("");
				virtuePromote[i].setDescription("strengthen the item");
				virtuePromote[i].Enabled = false;
				virtuePromote[i].Click += new EventHandler(MenuItemSelect_Click);
			}



			//
			// navigational buttons
			//

			backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 280, 35, 35), this);
			backButton.setText("");
			backButton.setDescription("Show me the briefing again!");
			backButton.Click += new EventHandler(backButton_Click);

			goOnButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"), (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), new Rectangle(205, 280, 35, 35), this);
			goOnButton.setText("");
			goOnButton.setDescription("OK, go on");
			goOnButton.Click += new EventHandler(goOnButton_Click);

			descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
			descriptor.Parent = this;
			descriptor.setText("select your hero's items for this map");


			//
			// make navigation functional
			//

			Controls.Add(goToCharakterSelect);
			Controls.Add(goToActionSelect);
			Controls.Add(goToItemSelect);
			Controls.Add(goOnButton);
			Controls.Add(descriptor);
		}


		/// <summary>
		/// Scrolling changes which virtues the four rows show, so they are redrawn.
		/// </summary>
		private void scrollBar_Scrolled() {
			updateVirtues();
		}


		/// <summary>
		/// Spends one enhancement point on the virtue shown in the clicked row and redraws that
		/// row, its button and the point counter.
		/// </summary>
		private void MenuItemSelect_Click(object sender, EventArgs e) {
			int selectedIndex = 0;
			// Works out which of the four plus buttons raised the event; any other sender leaves
			// `selectedIndex` at 4 and nothing happens.
			for (; selectedIndex < 4; selectedIndex ++) {
				if (sender == virtuePromote[selectedIndex]) break;
			}
			if (selectedIndex >= 4) return;

			HeroItem selItem = (HeroItem)activeTypeBox.Tag;
			// The virtue index is the row plus the scroll offset; for example, row 1 with offset 2
			// enhances virtue 3, and rows past the end of the item's virtues are ignored.
			if (selectedIndex + scrollBar.CurrentValue >= selItem.Virtues.Length) return;
			HeroItemVirtue selVirtue = selItem.Virtues[selectedIndex + scrollBar.CurrentValue];

			selVirtue.enhance();
			itemVirtues[selectedIndex].setText(selVirtue.ToString());
			virtuePromote[selectedIndex].Enabled = poroba.getCampaign().RestEnhancements > 0 && selVirtue.enhancables > 0;
			itemVirtues[selectedIndex].paintToScreen();
			virtuePromote[selectedIndex].paintToScreen();


			// The point is subtracted after `enhance`, and the counter text is refreshed from the
			// new value.
			poroba.getCampaign().RestEnhancements = poroba.getCampaign().RestEnhancements - 1;
			restEnhancements.setText("" + poroba.getCampaign().RestEnhancements);
			restEnhancements.paintToScreen();
			// Once no points remain, every plus button is turned off and redrawn, not just the
			// clicked one.
			if (poroba.getCampaign().RestEnhancements < 1) {
				for (selectedIndex = 0; selectedIndex < 4; selectedIndex ++) {
					virtuePromote[selectedIndex].Enabled = false;
					virtuePromote[selectedIndex].paintToScreen();
				}
			}
		}

		/// <summary>
		/// True when no slot is left empty while its type has at least one item; a type with an
		/// empty list never counts as missing, so with no shields in the campaign an empty shield
		/// slot still passes.
		/// </summary>
		public bool allPossibilitiesUsed() {
			bool helmetDiff = (helmetBox.Tag == null && helmets.Count > 0);
			bool shieldDiff = (shieldBox.Tag == null && shields.Count > 0);
			bool armorDiff = (armorBox.Tag == null && armors.Count > 0);
			bool weaponDiff = (weaponBox.Tag == null && weapons.Count > 0);
			return !helmetDiff && !shieldDiff && !armorDiff && !weaponDiff;
		}

		/// <summary>
		/// Redraws the four virtue rows for the active item, offset by the scroll bar; rows past
		/// the end are blanked and their buttons disabled. While the active box holds no item, all
		/// rows are blanked and their buttons disabled.
		/// </summary>
		private void updateVirtues() {
			HeroItem selItem = (HeroItem)activeTypeBox.Tag;
			for (int i = 0; i < 4; i ++) {
				// A null `Tag` happens when the active type's list is empty, because
				// `scrollAvailableItems` then puts nothing into the box.
				if (selItem == null || i + scrollBar.CurrentValue >= selItem.Virtues.Length) {
					itemVirtues[i].setText("");
					virtuePromote[i].Enabled = false;
				} else {
					itemVirtues[i].setText(selItem.Virtues[i + scrollBar.CurrentValue].ToString());
					// A plus button is enabled only while points remain and the virtue can still
					// be enhanced.
					virtuePromote[i].Enabled = ((poroba.getCampaign().RestEnhancements > 0) && (selItem.Virtues[i + scrollBar.CurrentValue].enhancables > 0));
				}
				itemVirtues[i].paintToScreen();
				virtuePromote[i].paintToScreen();
			}
		}


		/// <summary>
		/// Stops at the last item, so `shiftIndex` never goes beyond Count-1.
		/// </summary>
		private void nextItem_Click(object sender, EventArgs e) {
			if (shiftIndex < itemsToSelect.Count - 1) {
				shiftIndex ++;
				scrollAvailableItems();
			}
		}


		private void prevItem_Click(object sender, EventArgs e) {
			if (shiftIndex > 0) {
				shiftIndex --;
				scrollAvailableItems();
			}
		}


		private void weaponBox_Click(object sender, EventArgs e) {
			// Clicking the slot that is already active does nothing, so the current scroll
			// position is kept; the other three slot handlers follow the same pattern with their
			// own list and label.
			if (activeTypeBox == weaponBox) return;
			showDescription("choose your weapon!");
			switchItemType(weapons, weaponBox);
			itemTypeTextBox.setText("weapons");
			itemTypeTextBox.paintToScreen();
		}


		private void armorBox_Click(object sender, EventArgs e) {
			if (activeTypeBox == armorBox) return;
			showDescription("choose your armor!");
			switchItemType(armors, armorBox);
			itemTypeTextBox.setText("armor");
			itemTypeTextBox.paintToScreen();
		}


		private void shieldBox_Click(object sender, EventArgs e) {
			if (activeTypeBox == shieldBox) return;
			showDescription("choose your shield!");
			switchItemType(shields, shieldBox);
			itemTypeTextBox.setText("shields");
			itemTypeTextBox.paintToScreen();
		}


		private void helmetBox_Click(object sender, EventArgs e) {
			if (activeTypeBox == helmetBox) return;
			showDescription("choose your helmet!");
			switchItemType(helmets, helmetBox);
			itemTypeTextBox.setText("helmets");
			itemTypeTextBox.paintToScreen();
		}


		/// <summary>
		/// Makes `clickedBox` the active slot, starts the carousel on the item that slot already
		/// holds, and moves the gold border to it.
		/// </summary>
		private void switchItemType(ArrayList items, GapiPictureLabel clickedBox) {
			itemsToSelect = items;
			shiftIndex = 0;
			// Reference search for the item in the slot; if the slot is empty or holds an item not
			// in the list, `shiftIndex` stays 0, and the scroll that follows then puts item 0 into
			// the slot.
			for (int i = 0; i < items.Count; i ++) {
				if (items[i] == clickedBox.Tag) {
					shiftIndex = i;
					break;
				}
			}

			activeTypeBox = clickedBox;
			helmetBox.BorderColor = GAPIcolor.DarkOrange;
			shieldBox.BorderColor = GAPIcolor.DarkOrange;
			armorBox.BorderColor = GAPIcolor.DarkOrange;
			weaponBox.BorderColor = GAPIcolor.DarkOrange;
			activeTypeBox.BorderColor = GAPIcolor.Gold;

			// This must run after `activeTypeBox` is set, because it writes the centred item into
			// that box.
			scrollAvailableItems();

			// All four boxes are repainted because the borders of the boxes that were not clicked
			// were reset as well.
			helmetBox.paintToScreen();
			shieldBox.paintToScreen();
			armorBox.paintToScreen();
			weaponBox.paintToScreen();
		}


		/// <summary>
		/// Fills the carousel around `shiftIndex`, updates the arrows, puts the centred item into
		/// the active slot, and refreshes the name, description and virtue rows.
		/// </summary>
		private void scrollAvailableItems() {
			for (int i = 0; i < availableItems.Length; i ++) {
				// Cell i shows list entry shiftIndex-2+i; with shiftIndex 0 and three items, cells
				// 0 and 1 are blank, cell 2 shows item 0 and cells 3 and 4 show items 1 and 2.
				int testVal = - 2 + i + shiftIndex;
				if (testVal < 0 || testVal >= itemsToSelect.Count) {
					availableItems[i].Enabled = false;
					availableItems[i].Image = null;
				} else {
					availableItems[i].Enabled = true;
					availableItems[i].Image = ((HeroItem)itemsToSelect[testVal]).Image;
				}
				availableItems[i].paintToScreen();
			}

			// Each arrow is repainted only when its enabled state actually changes.
			if (shiftIndex > 0 && !prevItem.Enabled) {
				prevItem.Enabled = true;
				prevItem.paintToScreen();
			} else if (shiftIndex <= 0 && prevItem.Enabled) {
				prevItem.Enabled = false;
				prevItem.paintToScreen();
			}

			// With an empty list, Count-1 is -1, so the next arrow stays off.
			if (shiftIndex < itemsToSelect.Count - 1 && !nextItem.Enabled) {
				nextItem.Enabled = true;
				nextItem.paintToScreen();
			} else if (shiftIndex >= itemsToSelect.Count - 1 && nextItem.Enabled) {
				nextItem.Enabled = false;
				nextItem.paintToScreen();
			}

			// Scrolling equips the centred item; the range check only fails on an empty list, and
			// then the slot's `Tag` and image are left as they were.
			if (shiftIndex >= 0 && shiftIndex < itemsToSelect.Count) {
				activeTypeBox.Tag = itemsToSelect[shiftIndex];
				activeTypeBox.Image = ((HeroItem)itemsToSelect[shiftIndex]).Image;
				activeTypeBox.paintToScreen();
			}

			// The name and description come from the slot's `Tag`, so they show the equipped item;
			// with an empty list this is null or the earlier item.
			if (activeTypeBox.Tag != null) {
				itemName.setText(((HeroItem)activeTypeBox.Tag).Name);
				itemDescriptionBox.setText(((HeroItem)activeTypeBox.Tag).Description);
			} else {
				itemName.setText("");
				itemDescriptionBox.setText("");
			}
			itemName.paintToScreen();
			itemDescriptionBox.paintToScreen();

			updateVirtues();
		}


		/// <summary>
		/// Passes this screen to the briefing, so the current choices can be returned to.
		/// </summary>
		private void backButton_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, this, true));
		}


		/// <summary>
		/// Hands all five tab screens to the map start screen, which can then read the choices made
		/// on each tab, including `SelectedItems` from this one.
		/// </summary>
		private void goOnButton_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuStartMap(poroba, charakterMenu, actionMenu, this, abilityMenu, talentMenu));
		}


		/// <summary>
		/// The tab handlers switch to the stored screen objects, so choices made on those tabs are
		/// kept rather than rebuilt.
		/// </summary>
		private void goToCharakterSelect_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(charakterMenu);
		}


		private void goToActionSelect_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(actionMenu);
		}


		private void goToAbilitySelect_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(abilityMenu);
		}


		private void goToTalentSelect_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(talentMenu);
		}



		/// <summary>
		/// Passes this screen to the running main menu.
		/// </summary>
		private void toMainMenu_Click(object sender, EventArgs e) {
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
		}

	}

}
