/*
 * Lets the player choose the selected hero's two actions before a map starts. Both slots, act1 and
 * act2, start as the hero's actions 0 and 1. The arrow buttons move currentAction through the
 * campaign's PossibleActions array, and each move refreshes the name, projectile picture, hit zone
 * and stats box for that entry. The down-arrow buttons copy the shown entry into one slot, and
 * clicking a slot's text box jumps browsing to that slot's entry. The four sibling menus are given
 * in through the setters; the tab buttons switch to them, and goOnButton hands them and this panel
 * to MenuStartMap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using JaltaTro;
using JaltaTro.gapiControls;


namespace JaltaTro.gameMenu
{
    public class MenuActionSelect : BackgroundPanel
    {
        protected PictureButton goOnButton;
        protected PictureButton backButton;
        protected PictureButton toMainMenu;

        //tab-buttons
        protected PictureButton goToCharakterSelect;
        /// <summary>
        /// Unlike the other tabs this is a text box with no click handler, shown in yellow as the
        /// current tab.
        /// </summary>
        protected GapiTextBox goToActionSelect;
        protected PictureButton goToItemSelect;
        protected PictureButton goToAbilitySelect;
        protected PictureButton goToTalentSelect;

        //stats vor actionen
        private GapiTextBox actionName;
        private GapiPictureLabel actionPic;
        private GapiPictureLabel hitZone;
        private PictureButton previousPossible;
        private PictureButton nextPossible;
        private StatsBox statsBox;
        protected PictureButton takeAsAction1;
        protected PictureButton takeAsAction2;

        //stats von actionen
        private GapiTextBox action1;
        private GapiTextBox action2;
        private GapiPictureLabel act1Pic;
        private GapiPictureLabel act2Pic;

        /// <summary>
        /// These are null until the matching setter is called; the tab handlers and goOnButton pass
        /// them on unchecked, so the setters must run before those buttons are used.
        /// </summary>
        protected MenuCharakterSelect charakterMenu;
        protected MenuItemSelect itemMenu;
        protected MenuAbilitySelect abilityMenu;
        protected MenuTalentSelect talentMenu;

        /// <summary>
        /// The two chosen actions. The take handlers overwrite them, Action1 and Action2 expose
        /// them read-only, and nothing in this class writes them back to the hero.
        /// </summary>
        protected Action act1;
        protected Action act2;
        /// <summary>
        /// Index into PossibleActions of the entry being shown. It starts at its default of 0,
        /// matching the entry 0 the constructor displays, and the arrow handlers keep it between 0
        /// and Length - 1 by disabling the arrow at each end.
        /// </summary>
        private int currentAction;
        
        public Action Action1
        {
            get { return act1; }
        }

        public Action Action2
        {
            get { return act2; }
        }

        public MenuCharakterSelect CharakterSelectMenu
        {
            set { charakterMenu = value; }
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
        /// Builds every control on a fixed 240 by 320 layout. It reads PossibleActions[0] and the
        /// hero's actions 0 and 1 unchecked, so the campaign must offer at least one action and the
        /// hero must have both slots filled.
        /// </summary>
        public MenuActionSelect(PoRoBa parent)
		{
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			this.Bounds = new Rectangle(0, 0, 240, 320);
            poroba = parent;

            // The slots are read only once, here; later changes to the hero's actions do not reach
            // this panel.
            act1 = poroba.getCampaign().SelectedHero.getAction(0);
            act2 = poroba.getCampaign().SelectedHero.getAction(1);

            //back to MainMenu
            toMainMenu = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:squareCross"), (GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"), new Rectangle(220, 0, 20, 20), this);
            toMainMenu.setText("");
            toMainMenu.setDescription("go to main-menu");
            toMainMenu.Click += new EventHandler(toMainMenu_Click);

            //tabs
            goToCharakterSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabCharakter"), (GAPIimage)RessourceManager.getRessource("Image:tabCharakter"), new Rectangle(0, 0, 30, 20), this);
            goToCharakterSelect.setText("");
            goToCharakterSelect.setDescription("Switch to companions tab");
            // Both images of each tab button are the same, so the pressed look comes only from
            // this blend setting.
            goToCharakterSelect.PressedBlendFunction = BlendFunctions.blend;
            goToCharakterSelect.Click += new EventHandler(goToCharakterSelect_Click);

            goToActionSelect = new GapiTextBox(new Rectangle(31, 0, 70, 23));
            goToActionSelect.Parent = this;
            goToActionSelect.setText("actions");
            goToActionSelect.TextColor = GAPIcolor.Yellow;
            goToActionSelect.TextBlendFunction = BlendFunctions.solid;
            goToActionSelect.BackColor = GAPIcolor.Yellow;
            goToActionSelect.BackBlendFunction = BlendFunctions.blend;

            goToItemSelect = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:tabItem"), (GAPIimage)RessourceManager.getRessource("Image:tabItem"), new Rectangle(102, 0, 30, 20), this);
            goToItemSelect.setText("");
            goToItemSelect.setDescription("Switch to items tab");
            goToItemSelect.PressedBlendFunction = BlendFunctions.blend;
            goToItemSelect.Click += new EventHandler(goToItemSelect_Click);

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

            //Actions
            //these parts are used to select new actions to use
            actionName = new GapiTextBox(new Rectangle(55, 30, 130, 30));
            actionName.Parent = this;
            actionName.setText(poroba.getCampaign().PossibleActions[0].getName());

            actionPic = new GapiPictureLabel(new Rectangle(25, 30, 30, 30), new Rectangle(25, 30, 30, 30));
            actionPic.Parent = this;
            actionPic.Image = poroba.getCampaign().PossibleActions[0].getProjectile();

            hitZone = new GapiPictureLabel(new Rectangle(185, 30, 30, 30), new Rectangle(185, 30, 30, 30));
            hitZone.Parent = this;
            hitZone.Image = poroba.getCampaign().PossibleActions[0].getHitZoneImage();

            previousPossible = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 30, 25, 30), this);
            previousPossible.setText("");
            previousPossible.setDescription("go to previous possible action");
            previousPossible.Click += new EventHandler(previousPossible_Click);
            // Browsing starts at index 0, so there is nothing before it; the next arrow starts
            // enabled.
            previousPossible.Enabled = false;

            nextPossible = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"), (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"), new Rectangle(215, 30, 25, 30), this);
            nextPossible.setText("");
            nextPossible.setDescription("go to next possible action");
            nextPossible.Click += new EventHandler(nextPossible_Click);
            nextPossible.Enabled = true;

            // The stats box is filled from entry 0's full description; the browse and slot
            // handlers later replace it through setStats.
            statsBox = new StatsBox(this, new Rectangle(5, 65, 230, 160), new Rectangle(5, 65, 230, 160), (GAPIFont)RessourceManager.getRessource("Font:default"), poroba.getCampaign().PossibleActions[0].getFullDescription());
            
            action1 = new GapiTextBox(new Rectangle(25, 250, 90, 20));
            action1.Parent = this;
            action1.setText(poroba.getCampaign().SelectedHero.getAction(0).getName());
            action1.TextColor = GAPIcolor.White;
            action1.TextBlendFunction = BlendFunctions.solid;
            action1.BackColor = GAPIcolor.DarkGray;
            action1.BackBlendFunction = BlendFunctions.AND;
            action1.Click += new EventHandler(action1_Click);

            action2 = new GapiTextBox(new Rectangle(125, 250, 90, 20));
            action2.Parent = this;
            action2.setText(poroba.getCampaign().SelectedHero.getAction(1).getName());
            action2.TextColor = GAPIcolor.White;
            action2.TextBlendFunction = BlendFunctions.solid;
            action2.BackColor = GAPIcolor.DarkGray;
            action2.BackBlendFunction = BlendFunctions.AND;
            action2.Click += new EventHandler(action2_Click);

            act1Pic = new GapiPictureLabel(new Rectangle(5, 250, 20, 20), new Rectangle(5, 250, 20, 20));
            act1Pic.Parent = this;
            act1Pic.Image = poroba.getCampaign().SelectedHero.getAction(0).getProjectile();

            act2Pic = new GapiPictureLabel(new Rectangle(215, 250, 20, 20), new Rectangle(215, 250, 20, 20));
            act2Pic.Parent = this;
            act2Pic.Image = poroba.getCampaign().SelectedHero.getAction(1).getProjectile();

            takeAsAction1 = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowDown"), (GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"), new Rectangle(45, 225, 30, 25), this);
            takeAsAction1.setText("");
            takeAsAction1.setDescription("take this action as action1");
            takeAsAction1.Click += new EventHandler(takeAsAction1_Click);

            takeAsAction2 = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowDown"), (GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"), new Rectangle(165, 225, 30, 25), this);
            takeAsAction2.setText("");
            takeAsAction2.setDescription("take this action as action2");
            takeAsAction2.Click += new EventHandler(takeAsAction2_Click);

            // Same rule the browse handlers use: if the shown entry already fills either slot,
            // both take buttons are disabled so it cannot be put into a slot a second time.
            if (poroba.getCampaign().PossibleActions[0].Equals(poroba.getCampaign().SelectedHero.getAction(0)) || poroba.getCampaign().PossibleActions[0].Equals(poroba.getCampaign().SelectedHero.getAction(1)))
            {
                takeAsAction1.Enabled = false;
                takeAsAction2.Enabled = false;
            }

            //to brief again
            backButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                new System.Drawing.Rectangle(0, 280, 35, 35),
                this);
            backButton.setText("");
            backButton.setDescription("Show me the briefing again!");
            backButton.Click += new EventHandler(backButton_Click);

            //forward
            goOnButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                new System.Drawing.Rectangle(205, 280, 35, 35), 
                this);
            goOnButton.setText("");
            goOnButton.setDescription("OK, let's FIGHT!");
            goOnButton.Click += new EventHandler(goOnButton_Click);

            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
            descriptor.setText("select your hero's actions for this map");
        }

        /// <summary>
        /// Passes this panel and the four sibling menus to a new MenuStartMap, which becomes the
        /// current menu.
        /// </summary>
        private void goOnButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new MenuStartMap(poroba, charakterMenu, this, itemMenu, abilityMenu, talentMenu));
        }

        /// <summary>
        /// Each tab handler reuses the stored menu object instead of creating a new one, so that
        /// menu keeps whatever it showed before.
        /// </summary>
        private void goToCharakterSelect_Click(object sender, System.EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(charakterMenu);
        }

        private void goToItemSelect_Click(object sender, System.EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(itemMenu);
        }

        private void goToAbilitySelect_Click(object sender, System.EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(abilityMenu);
        }

        private void goToTalentSelect_Click(object sender, System.EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(talentMenu);
        }

        /// <summary>
        /// Steps back one entry. Moving back always leaves an entry ahead, so next is re-enabled if
        /// it was off. Example: with 4 entries at index 1, the index becomes 0, previous is
        /// disabled and next is turned back on.
        /// </summary>
        private void previousPossible_Click(object sender, EventArgs e)
        {
            currentAction--;
            if (currentAction <= 0)
            {
                previousPossible.Enabled = false;
                // Arrow buttons are repainted straight away when their enabled state changes,
                // before the panel-wide Invalidate below.
                previousPossible.paintToScreen();
            }
            if (!nextPossible.Enabled)
            {
                nextPossible.Enabled = true;
                nextPossible.paintToScreen();
            }

            // Take buttons are enabled only when the entry differs from both slots by Equals.
            if (act1.Equals(poroba.getCampaign().PossibleActions[currentAction]) || act2.Equals(poroba.getCampaign().PossibleActions[currentAction]))
            {
                takeAsAction1.Enabled = false;
                takeAsAction2.Enabled = false;
            }
            else
            {
                takeAsAction1.Enabled = true;
                takeAsAction2.Enabled = true;
            }

            actionName.setText(poroba.getCampaign().PossibleActions[currentAction].getName());
            actionPic.Image = poroba.getCampaign().PossibleActions[currentAction].getProjectile();
            hitZone.Image = poroba.getCampaign().PossibleActions[currentAction].getHitZoneImage();
            statsBox.setStats(poroba.getCampaign().PossibleActions[currentAction].getFullDescription());

            // Redraws the whole panel for the new name, pictures and stats, where the take and
            // slot handlers repaint only the controls they changed.
            this.Invalidate();
        }

        /// <summary>
        /// Steps forward one entry and disables next on reaching the last index. Example: with 4
        /// entries at index 2, the index becomes 3, 3 &gt;= 4 - 1 holds, so next is disabled and
        /// previous is enabled.
        /// </summary>
        private void nextPossible_Click(object sender, EventArgs e)
        {
            currentAction++;
            if (currentAction >= poroba.getCampaign().PossibleActions.Length - 1)
            {
                nextPossible.Enabled = false;
                nextPossible.paintToScreen();
            }
            if (!previousPossible.Enabled)
            {
                previousPossible.Enabled = true;
                previousPossible.paintToScreen();
            }

            // Same duplicate check as in previousPossible_Click, so moving in either direction
            // gives the same button states.
            if (act1.Equals(poroba.getCampaign().PossibleActions[currentAction]) || act2.Equals(poroba.getCampaign().PossibleActions[currentAction]))
            {
                takeAsAction1.Enabled = false;
                takeAsAction2.Enabled = false;
            }
            else
            {
                takeAsAction1.Enabled = true;
                takeAsAction2.Enabled = true;
            }

            actionName.setText(poroba.getCampaign().PossibleActions[currentAction].getName());
            actionPic.Image = poroba.getCampaign().PossibleActions[currentAction].getProjectile();
            hitZone.Image = poroba.getCampaign().PossibleActions[currentAction].getHitZoneImage();
            statsBox.setStats(poroba.getCampaign().PossibleActions[currentAction].getFullDescription());

            this.Invalidate();
        }

        /// <summary>
        /// Copies the shown entry into slot 1. The shown entry now equals a slot, so both take
        /// buttons are disabled, the same state the browse handlers would give it. Only the changed
        /// controls are repainted.
        /// </summary>
        private void takeAsAction1_Click(object sender, EventArgs e)
        {
            act1 = poroba.getCampaign().PossibleActions[currentAction];
            action1.setText(act1.getName());
            act1Pic.Image = act1.getProjectile();
            takeAsAction1.Enabled = false;
            takeAsAction2.Enabled = false;
            action1.paintToScreen();
            act1Pic.paintToScreen();
            takeAsAction1.paintToScreen();
            takeAsAction2.paintToScreen();
        }

        /// <summary>
        /// Mirror of takeAsAction1_Click for slot 2, with the same disabling and repaint steps.
        /// </summary>
        private void takeAsAction2_Click(object sender, EventArgs e)
        {
            act2 = poroba.getCampaign().PossibleActions[currentAction];
            action2.setText(act2.getName());
            act2Pic.Image = act2.getProjectile();
            takeAsAction1.Enabled = false;
            takeAsAction2.Enabled = false;
            action2.paintToScreen();
            act2Pic.paintToScreen();
            takeAsAction1.paintToScreen();
            takeAsAction2.paintToScreen();
        }

        /// <summary>
        /// Jumps browsing to act1's entry, found by a linear search with Equals that stops at the
        /// first match. If act1 is not in PossibleActions, loc stays -1 and nothing changes. The
        /// arrows are then set for that position; example: with 4 entries and loc 3, previous is
        /// enabled and next is disabled.
        /// </summary>
        private void action1_Click(object sender, EventArgs e)
        {
            int loc = -1;
            for (int i = 0; i < poroba.getCampaign().PossibleActions.Length; i++)
            {
                if (act1.Equals(poroba.getCampaign().PossibleActions[i]))
                {
                    loc = i;
                    break;
                }
            }

            if (loc < 0)
                return;

            currentAction = loc;

            // Each arrow is changed and repainted only when its state has to flip; if it is
            // already right, both branches are skipped.
            if (loc > 0 && !previousPossible.Enabled)
            {
                previousPossible.Enabled = true;
                previousPossible.paintToScreen();
            }
            else if (loc <= 0 && previousPossible.Enabled)
            {
                previousPossible.Enabled = false;
                previousPossible.paintToScreen();
            }
            if (loc < (poroba.getCampaign().PossibleActions.Length - 1) && !nextPossible.Enabled)
            {
                nextPossible.Enabled = true;
                nextPossible.paintToScreen();
            }
            else if (loc >= (poroba.getCampaign().PossibleActions.Length - 1) && nextPossible.Enabled)
            {
                nextPossible.Enabled = false;
                nextPossible.paintToScreen();
            }

            actionName.setText(act1.getName());
            actionPic.Image = act1.getProjectile();
            hitZone.Image = act1.getHitZoneImage();
            statsBox.setStats(act1.getFullDescription());
            // The shown entry is act1 itself, so taking it again is blocked for both slots.
            takeAsAction1.Enabled = false;
            takeAsAction2.Enabled = false;

            // The shown controls are repainted one by one here rather than through Invalidate.
            actionName.paintToScreen();
            actionPic.paintToScreen();
            hitZone.paintToScreen();
            statsBox.paintToScreen();
            takeAsAction1.paintToScreen();
            takeAsAction2.paintToScreen();
        }

        /// <summary>
        /// Mirror of action1_Click for slot 2: same search, early return when act2 is not in
        /// PossibleActions, arrow updates and disabled take buttons.
        /// </summary>
        private void action2_Click(object sender, EventArgs e)
        {
            int loc = -1;
            for (int i = 0; i < poroba.getCampaign().PossibleActions.Length; i++)
            {
                if (act2.Equals(poroba.getCampaign().PossibleActions[i]))
                {
                    loc = i;
                    break;
                }
            }

            if (loc < 0)
                return;

            currentAction = loc;

            if (loc > 0 && !previousPossible.Enabled)
            {
                previousPossible.Enabled = true;
                previousPossible.paintToScreen();
            }
            else if (loc <= 0 && previousPossible.Enabled)
            {
                previousPossible.Enabled = false;
                previousPossible.paintToScreen();
            }
            if (loc < (poroba.getCampaign().PossibleActions.Length - 1) && !nextPossible.Enabled)
            {
                nextPossible.Enabled = true;
                nextPossible.paintToScreen();
            }
            else if (loc >= (poroba.getCampaign().PossibleActions.Length - 1) && nextPossible.Enabled)
            {
                nextPossible.Enabled = false;
                nextPossible.paintToScreen();
            }

            actionName.setText(act2.getName());
            actionPic.Image = act2.getProjectile();
            hitZone.Image = act2.getHitZoneImage();
            statsBox.setStats(act2.getFullDescription());
            takeAsAction1.Enabled = false;
            takeAsAction2.Enabled = false;

            actionName.paintToScreen();
            actionPic.paintToScreen();
            hitZone.paintToScreen();
            statsBox.paintToScreen();
            takeAsAction1.paintToScreen();
            takeAsAction2.paintToScreen();
        }

        /// <summary>
        /// Creates a new MenuRunningMain and passes it this panel.
        /// </summary>
        private void toMainMenu_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
        }

        private void backButton_Click(object sender, System.EventArgs e)
        {
            poroba.showLoadingIcon();
            // Opens a new MenuBriefing for the active map's briefing, passing this panel in the
            // slot marked as the action-select menu, with null before it and true after it.
            poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, this/*select action-menu*/, true));
        }
    }
}
