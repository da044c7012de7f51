/*
 * Lets the player pick which of the campaign's possible abilities the selected hero takes into the
 * next map. The upper area browses availableAbs one at a time through currentlyAvailable, showing
 * the name, first effect image and description. The lower strip shows the hero's fixed number of
 * ability slots in selectedAbs, around the slot index currentlySelected. The down-arrow button
 * puts the browsed ability into the focused slot, and SelectedAbilities hands on the filled slots
 * with the gaps removed. Tab and arrow buttons switch to sibling menus, which must be supplied
 * through the setter properties first.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
	/// <summary>
	/// Summary description for MenuAbilitySelect.
	/// </summary>
	public class MenuAbilitySelect : BackgroundPanel
	{
		#region attributes

		protected PictureButton goOnButton;
		protected PictureButton backButton;
		protected PictureButton toMainMenu;
		protected PictureButton goToCharakterSelect;
		protected PictureButton goToActionSelect;
		protected PictureButton goToItemSelect;
		/// <summary>
		/// The current tab is a highlighted text box rather than a button, so it has no click
		/// handler.
		/// </summary>
		protected GapiTextBox goToAbilitySelect;
		protected PictureButton goToTalentSelect;

		private GapiTextBox abName;
		private GapiPictureLabel abImage;

		private PictureButton previousPossible;
		private PictureButton nextPossible;

		private GapiTextBox abDescriptionBox;

		private PictureButton takeThis;

		private PictureButton previousSelected;
		private PictureButton nextSelected;
		/// <summary>
		/// Five boxes show slots currentlySelected-2 to currentlySelected+2. Box 2 is the larger,
		/// yellow-bordered box in the middle and shows the focused slot.
		/// </summary>
		private GapiPictureLabel[] selectedAbsBoxes;

		protected MenuCharakterSelect charMenu;
		protected MenuActionSelect actionMenu;
		protected MenuItemSelect itemMenu;
		protected MenuTalentSelect talentMenu;
		#endregion

		/// <summary>
		/// Abilities offered by the campaign, browsed through currentlyAvailable.
		/// </summary>
		HeroAbility[] availableAbs;
		/// <summary>
		/// One entry per hero ability slot, where null marks an empty slot. The length is fixed at
		/// the hero's MaxAbilityNumber.
		/// </summary>
		HeroAbility[] selectedAbs;

		/// <summary>
		/// Both indexes start at 0 and are moved only by the arrow handlers, which disable their
		/// buttons at the ends of the arrays.
		/// </summary>
		int currentlyAvailable;
		int currentlySelected;

		#region properties

		/// <summary>
		/// The handlers below pass these sibling menu fields to setCurrentMenu as they are, so each
		/// one must be set before its tab or the go-on button is clicked.
		/// </summary>
		public MenuCharakterSelect CharakterSelectMenu
		{
			set
			{
				this.charMenu = value;
			}
		}

		public MenuActionSelect ActionSelectMenu
		{
			set
			{
				this.actionMenu = value;
			}
		}
		
		public MenuItemSelect ItemSelectMenu
		{
			set
			{
				this.itemMenu = value;
			}
		}

		public MenuTalentSelect TalentSelectMenu
		{
			set
			{
				this.talentMenu = value;
			}
		}

		public HeroAbility[] SelectedAbilities
		{
			get
			{
				// Works in two passes: it counts the non-null slots, then copies them in order, so
				// slots [A, null, B] give [A, B].
				int max = 0;
				for (int i = 0; i < this.selectedAbs.Length; i++)
				{
					if (this.selectedAbs[i] != null)
						max++;
				}
				HeroAbility[] output = new HeroAbility[max];
				max = 0;
				for (int i = 0; i < this.selectedAbs.Length; i++)
				{
					if (this.selectedAbs[i] != null)
					{
						output[max] = this.selectedAbs[i];
						max++;
					}
				}
				return output;
			}
		}
		#endregion

		public MenuAbilitySelect(PoRoBa parent) : base()
		{
			#region initialize parameters
			this.image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			this.Bounds = new Rectangle(0, 0, 240, 320);
			this.poroba = parent;
			this.availableAbs = poroba.getCampaign().PossibleAbilities;
			// MaxAbilityNumber sets the slot count. A value of 0 gives an empty array, which is
			// why takeThis is disabled below in that case.
			this.selectedAbs = new HeroAbility[(int)(poroba.getCampaign().SelectedHero.MaxAbilityNumber)];
			#endregion

			#region create objets
			this.toMainMenu = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:squareCross"),
				(GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"),
				new Rectangle(220, 0, 20, 20), this);
			this.toMainMenu.setText("");
			this.toMainMenu.setDescription("go to main-menu");
			this.toMainMenu.Click += new EventHandler(this.toMainMenu_Click);

			//tabbar
			this.goToCharakterSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabCharakter"),
				(GAPIimage)RessourceManager.getRessource("Image:tabCharakter"), new Rectangle(0, 0, 30, 20), this);
			this.goToCharakterSelect.setText("");
			this.goToCharakterSelect.setDescription("Switch to companions tab");
			this.goToCharakterSelect.PressedBlendFunction = BlendFunctions.blend;
			this.goToCharakterSelect.Click+=new EventHandler(this.goToCharakterSelect_Click);

			this.goToActionSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabAction"),
				(GAPIimage)RessourceManager.getRessource("Image:tabAction"), new Rectangle(31, 0, 30, 20), this);
			this.goToActionSelect.setText("");
			this.goToActionSelect.PressedBlendFunction = BlendFunctions.blend;
			this.goToActionSelect.setDescription("switch to actions tab");
			this.goToActionSelect.Click+=new EventHandler(this.goToActionSelect_Click);
            
			this.goToItemSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabItem"),
				(GAPIimage)RessourceManager.getRessource("Image:tabItem"), new Rectangle(62, 0, 30, 20), this);
			this.goToItemSelect.setText("");
			this.goToItemSelect.setDescription("Switch to items tab");
			this.goToItemSelect.PressedBlendFunction = BlendFunctions.blend;
			this.goToItemSelect.Click+=new EventHandler(this.goToItemSelect_Click);

			this.goToAbilitySelect = new GapiTextBox(new Rectangle(93, 0, 70, 23));
			this.goToAbilitySelect.Parent = this;
			this.goToAbilitySelect.setText("abilities");
			this.goToAbilitySelect.TextColor = GAPIcolor.Yellow;
			this.goToAbilitySelect.TextBlendFunction = BlendFunctions.solid;
			this.goToAbilitySelect.BackColor = GAPIcolor.Yellow;
			this.goToAbilitySelect.BackBlendFunction = BlendFunctions.blend;

			this.goToTalentSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabTalent"),
				(GAPIimage)RessourceManager.getRessource("Image:tabTalent"), new Rectangle(164, 0, 30, 20), this);
			this.goToTalentSelect.setText("");
			this.goToTalentSelect.setDescription("Switch to talents tab");
			this.goToTalentSelect.PressedBlendFunction = BlendFunctions.blend;
			this.goToTalentSelect.Click+=new EventHandler(this.goToTalentSelect_Click);
            
			//ability box
			this.abName = new GapiTextBox(new Rectangle(55, 30, 160, 30));
			this.abName.Parent = this;
			// With no abilities, the name box shows a placeholder and the image and description
			// stay empty. Both browse arrows start disabled when there are fewer than two
			// abilities, so no handler indexes an empty array.
			if (this.availableAbs.Length > 0)
			{
				this.abName.BorderColor = GAPIcolor.Yellow;
				this.abName.HasBorder = true;
				this.abName.setText(this.availableAbs[0].Name);
			}
			else
				this.abName.setText(" -- ");

			this.abImage = new GapiPictureLabel(new Rectangle(25, 30, 30, 30), new Rectangle(25, 30, 30, 30));
			this.abImage.Parent = this;
			if (this.availableAbs.Length > 0)
				this.abImage.Image = this.availableAbs[0].InitiatorEffect.FirstImage;

			this.previousPossible = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 30, 25, 30), this);
			this.previousPossible.setText("");
			this.previousPossible.setDescription("go to previous available ability");
			this.previousPossible.Click += new EventHandler(this.previousPossible_Click);
			// Browsing starts at index 0, so there is nothing before it.
			this.previousPossible.Enabled = false;

			this.nextPossible = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), new Rectangle(215, 30, 25, 30), this);
			this.nextPossible.setText("");
			this.nextPossible.setDescription("go to next available ability");
			this.nextPossible.Click += new EventHandler(this.nextPossible_Click);
			// With one ability or none, there is nothing after index 0.
			if (this.availableAbs.Length < 2)
				this.nextPossible.Enabled = false;

			this.abDescriptionBox = new GapiTextBox(new Rectangle(5, 62, 230, 145));
			this.abDescriptionBox.Parent = this;
			this.abDescriptionBox.DrawTextCentered = false;
			if (this.availableAbs.Length > 0)
				this.abDescriptionBox.setText(this.availableAbs[0].getDescription());
			else
				this.abDescriptionBox.setText("");
			this.takeThis = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowDown"), 
				(GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"), new Rectangle(105, 210, 30, 25), this);
			this.takeThis.setText("");
			this.takeThis.setDescription("use this ability in the next map");
			this.takeThis.Click += new EventHandler(this.takeThis_Click);
			// takeThis writes availableAbs[currentlyAvailable] into
			// selectedAbs[currentlySelected], so it needs at least one ability and at least one
			// slot.
			if (this.availableAbs.Length <= 0 || poroba.getCampaign().SelectedHero.MaxAbilityNumber < 1)
				this.takeThis.Enabled = false;

			this.previousSelected = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 245, 25, 30), this);
			this.previousSelected.setText("");
			this.previousSelected.setDescription("go to previous taken ability");
			this.previousSelected.Click += new EventHandler(this.previousSelected_Click);
			this.previousSelected.Enabled = false;

			this.nextSelected = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), new Rectangle(215, 245, 25, 30), this);
			this.nextSelected.setText("");
			this.nextSelected.setDescription("go to next taken ability");
			this.nextSelected.Click += new EventHandler(this.nextSelected_Click);
			if (this.selectedAbs.Length < 2)
				this.nextSelected.Enabled = false;

			// The boxes are filled out of index order, but all five exist before the loop below
			// adds them. The Enabled states set here are all overwritten by updateSelectedImages.
			this.selectedAbsBoxes = new GapiPictureLabel[5];

			this.selectedAbsBoxes[0] = new GapiPictureLabel(new Rectangle(28, 245, 30, 30),new Rectangle(28, 245, 30, 30));
			this.selectedAbsBoxes[0].Enabled = false;

			this.selectedAbsBoxes[1] = new GapiPictureLabel(new Rectangle(64, 245, 30, 30),new Rectangle(64, 245, 30, 30));
			this.selectedAbsBoxes[1].Enabled = false;

			this.selectedAbsBoxes[3] = new GapiPictureLabel(new Rectangle(146, 245, 30, 30),new Rectangle(146, 245, 30, 30));
			if (this.selectedAbs.Length < 2)
				this.selectedAbsBoxes[3].Enabled = false;
			
			this.selectedAbsBoxes[4] = new GapiPictureLabel(new Rectangle(182, 245, 30, 30),new Rectangle(182, 245, 30, 30));
			if (this.selectedAbs.Length < 3)
				this.selectedAbsBoxes[4].Enabled = false;

			this.selectedAbsBoxes[2] = new GapiPictureLabel(new Rectangle(101, 241, 38, 38), new Rectangle(101, 241, 38, 38));
			this.selectedAbsBoxes[2].BorderColor = GAPIcolor.Yellow;
			if (this.selectedAbs.Length < 1)
				this.selectedAbsBoxes[2].Enabled = false;

			for (int i = 0; i < 5; i++)
			{
				this.selectedAbsBoxes[i].UseBackGround = true;
				this.Controls.Add(this.selectedAbsBoxes[i]);
			}

			// Preloads the hero's current abilities into the slots. Abilities beyond the slot
			// count are left out, and spare slots stay null.
			for (int i = 0; i < Math.Min(this.selectedAbs.Length, poroba.getCampaign().SelectedHero.Abilities.Length); i++)
			{
				this.selectedAbs[i] = poroba.getCampaign().SelectedHero.Abilities[i];
			}
			// Runs after the preload, so the strip shows the hero's existing abilities.
			updateSelectedImages();

			this.backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
				new Rectangle(0, 280, 35, 35), this);
			this.backButton.setText("");
			this.backButton.setDescription("Show me the briefing again!");
			this.backButton.Click += new EventHandler(this.backButton_Click);

			this.goOnButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), 
				new Rectangle(205, 280, 35, 35), this);
			this.goOnButton.setText("");
			this.goOnButton.setDescription("OK, let's FIGHT!");
			this.goOnButton.Click += new EventHandler(this.goOnButton_Click);

			this.descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
			this.descriptor.Parent = this;
			if (this.availableAbs.Length > 0)
				this.descriptor.setText("select your abilities for this map");
			else
				this.descriptor.setText("You don't have any abilities yet!");
			#endregion
		}

		/// <summary>
		/// True once every slot is filled, or once as many abilities are chosen as exist. Example:
		/// 3 slots, 2 available and 2 chosen give true through the second test.
		/// </summary>
		public bool allPossibilitiesUsed()
		{
			int tmp = this.SelectedAbilities.Length;
			return (tmp >= this.selectedAbs.Length) || !(tmp < this.availableAbs.Length);
		}

		private void toMainMenu_Click(object sender, EventArgs e)
		{
			this.poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
		}

		private void takeThis_Click(object sender, EventArgs e)
		{
			HeroAbility chosen = this.availableAbs[this.currentlyAvailable];

			// Any slot already holding the chosen ability is cleared first, then the focused slot
			// takes it and replaces what was there. The order matters: clearing after assigning
			// would also wipe the focused slot, because it would then match.
			for (int i = 0; i < this.selectedAbs.Length; i++)
			{
				if (chosen == this.selectedAbs[i])
					this.selectedAbs[i] = null;
			}

			this.selectedAbs[this.currentlySelected] = chosen;
			this.updateSelectedImages();
			// All five boxes are repainted, because the clearing step may have emptied a slot
			// shown in any of them.
			for (int i = 0; i < this.selectedAbsBoxes.Length; i++)
			{
				this.selectedAbsBoxes[i].paintToScreen();
			}
		}
		private void nextPossible_Click(object sender, EventArgs e)
		{
			this.currentlyAvailable++;
			// Disables the button once the last index is reached. Example: with 3 abilities,
			// clicks move 0 to 1, then 1 to 2, which disables it.
			if (this.currentlyAvailable >= (this.availableAbs.Length - 1))
			{
				this.nextPossible.Enabled = false;
				this.nextPossible.paintToScreen();
			}
			// Any forward step leaves an ability behind, so the back arrow is enabled again.
			if (!this.previousPossible.Enabled)
			{
				this.previousPossible.Enabled = true;
				this.previousPossible.paintToScreen();
			}
			
			this.abDescriptionBox.setText(this.availableAbs[this.currentlyAvailable].getDescription());
			this.abImage.Image = this.availableAbs[this.currentlyAvailable].InitiatorEffect.FirstImage;
			this.abName.setText(this.availableAbs[this.currentlyAvailable].Name);
			
			// Only the changed controls are repainted, one by one, rather than the whole panel.
			this.abImage.paintToScreen();
			this.abName.paintToScreen();
			this.abDescriptionBox.paintToScreen();
		}
		private void previousPossible_Click(object sender, EventArgs e)
		{
			this.currentlyAvailable--;
			// Mirrors nextPossible_Click: reaching index 0 disables the back arrow, and the
			// forward arrow is enabled again.
			if (this.currentlyAvailable <= 0)
			{
				this.previousPossible.Enabled = false;
				this.previousPossible.paintToScreen();
			}
			if (!this.nextPossible.Enabled)
			{
				this.nextPossible.Enabled = true;
				this.nextPossible.paintToScreen();
			}
			this.abDescriptionBox.setText(this.availableAbs[this.currentlyAvailable].getDescription());
			this.abImage.Image = this.availableAbs[this.currentlyAvailable].InitiatorEffect.FirstImage;
			this.abName.setText(this.availableAbs[this.currentlyAvailable].Name);
			this.abImage.paintToScreen();
			this.abName.paintToScreen();
			this.abDescriptionBox.paintToScreen();
		}

		private void nextSelected_Click(object sender, EventArgs e)
		{
			this.currentlySelected++;
			// Moving the focus shifts the strip by one box, because updateSelectedImages centres
			// it on currentlySelected.
			if (this.currentlySelected >= (this.selectedAbs.Length - 1))
			{
				this.nextSelected.Enabled = false;
				this.nextSelected.paintToScreen();
			}
			if (!this.previousSelected.Enabled)
			{
				this.previousSelected.Enabled = true;
				this.previousSelected.paintToScreen();
			}
			this.updateSelectedImages();
			for (int i = 0; i < this.selectedAbsBoxes.Length; i++)
			{
				this.selectedAbsBoxes[i].paintToScreen();
			}
		}
		private void previousSelected_Click(object sender, EventArgs e)
		{
			this.currentlySelected--;
			if (this.currentlySelected <= 0)
			{
				this.previousSelected.Enabled = false;
				this.previousSelected.paintToScreen();
			}
			if (!this.nextSelected.Enabled)
			{
				this.nextSelected.Enabled = true;
				this.nextSelected.paintToScreen();
			}
			this.updateSelectedImages();
			for (int i = 0; i < this.selectedAbsBoxes.Length; i++)
			{
				this.selectedAbsBoxes[i].paintToScreen();
			}
		}

		private void updateSelectedImages()
		{
			for (int i = 0; i < this.selectedAbsBoxes.Length; i++)
			{
				// Maps box i to slot currentlySelected + i - 2. Example: with 3 slots and
				// currentlySelected 1, box 0 points at -1 and box 4 at 3; both are out of range
				// and disabled, while boxes 1 to 3 show slots 0 to 2.
				int lookAt = i - 2 + this.currentlySelected;
				if ((lookAt < 0) || (lookAt > this.selectedAbs.Length - 1))
				{
					this.selectedAbsBoxes[i].Enabled = false;
					this.selectedAbsBoxes[i].Image = null;
				}
				else
				{
					this.selectedAbsBoxes[i].Enabled = true;
					// An empty slot inside the range stays enabled but shows no image.
					if (this.selectedAbs[lookAt] != null)
						this.selectedAbsBoxes[i].Image = this.selectedAbs[lookAt].InitiatorEffect.FirstImage;
					else
						this.selectedAbsBoxes[i].Image = null;
				}
			}
		}

		private void goOnButton_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			// Passes all five selection menus, including this one, to MenuStartMap.
			this.poroba.setCurrentMenu(new MenuStartMap(this.poroba, charMenu, actionMenu, itemMenu, this, talentMenu));
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			// Goes back to the active map's briefing and passes this panel along.
			poroba.setCurrentMenu(new MenuBriefing(this.poroba, this.poroba.getCampaign().ActiveMap.getBriefing(), null, this, true));
		}

		private void goToCharakterSelect_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			this.poroba.setCurrentMenu(this.charMenu);
		}

		private void goToActionSelect_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			this.poroba.setCurrentMenu(this.actionMenu);
		}

		private void goToItemSelect_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			this.poroba.setCurrentMenu(this.itemMenu);
		}

		private void goToTalentSelect_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			this.poroba.setCurrentMenu(this.talentMenu);
		}
	}
}
