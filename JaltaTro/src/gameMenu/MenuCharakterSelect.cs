/*
 * Runs the companion picker shown before a map starts. The player steps through the campaign's
 * companions one at a time, looks at their stats and two actions, may spend promotions, and puts
 * the shown companion into one of the map's optional slots. Two indices drive the screen:
 * currentlyAvailable points into the companion list and currentlySelected points into the slot
 * array. The arrow buttons are turned on and off so that each handler can index without its own
 * range check. After changing control state, each handler calls paintToScreen on just the controls
 * it touched, and the tab, back and go-on buttons hand control to other menus through poroba.
 */
using System;
using System.Drawing;
using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
	/// <summary>
	/// Menu to select the companions that are taken along to the map
	/// </summary>
	public class MenuCharakterSelect:BackgroundPanel
	{	
		// small window controls
		protected PictureButton goOnButton;
		protected PictureButton backButton;
		protected PictureButton toMainMenu;
		protected GapiTextBox goToCharakterSelect;
		protected PictureButton goToActionSelect;
		protected PictureButton goToItemSelect;
		protected PictureButton goToAbilitySelect;
		protected PictureButton goToTalentSelect;
		private GapiTextBox charName;
		private GapiPictureLabel charPortrait;
		private PictureButton previousPossible;
		private PictureButton nextPossible;
		private StatsBox statsBox;
		private GapiTextBox action1;
		private GapiTextBox action2;
		private GapiPictureLabel act1Pic;
		private GapiPictureLabel act2Pic;
		private bool showHitZone;
		private PictureButton takeThis;
		private PictureButton promote;
		private PictureButton previousSelected;
		private PictureButton nextSelected;
		/// <summary>
		/// Five-label strip showing the slots around currentlySelected; index 2 is the larger,
		/// yellow-bordered centre label that shows the slot takeThis writes into.
		/// </summary>
		private GapiPictureLabel[] selectedChars;

		// menus...
		protected MenuActionSelect actionMenu;
		protected MenuItemSelect itemMenu;
		protected MenuAbilitySelect abilityMenu;
		protected MenuTalentSelect talentMenu;

		// the selection
		private Charakter[] availableCharakters;
		/// <summary>
		/// One entry per optional slot, in slot order; an entry stays null until a companion is
		/// placed there, so readers must skip nulls.
		/// </summary>
		private Charakter[] selectedCharakters;
		private int currentlyAvailable;
		/// <summary>
		/// Index of the slot under the centre label; previousSelected and nextSelected keep it
		/// within 0 .. selectedCharakters.Length-1 whenever the array is not empty.
		/// </summary>
		private int currentlySelected;

		/// <summary>
		/// The four sibling tab menus are assigned only through these setters, so they must be set
		/// before the tab buttons or the go-on button are used.
		/// </summary>
		public MenuActionSelect ActionSelectMenu
		{
			set { actionMenu = value; }
		}
		public MenuItemSelect ItemSelectMenu
		{
			set { itemMenu = value; }
		}
		public MenuAbilitySelect AbilitySelectMenu
		{
			set { abilityMenu = value; }
		}
		public MenuTalentSelect TalentSelectMenu
		{
			set { talentMenu = value; }
		}

		/// <summary>
		/// Returns a compacted copy in two passes: the first counts the non-null slots, the second
		/// copies them in slot order, so slots [A, null, B] give [A, B]. The internal array is not
		/// exposed.
		/// </summary>
		public Charakter[] SelectedCharakters
		{
			get {
				int length = 0;
				for(int i = 0; i < selectedCharakters.Length; i++) 
				{
					if(selectedCharakters[i] != null) 
					{
						length++;
					}
				}
				Charakter[] chars = new Charakter[length];
				length = 0;
				for(int i = 0; i < selectedCharakters.Length; i++) 
				{
					if(selectedCharakters[i] != null) 
					{
						chars[length] = selectedCharakters[i];
						length++;
					}
				}				
				return chars;
			}
		}

		public MenuCharakterSelect(PoRoBa parent)
		{
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			Bounds = new Rectangle(0, 0, 240, 320);
			this.poroba = parent; 
			availableCharakters = poroba.getCampaign().AllCompanions;
			// Slot count is the map's optional-character count minus one, so a count of 4 gives 3
			// slots; a count of 0 or less gives an empty array instead of a negative size.
			if(poroba.getCampaign().ActiveMap.getOptionalCharsCount(poroba.getCampaign().PlayerTeam) <= 0) 
			{
				selectedCharakters = new Charakter[0];
			} 
			else 
			{
				selectedCharakters = new Charakter[poroba.getCampaign().ActiveMap.
						getOptionalCharsCount(poroba.getCampaign().PlayerTeam) - 1 ];
			}
			
			// buttons on top
			toMainMenu = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:squareCross"), 
				(GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"), 
				new Rectangle ( 220, 0, 20, 20),
				this);
			toMainMenu.setText ( "" );
			toMainMenu.setDescription ( "go to main-menu");
			toMainMenu.Click += new EventHandler(this.toMainMenu_Click);
			
			// now the tab-controls
			goToCharakterSelect = new GapiTextBox(new Rectangle(0,0,70,23));
			goToCharakterSelect.Parent = this;
			goToCharakterSelect.setText ( "companions" );
			goToCharakterSelect.TextColor = GAPIcolor.Yellow;
			goToCharakterSelect.TextBlendFunction = BlendFunctions.solid;
			goToCharakterSelect.BackColor = GAPIcolor.Yellow;
			goToCharakterSelect.BackBlendFunction = BlendFunctions.blend;
			
			goToActionSelect = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:tabAction"), 
				(GAPIimage)RessourceManager.getRessource("Image:tabAction"), 
				new Rectangle ( 71, 0, 30, 20),
				this);
			goToActionSelect.setText ( "" );
			goToActionSelect.PressedBlendFunction = BlendFunctions.blend;
			goToActionSelect.setDescription ( "switch to actions tab");
			goToActionSelect.Click += new EventHandler(this.goToActionSelect_Click);
			
			goToItemSelect = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:tabItem"), 
				(GAPIimage)RessourceManager.getRessource("Image:tabItem"), 
				new Rectangle ( 102, 0, 30, 20),
				this);
			goToItemSelect.setText ( "" );
			goToItemSelect.setDescription ( "Switch to items tab");
			goToItemSelect.PressedBlendFunction = BlendFunctions.blend;
			goToItemSelect.Click += new EventHandler(this.goToItemSelect_Click);
		
			goToAbilitySelect = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:tabAbility"), 
				(GAPIimage)RessourceManager.getRessource("Image:tabAbility"), 
				new Rectangle ( 133, 0, 30, 20),
				this);
			goToAbilitySelect.setText ( "" );
			goToAbilitySelect.setDescription ( "Switch to abilities tab");
			goToAbilitySelect.PressedBlendFunction = BlendFunctions.blend;
			goToAbilitySelect.Click += new EventHandler(this.goToAbilitySelect_Click);
			
			goToTalentSelect = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:tabTalent"), 
				(GAPIimage)RessourceManager.getRessource("Image:tabTalent"), 
				new Rectangle ( 164, 0, 30, 20),
				this);
			goToTalentSelect.setText ( "" );
			goToTalentSelect.setDescription ( "Switch to talents tab");
			goToTalentSelect.PressedBlendFunction = BlendFunctions.blend;
			goToTalentSelect.Click += new EventHandler(this.goToTalentSelect_Click);
			
			// charname
			charName = new GapiTextBox(new Rectangle(55, 30, 160, 30));
			charName.Parent = this;
			// Clicks on the name are wired only when there is a companion to describe.
			if(availableCharakters.Length > 0)
			{
				charName.BorderColor = GAPIcolor.Yellow;
				charName.HasBorder = true;
				charName.setText(availableCharakters[0].Name);
				charName.Click += new EventHandler(this.charName_Click);
			}
			else
			{
				charName.setText(" -- ");
			}
			charPortrait = new GapiPictureLabel(new Rectangle(25, 30, 30, 30), new Rectangle(25, 30, 30, 30));
			charPortrait.Parent = this;
			charPortrait.UseBackGround = true;
			// Unlike the name box, the portrait's click is wired even with no companions, which is
			// why charName_Click checks for an empty list first.
			charPortrait.Click += new EventHandler(this.charName_Click);
			if(availableCharakters.Length > 0)
			{
				charPortrait.Image = availableCharakters[0].getDetailPic();
			}
			
			// selector for possible charakters
			previousPossible = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), 
				new Rectangle ( 0, 30, 25, 30),
				this);
			previousPossible.setText ( "" );
			previousPossible.setDescription("go to previous possible companion");
			previousPossible.Click += new EventHandler(this.previousPossible_Click);
			// Starts disabled because currentlyAvailable starts at 0, the first companion.
			previousPossible.Enabled = false;
	
			nextPossible = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), 
				new Rectangle ( 215, 30, 25, 30),
				this);
			nextPossible.setText ( "" );
			nextPossible.setDescription("go to next possible companion");
			nextPossible.Click += new EventHandler(this.nextPossible_Click);
			// With fewer than two companions there is nothing to step to.
			if(availableCharakters.Length < 2)
			{
				nextPossible.Enabled = false;
			}
			
			// statsbox
			if(availableCharakters.Length > 0)
			{
				statsBox = new StatsBox(this,
					new Rectangle ( 5, 65, 230, 120),
					new Rectangle ( 5, 65, 230, 120),
					(GAPIFont)RessourceManager.getRessource("Font:default"),
					availableCharakters[0].getCommentedStats());
					
			}
			
			// action and ability symbols
			action1 = new GapiTextBox(new Rectangle(25, 186, 90, 20));
			action1.HasBorder = true;
			action1.BorderColor = GAPIcolor.DarkOrange;
			action1.Parent = this;
			action2 = new GapiTextBox(new Rectangle(125, 186, 90, 20));
			action2.HasBorder = true;
			action2.BorderColor = GAPIcolor.DarkOrange;
			action2.Parent = this;
			
			if(availableCharakters.Length > 0)
			{
				// Each companion is expected to have actions at indices 0 and 1; these two are
				// shown side by side.
				action1.setText(availableCharakters[0].getAction(0).getName());
				action2.setText(availableCharakters[0].getAction(1).getName());
				action1.Click += new EventHandler(this.action1_Click);
				action2.Click += new EventHandler(this.action2_Click);
			}
			else
			{
				action1.setText("--");
				action2.setText("--");
			}
			act1Pic = new GapiPictureLabel(new Rectangle(5, 186, 20, 20), new Rectangle(5, 186, 20, 20));
			act1Pic.Parent = this;
			if(availableCharakters.Length > 0)
			{
				act1Pic.Image = availableCharakters[0].getAction(0).getProjectile();
				act1Pic.Click += new EventHandler(this.act1Pic_Click);
			}
			act2Pic = new GapiPictureLabel(new Rectangle(215, 186, 20, 20), new Rectangle(215, 186, 20, 20));
			act2Pic.Parent = this;
			if(availableCharakters.Length > 0)
			{
				act2Pic.Image = availableCharakters[0].getAction(1).getProjectile();
				// Both pictures use act1Pic_Click, so clicking either one switches both between
				// projectile and hit-zone images.
				act2Pic.Click += new EventHandler(this.act1Pic_Click);
			}
			
			// promote-controls
			promote = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:promote"), 
				(GAPIimage)RessourceManager.getRessource("Image:promote"), 
				new Rectangle ( 195, 210, 40, 25),
				this);
			// The button's label shows how many promotions the campaign has left.
			promote.setText ( "" + poroba.getCampaign().RestPromotions);
			promote.setDescription("press this button to promote this charakter");
			promote.Click += new EventHandler(this.promote_Click);
			// Promotion needs a companion, a campaign promotion left and a promotion left on this
			// companion; the same last two checks are repeated whenever the shown companion
			// changes.
			if(availableCharakters.Length <= 0
				|| poroba.getCampaign().RestPromotions <= 0
				|| availableCharakters[0].RestPromotions <= 0)
			{
				promote.Enabled = false;
			}
			
			// take this charakter-button
			takeThis = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowDown"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"), 
				new Rectangle ( 105, 210, 30, 25),
				this);
			takeThis.setText ( "" );
			takeThis.setDescription ( "take this companion with you" );
			takeThis.Click += new EventHandler(this.takeThis_Click);
			// Nothing can be taken along when there are no companions or the map has no free
			// slots.
			if(availableCharakters.Length <= 0
				|| selectedCharakters.Length < 1)
			{
				takeThis.Enabled = false;
			}
			
			// the selector for selected charakters
			previousSelected = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), 
				new Rectangle ( 0, 245, 25, 30),
				this);
			previousSelected.setText ( "" );
			previousSelected.setDescription("go to previous selected companion");
			previousSelected.Click += new EventHandler(this.previousSelected_Click);
			// Starts disabled because currentlySelected starts at the first slot.
			previousSelected.Enabled = false;
	
			nextSelected = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), 
				new Rectangle ( 215, 245, 25, 30),
				this);
			nextSelected.setText ( "" );
			nextSelected.setDescription("go to next selected companion");
			nextSelected.Click += new EventHandler(this.nextSelected_Click);
			// With fewer than two slots there is no next slot to move to.
			if(selectedCharakters.Length < 2)
			{
				nextSelected.Enabled = false;
			}
			
			// selected charakters
			selectedChars = new GapiPictureLabel[5];
			// Labels 0 and 1 sit left of centre and start disabled, since at slot 0 they map to
			// positions -2 and -1, which do not exist.
			selectedChars[0] = new GapiPictureLabel(new Rectangle(28, 245, 30, 30), new Rectangle(28, 245, 30, 30));
			selectedChars[0].Enabled = false;
			selectedChars[1] = new GapiPictureLabel(new Rectangle(64, 245, 30, 30), new Rectangle(64, 245, 30, 30));
			selectedChars[1].Enabled = false;
			selectedChars[3] = new GapiPictureLabel(new Rectangle(146, 245, 30, 30), new Rectangle(146, 245, 30, 30));
			if(selectedCharakters.Length < 2)
			{
				selectedChars[3].Enabled = false;
			}
			selectedChars[4] = new GapiPictureLabel(new Rectangle(182, 245, 30, 30), new Rectangle(182, 245, 30, 30));
			if(selectedCharakters.Length < 3)
			{
				selectedChars[4].Enabled = false;
			}
			// The centre label is drawn larger and offset upwards by 4 pixels so that it stands
			// out as the slot being edited.
			selectedChars[2] = new GapiPictureLabel(new Rectangle(101, 241, 38, 38), new Rectangle(101, 241, 38, 38));
			selectedChars[2].BorderColor = GAPIcolor.Yellow;
			if(selectedCharakters.Length < 1)
			{
				selectedChars[2].Enabled = false;
			}
			// Sets the images and enabled state of all five labels from the slots, replacing the
			// per-label settings made above.
			updateSelectedImages();

			
			// back and go-on-buttons below...
			backButton = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), 
				new Rectangle ( 0, 280, 35, 35),
				this);
			backButton.setText ( "" );
			backButton.setDescription("Show me the briefing again!");
			backButton.Click += new EventHandler(this.backButton_Click);

			goOnButton = new PictureButton( 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), 
				new Rectangle ( 205, 280, 35, 35),
				this);
			goOnButton.setText ( "" );
			goOnButton.setDescription("OK, let's FIGHT!");
			goOnButton.Click += new EventHandler(this.goOnButton_Click);
			
			
			descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
			descriptor.Parent = this;
			if(availableCharakters.Length > 0)
			{
				descriptor.setText("select your companions for this map");
			}
			else
			{
				descriptor.setText("you don't have companions yet!");
			}
			if(availableCharakters.Length > 0)
			{
				Controls.Add(statsBox);
			}
			// The five strip labels are added directly, unlike the buttons, which are given this
			// as parent in their constructors.
			for(int i = 0; i < 5; i++) 
			{
				Controls.Add(selectedChars[i]);
			}
		}
		
		private void promote_Click(object sender, EventArgs e)
		{
			// Promotes the shown companion and spends one campaign promotion, then redraws the
			// name and stats, since the shown values are read from the companion again.
			availableCharakters[currentlyAvailable].promote();
			poroba.getCampaign().RestPromotions = poroba.getCampaign().RestPromotions - 1;
			charName.setText(availableCharakters[currentlyAvailable].Name);
			statsBox.setStats(availableCharakters[currentlyAvailable].getCommentedStats());
			statsBox.paintToScreen();
			charName.paintToScreen();
			promote.setText ( "" + poroba.getCampaign().RestPromotions);
			// Disables the button once either the campaign or this companion has no promotions
			// left.
			promote.Enabled = (poroba.getCampaign().RestPromotions > 0
				&& availableCharakters[currentlyAvailable].RestPromotions > 0);
			promote.paintToScreen();
		}
		
		public bool allPossibilitiesUsed()
		{
			// Compares the map's optional-character count with the filled slots plus one, matching
			// the slot array being one shorter than that count: with a count of 4 and 3 filled
			// slots, 4 - 4 = 0 gives true.
			int totalNumber = poroba.getCampaign().ActiveMap.getOptionalCharsCount(poroba.getCampaign().PlayerTeam);
			int selected = this.SelectedCharakters.Length+1;
			return (totalNumber - selected) <= 0;
		}
		
		private void goOnButton_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			// Passes this menu and the four tab menus to the start screen so that it can read the
			// choices made in them.
			poroba.setCurrentMenu(new MenuStartMap(poroba, this, actionMenu, itemMenu, abilityMenu, talentMenu));
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			// Opens the active map's briefing again and passes this menu along with it.
			poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, this, true));
		}

		private void goToActionSelect_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			// Switches to the stored menu object rather than creating a new one, so choices made
			// in that tab are kept between visits.
			poroba.setCurrentMenu(actionMenu);
		}

		private void goToAbilitySelect_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(abilityMenu);
		}

		private void goToItemSelect_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(itemMenu);
		}

		private void goToTalentSelect_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(talentMenu);
		}
		
		private void previousPossible_Click(object sender, EventArgs e)
		{
			if(!nextPossible.Enabled)
			{
				nextPossible.Enabled = true;
				nextPossible.paintToScreen();
			}
			// Fills every control from the companion at currentlyAvailable-1 and only then
			// decrements the index; the button is disabled at index 0, so this never reads index
			// -1.
			charName.setText(availableCharakters[currentlyAvailable-1].Name);
			charName.BorderColor = GAPIcolor.Yellow;
			charPortrait.Image = availableCharakters[currentlyAvailable-1].getDetailPic();
			action1.setText(availableCharakters[currentlyAvailable-1].getAction(0).getName());
			// Both action borders go back to orange and the name border turns yellow, because the
			// stats box returns to showing companion stats rather than an action description.
			action1.BorderColor = GAPIcolor.DarkOrange;
			action2.setText(availableCharakters[currentlyAvailable-1].getAction(1).getName());
			action2.BorderColor = GAPIcolor.DarkOrange;
			// Keeps whichever picture mode act1Pic_Click last chose when the shown companion
			// changes.
			if(showHitZone)
			{
				act1Pic.Image = availableCharakters[currentlyAvailable-1].getAction(0).getHitZoneImage();
				act2Pic.Image = availableCharakters[currentlyAvailable-1].getAction(1).getHitZoneImage();
			} 
			else 
			{
				act1Pic.Image = availableCharakters[currentlyAvailable-1].getAction(0).getProjectile();
				act2Pic.Image = availableCharakters[currentlyAvailable-1].getAction(1).getProjectile();
			}
			statsBox.setStats(availableCharakters[currentlyAvailable-1].getCommentedStats());
			charName.paintToScreen();
			charPortrait.paintToScreen();
			action1.paintToScreen();
			action2.paintToScreen();
			act1Pic.paintToScreen();
			act2Pic.paintToScreen();
			statsBox.paintToScreen();
			currentlyAvailable--;
			// Once the first companion is reached, there is nowhere further back to go.
			if(currentlyAvailable <= 0)
			{
				previousPossible.Enabled = false;
				previousPossible.paintToScreen();
			}
			// Promotion availability depends on the newly shown companion's own remaining
			// promotions.
			promote.Enabled = (poroba.getCampaign().RestPromotions > 0
				&& availableCharakters[currentlyAvailable].RestPromotions > 0);
			promote.paintToScreen();
		}
		
		private void nextPossible_Click(object sender, EventArgs e)
		{
			if(!previousPossible.Enabled)
			{
				previousPossible.Enabled = true;
				previousPossible.paintToScreen();
			}
			// Same steps as previousPossible_Click in the other direction; the button is disabled
			// at the last index, so currentlyAvailable+1 stays in range.
			charName.setText(availableCharakters[currentlyAvailable+1].Name);
			charName.BorderColor = GAPIcolor.Yellow;
			charPortrait.Image = availableCharakters[currentlyAvailable+1].getDetailPic();
			action1.setText(availableCharakters[currentlyAvailable+1].getAction(0).getName());
			action1.BorderColor = GAPIcolor.DarkOrange;
			action2.setText(availableCharakters[currentlyAvailable+1].getAction(1).getName());
			action2.BorderColor = GAPIcolor.DarkOrange;
			if(showHitZone)
			{
				act1Pic.Image = availableCharakters[currentlyAvailable+1].getAction(0).getHitZoneImage();
				act2Pic.Image = availableCharakters[currentlyAvailable+1].getAction(1).getHitZoneImage();
			} 
			else 
			{
				act1Pic.Image = availableCharakters[currentlyAvailable+1].getAction(0).getProjectile();
				act2Pic.Image = availableCharakters[currentlyAvailable+1].getAction(1).getProjectile();
			}
			statsBox.setStats(availableCharakters[currentlyAvailable+1].getCommentedStats());
			charName.paintToScreen();
			charPortrait.paintToScreen();
			action1.paintToScreen();
			action2.paintToScreen();
			act1Pic.paintToScreen();
			act2Pic.paintToScreen();
			statsBox.paintToScreen();
			currentlyAvailable++;
			// Disables stepping forward once the last companion is shown, for example at index 2
			// of 3.
			if(currentlyAvailable >= availableCharakters.Length-1)
			{
				nextPossible.Enabled = false;
				nextPossible.paintToScreen();
			}
			promote.Enabled = (poroba.getCampaign().RestPromotions > 0
				&& availableCharakters[currentlyAvailable].RestPromotions > 0);
			promote.paintToScreen();
		}

		private void previousSelected_Click(object sender, EventArgs e)
		{
			if(!nextSelected.Enabled)
			{
				nextSelected.Enabled = true;
				nextSelected.paintToScreen();
			}
			// Moves the strip one slot left; nextSelected is re-enabled first because moving back
			// always leaves a slot to the right.
			currentlySelected--;
			if(currentlySelected <= 0)
			{
				previousSelected.Enabled = false;
				previousSelected.paintToScreen();
			}
			updateSelectedImages();
			for(int i = 0; i < 5; i++) 
			{
				selectedChars[i].paintToScreen();
			}
		}
		
		private void nextSelected_Click(object sender, EventArgs e)
		{
			if(!previousSelected.Enabled)
			{
				previousSelected.Enabled = true;
				previousSelected.paintToScreen();
			}
			currentlySelected++;
			// Stops at the last slot, so with 3 slots the index goes no higher than 2.
			if(currentlySelected >= selectedCharakters.Length-1)
			{
				nextSelected.Enabled = false;
				nextSelected.paintToScreen();
			}
			updateSelectedImages();
			for(int i = 0; i < 5; i++) 
			{
				selectedChars[i].paintToScreen();
			}
		}
		
		/// <summary>
		/// helper method: updates all images
		/// </summary>
		private void updateSelectedImages() 
		{
			// Each label i shows slot currentlySelected + i - 2, so the centre label shows the
			// current slot. Example with 3 slots and currentlySelected 0: labels 0 and 1 map to -2
			// and -1 and are disabled, and labels 2, 3 and 4 show slots 0, 1 and 2.
			int show = 0;
			// update Image
			for(int i = 0; i < 5; i++) 
			{
				show = -2 + i + currentlySelected;
				if(show < 0 || show >= selectedCharakters.Length) 
				{
					selectedChars[i].Image = null;
					selectedChars[i].Enabled = false;
				}
				else 
				{
					selectedChars[i].Enabled = true;
					// A slot that exists but is still empty gets an enabled label with no image,
					// so free slots stay visible in the strip.
					if(selectedCharakters[show] != null) 
					{
						selectedChars[i].Image = selectedCharakters[show].getDetailPic();
					} 
					else 
					{
						selectedChars[i].Image = null;
					}
				}
			}
		}
		
		/// <summary>
		/// puts the current charakter to the place where the currently selected
		/// charakter is
		/// </summary>
		private void takeThis_Click(object sender, EventArgs e)
		{
			// Guards against a map with no optional slots; the button is also disabled again here
			// in case it was pressed anyway.
			if(selectedCharakters.Length < 1) 
			{
				takeThis.Enabled = false;
				takeThis.paintToScreen();
				return;
			} 
			// search for current charakter
			int exists = -1;
			// Looks for the shown companion among the filled slots with Equals, so that a
			// companion occupies at most one slot.
			for(int i = 0; i < selectedCharakters.Length; i++)
			{
				if(selectedCharakters[i] != null 
					&& availableCharakters[currentlyAvailable].Equals(selectedCharakters[i])) 
				{
					exists = i;
					break;
				}
			}
			// remove it from previous place
			if(exists >= 0)
			{
				// Clears the old slot before the write below, so taking a companion moves it
				// rather than copying it; if it was already in the current slot, it is cleared and
				// written back.
				selectedCharakters[exists] = null; 
			}
			// put it to the place where the currently selected is
			selectedCharakters[currentlySelected] = availableCharakters[currentlyAvailable];
			updateSelectedImages();
			
			for(int i = 0; i < 5; i++) 
			{
				selectedChars[i].paintToScreen();
			}
		}

		/// <summary>
		/// back to main menu
		/// </summary>
		private void toMainMenu_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
		}
		
		private void act1Pic_Click(object sender, EventArgs e)
		{
			// Each click flips between projectile images and hit-zone images for both actions of
			// the shown companion.
			showHitZone = !showHitZone;
			if(showHitZone)
			{
				act1Pic.Image = availableCharakters[currentlyAvailable].getAction(0).getHitZoneImage();
				act2Pic.Image = availableCharakters[currentlyAvailable].getAction(1).getHitZoneImage();
			} 
			else 
			{
				act1Pic.Image = availableCharakters[currentlyAvailable].getAction(0).getProjectile();
				act2Pic.Image = availableCharakters[currentlyAvailable].getAction(1).getProjectile();
			}
			act1Pic.paintToScreen();
			act2Pic.paintToScreen();
		}
		
		private void action1_Click(object sender, EventArgs e)
		{
			action1.BorderColor = GAPIcolor.Yellow;
			action2.BorderColor = GAPIcolor.DarkOrange;
			charName.BorderColor = GAPIcolor.DarkOrange;
			// Highlights the first action and fills the stats box with that action's full
			// description instead of the companion's stats.
			statsBox.setStats(availableCharakters[currentlyAvailable].getAction(0).getFullDescription());
			action1.paintToScreen();
			action2.paintToScreen();
			charName.paintToScreen();
			statsBox.paintToScreen();
		}
		
		private void action2_Click(object sender, EventArgs e)
		{
			action1.BorderColor = GAPIcolor.DarkOrange;
			action2.BorderColor = GAPIcolor.Yellow;
			charName.BorderColor = GAPIcolor.DarkOrange;
			// Same as action1_Click for the second action.
			statsBox.setStats(availableCharakters[currentlyAvailable].getAction(1).getFullDescription());
			action1.paintToScreen();
			action2.paintToScreen();
			charName.paintToScreen();
			statsBox.paintToScreen();
		}
		
		private void charName_Click(object sender, EventArgs e)
		{
			// Needed because the portrait's click is wired even when the companion list is empty,
			// and statsBox is null then.
			if(availableCharakters.Length <= 0)
			{
				return;
			}
			action1.BorderColor = GAPIcolor.DarkOrange;
			action2.BorderColor = GAPIcolor.DarkOrange;
			charName.BorderColor = GAPIcolor.Yellow;
			// Restores the companion's commented stats and moves the highlight back to the name
			// box.
			statsBox.setStats(availableCharakters[currentlyAvailable].getCommentedStats());
			action1.paintToScreen();
			action2.paintToScreen();
			charName.paintToScreen();
			statsBox.paintToScreen();
		}
	}
}
