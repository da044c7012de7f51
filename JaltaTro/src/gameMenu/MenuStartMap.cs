/*
 * A pre-map summary screen that shows the chosen companions, the two actions, the items and the
 * abilities from the selection menus, with a detail area below them. Clicking any entry moves the
 * yellow highlight to it and shows its name and picture through the shared click handler. The
 * go-on button first asks for confirmation if any menu still has choices left. It then applies the
 * talents, actions, items and abilities to the campaign's hero, builds the active map with cloned
 * companions and runs a Game to its end within the same call. The resulting MapReporter updates
 * the campaign's play time and picks the next screen, while the back and cross buttons return to
 * the companion menu or the running main menu.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
    public class MenuStartMap : BackgroundPanel
    {
        /// <summary>
        /// Border colour of the entry whose details are shown; the click handler sets the previous
        /// entry back to black.
        /// </summary>
        private static GAPIcolor ACTIVE_BORDER_COLOR = GAPIcolor.Yellow;

        #region field declarations
        protected PictureButton backButton;
        protected PictureButton goOnButton;
        protected PictureButton toMainMenu;

        /// <summary>
        /// Selection menus whose current choices this screen shows and, on start, applies to the
        /// hero; the back button returns to charMenu.
        /// </summary>
        protected MenuCharakterSelect charMenu;
        protected MenuActionSelect actMenu;
        protected MenuItemSelect itemMenu;
        protected MenuAbilitySelect abilityMenu;
        protected MenuTalentSelect talentMenu;

        private GapiTextBox labCompanions;
        private GapiPictureLabel[] companionBoxes;
        
        private GapiTextBox labActions;
        private GapiTextBox action1;
        private GapiTextBox action2;
        
        private GapiTextBox labItems;
        private GapiPictureLabel[] itemBoxes;

        private GapiTextBox labAbilities;
        private GapiPictureLabel[] abilityBoxes;

        //stuff to show detailed information of an actual selected charakter/action/item/ability/...
        //will be linked to a GapiPictureLabel...
        private GapiTextBox activeNameBox;
        private GapiPictureLabel activeImage;

        //clickable control which shows detailed information in activeNameBox and activeImage when clicked
        private GapiControl activeBox;

        #endregion
        #region constructor called MenuStartMap()
        /// <summary>
        /// contains a list of picturelabels which when clicked will invoke the charMenu,
        /// itemMenu and abilityMenu
        /// contains two textboxes which will invoke the actionMenu when clicked
        /// contains the back and goOn button to start actual the first level
        /// </summary>
        public MenuStartMap(PoRoBa parent, MenuCharakterSelect charakMenu, MenuActionSelect actionMenu,
                                MenuItemSelect itemMenu, MenuAbilitySelect abilityMenu, MenuTalentSelect talentMenu)
        {
            // Fixed 240 by 320 layout; every child position below is absolute within it.
            this.image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            poroba = parent;
            this.Bounds = new Rectangle(0, 0, 240, 320);

            this.charMenu = charakMenu;
            this.actMenu = actionMenu;
            this.itemMenu = itemMenu;
            this.abilityMenu = abilityMenu;
            this.talentMenu = talentMenu;

            //first the characters
            labCompanions = new GapiTextBox(new Rectangle(30, 0, 180, 18));
            labCompanions.setText("COMPANIONS");
            labCompanions.switchToDesign(GapiTextBox.Designs.heading);
            labCompanions.Parent = this;

            // With no companions selected, companionBoxes stays null and the row is left empty.
            Charakter[] sel = charMenu.SelectedCharakters;
            if(sel != null && sel.Length > 0)
            {
                // The array holds every selected companion, but only the first 14 get boxes; later
                // entries stay null.
                companionBoxes = new GapiPictureLabel[charMenu.SelectedCharakters.Length];
                int x = 15;
                int y = 20;
                //gui shows at most 14 companions
                for (int i = 0; i < System.Math.Min(companionBoxes.Length, 14); i++)
                {
                    // Rows wrap once x passes 195 on the 240-wide panel: seven 30-wide boxes from 15
                    // to 195 per row.
                    if(x > 195)
                    {
                        x = 15;
                        y += 30;
                    }
                    // Example: the eighth companion (i = 7) finds x at 225, so it wraps to x 15
                    // and y 50.
                    companionBoxes[i] = new GapiPictureLabel(new Rectangle(x, y, 30, 30), new Rectangle(x, y, 30, 30));
                    companionBoxes[i].Parent = this;
                    companionBoxes[i].UseBackGround = true;
                    // The Tag carries the selected object, and the click handler picks the detail
                    // view from its type.
                    companionBoxes[i].Tag = charMenu.SelectedCharakters[i];
                    companionBoxes[i].Image = charMenu.SelectedCharakters[i].getDetailPic().FirstImage;
                    companionBoxes[i].Click += new EventHandler(MenuStartMap_Click);
                    x += 30;
                }
            }

            //second the actions
            labActions = new GapiTextBox(new Rectangle(30, 85, 180, 18));
            labActions.setText("ACTIONS");
            labActions.switchToDesign(GapiTextBox.Designs.heading);
            labActions.Parent = this;

            action1 = new GapiTextBox(new Rectangle(15, 106, 102, 18));
            // getName is called on both Action1 and Action2, so the action menu must hold both.
            action1.Tag = actionMenu.Action1;
            action1.setText(actionMenu.Action1.getName());
            action1.HasBorder = true;
            action1.Parent = this;
            action1.Click += new EventHandler(MenuStartMap_Click);

            action2 = new GapiTextBox(new Rectangle(123, 106, 102, 18));
            action2.Tag = actionMenu.Action2;
            action2.setText(actionMenu.Action2.getName());
            action2.HasBorder = true;
            action2.Parent = this;
            action2.Click += new EventHandler(MenuStartMap_Click);

            //third the items
            labItems = new GapiTextBox(new Rectangle(30, 130, 180, 18));
            labItems.setText("ITEMS");
            labItems.switchToDesign(GapiTextBox.Designs.heading);
            labItems.Parent = this;

            HeroItem[] items = itemMenu.SelectedItems;
            itemBoxes = new GapiPictureLabel[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Items sit on one row with a 40 px stride; e.g. the third item (i = 2) starts at
                // x 95.
                itemBoxes[i] = new GapiPictureLabel(new Rectangle(15 + i*40, 150, 35, 35), new Rectangle(15 + i*40, 150, 35, 35));
                itemBoxes[i].Parent = this;
                itemBoxes[i].UseBackGround = true;
                itemBoxes[i].Tag = items[i];
                itemBoxes[i].Image = items[i].Image.FirstImage;
                itemBoxes[i].Click += new EventHandler(MenuStartMap_Click);
            }

            //fourth the abilities
            labAbilities = new GapiTextBox(new Rectangle(30, 190, 180, 18));
            labAbilities.setText("ABILITIES");
            labAbilities.switchToDesign(GapiTextBox.Designs.heading);
            labAbilities.Parent = this;

            HeroAbility[] abilities = abilityMenu.SelectedAbilities;
            abilityBoxes = new GapiPictureLabel[abilities.Length];
            for (int i = 0; i < abilities.Length; i++)
            {
                // Abilities use a 32 px stride for 30 px boxes; e.g. i = 3 starts at x 111.
                abilityBoxes[i] = new GapiPictureLabel(new Rectangle(15+i*32, 210, 30, 30), new Rectangle(15+i*32, 210, 30, 30));
                abilityBoxes[i].Parent = this;
                abilityBoxes[i].UseBackGround = true;
                abilityBoxes[i].Tag = abilities[i];
                abilityBoxes[i].Image = abilities[i].InitiatorEffect.FirstImage;
                abilityBoxes[i].Click += new EventHandler(MenuStartMap_Click);
            }

            //last initiate activeNameBox and activeImage
            activeImage = new GapiPictureLabel(new Rectangle(5, 246, 30, 30), new Rectangle(5, 246, 30, 30));
            // The detail area starts out showing Action1, and action1 is marked as the active box
            // to match.
            activeImage.UseBackGround = true;
            activeImage.BorderColor = GAPIcolor.BlackGray;
            activeImage.Image = actionMenu.Action1.getProjectile().FirstImage;
            activeImage.Parent = this;
            activeNameBox = new GapiTextBox(new Rectangle(35, 246, 200, 30));
            activeNameBox.setText(actionMenu.Action1.getName());
            activeNameBox.HasBorder = true;
            activeNameBox.BorderColor = GAPIcolor.BlackGray;
            activeNameBox.Parent = this;
            activeBox = action1;
            action1.BorderColor = ACTIVE_BORDER_COLOR;

            
            toMainMenu = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:squareCross"),
                            (GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"),
                            new Rectangle(220, 0, 20, 20), this);
            toMainMenu.setText("");
            toMainMenu.setDescription("go to main-menu");
            toMainMenu.Click += new EventHandler(toMainMenu_Click);


            backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                                            (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                                            new Rectangle(0, 280, 35, 35), this);
            backButton.setText("");
            backButton.setDescription("Nope, I need to change something");
            backButton.Click += new EventHandler(backButton_Click);
            goOnButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                                            (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                                            new Rectangle(205, 280, 35, 35), this);
            goOnButton.setText("");
            goOnButton.setDescription("OK, start this map");
            goOnButton.Click += new EventHandler(goOnButton_Click);
            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
            descriptor.setText("Satisfied? Then go on and play the map");
        }
        #endregion

        #region clicking event MenuStartMap_Click()
        /// <summary>
        /// a sender of this sub will be checked what type of "open-menu" will be invoked
        /// and exactly displayed in its selected item
        /// </summary>
        private void MenuStartMap_Click(object sender, EventArgs e)
        {
            // The old active entry is set back to black and repainted before the sender becomes
            // active, so only one entry is highlighted at a time.
            if (activeBox is GapiTextBox) ((GapiTextBox)activeBox).BorderColor = GAPIcolor.Black;
            else if (activeBox is GapiPictureLabel) ((GapiPictureLabel)activeBox).BorderColor = GAPIcolor.Black;
            activeBox.invokePaintToScreen();

            
            activeBox = (GapiControl)sender;
            if (activeBox is GapiTextBox) ((GapiTextBox)activeBox).BorderColor = ACTIVE_BORDER_COLOR;
            else if (activeBox is GapiPictureLabel) ((GapiPictureLabel)activeBox).BorderColor = ACTIVE_BORDER_COLOR;
            activeBox.invokePaintToScreen();

            // The Tag's type chooses the name and picture shown. For an unknown type, an error is
            // logged and the detail area is not repainted, though the highlight has already moved.
            if (activeBox.Tag is Charakter)
            {
                activeNameBox.setText(((Charakter)activeBox.Tag).Name);
                activeImage.Image = ((Charakter)activeBox.Tag).getDetailPic();
            }
            else if (activeBox.Tag is Action)
            {
                activeNameBox.setText(((Action)activeBox.Tag).getName());
                activeImage.Image = ((Action)activeBox.Tag).getProjectile().FirstImage;
            }
            else if (activeBox.Tag is HeroItem)
            {
                activeNameBox.setText(((HeroItem)activeBox.Tag).Name);
                activeImage.Image = ((HeroItem)activeBox.Tag).Image;
            }
            else if (activeBox.Tag is HeroAbility)
            {
                activeNameBox.setText(((HeroAbility)activeBox.Tag).Name);
                activeImage.Image = ((HeroAbility)activeBox.Tag).InitiatorEffect.FirstImage;
            }
            else
            {
                Console.WriteLine("ERROR: unexpected tag type!");
                return;
            }

            activeNameBox.invokePaintToScreen();
            activeImage.invokePaintToScreen();
        }
        #endregion
        #region clicking event goOnButton_Click()
        private void goOnButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            //initialize the configs for the first map

            //ask whether the player really wants to play now with the unmodified stuff he
            //has right now ...
            string warning = "";
            // Each menu that still has unused choices adds one line to the warning; any warning
            // asks for confirmation, and declining repaints the screen and keeps it open.
            if (!charMenu.allPossibilitiesUsed()) warning += " - take more companions\n";
            if (!itemMenu.allPossibilitiesUsed()) warning += " - equip more items\n";
            if (!abilityMenu.allPossibilitiesUsed()) warning += " - prepare more abilities\n";
            if (!talentMenu.allPossibilitiesUsed()) warning += " - spend more talent points\n";
            if (!String.IsNullOrEmpty(warning))
            {
                ConfirmationDialog cd = new ConfirmationDialog("proceed?", "Careful, you could\n" + warning + "\nAre you sure, you want to play this map now?");
                if (cd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    this.Invalidate();
                    return;
                }
            }
            poroba.showLoadingIcon();

            //first stop all running animations in the game
            Animator.stopAllAnimations();

            //initialize objects:
            //hero has been updated during the preparation - see the menus ...
            short[] talents = talentMenu.ChosenTalents;
            // Each of the four talents is upgraded once per point chosen for it; e.g. {2,0,1,0}
            // gives talent 0 two upgrades and talent 2 one, and takes 3 from RestTalentPoints.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < talents[i]; j++)
                    poroba.getCampaign().SelectedHero.upgradeTalent((Hero.HeroTalent)i);
                // spent points leave the campaign's rest, so they are not offered again
                poroba.getCampaign().RestTalentPoints -= talents[i];
            }

            // Action1 goes to hero action slot 0 and Action2 to slot 1.
            poroba.getCampaign().SelectedHero.setAction(actMenu.Action1, 0);
            poroba.getCampaign().SelectedHero.setAction(actMenu.Action2, 1);
            poroba.getCampaign().SelectedHero.Items = itemMenu.SelectedItems;
            poroba.getCampaign().SelectedHero.Abilities = abilityMenu.SelectedAbilities;

            Charakter[] companions = new Charakter[charMenu.SelectedCharakters.Length];

            for (int i = 0; i < companions.Length; i++)
            {
                // The map receives clones, not the menu's own selected charakters.
                companions[i] = charMenu.SelectedCharakters[i].clone();
            }
            

            //build the map ... actually set the start-possition
            Map m = poroba.getCampaign().ActiveMap;
            m.buildUp(poroba.getCampaign().SelectedHero, companions, null, null, null);

            //launch the real game now
            bool[] t = new bool[4];
            // Only the player's team is flagged, so Game lets DrCox play the other three of the
            // four team slots.
            t[poroba.getCampaign().PlayerTeam] = true;
            Game g = new Game(m, t);
            // RunningGame points to the game only while start() runs; it is cleared as soon as
            // start() returns.
            poroba.getCampaign().RunningGame = g;

            //free up unnecessary memory
            this.charMenu = null;
            this.actMenu = null;
            this.itemMenu = null;
            this.abilityMenu = null;
            poroba.setCurrentMenu(null);
                        
            // start() plays the whole map and returns only when it ends, with the reporter holding
            // the played time and the winner.
            MapReporter mr = g.start(poroba);
            poroba.getCampaign().RunningGame = null;
            //stop all running animations in the game
            Animator.stopAllAnimations();
            Animator.animateMe(poroba, 2, true);
            // The map's played time is added to the campaign total.
            poroba.getCampaign().PlayTime = poroba.getCampaign().PlayTime + mr.playedTime;
            // A win shows the map's debriefing before the after-map screen; any other outcome goes
            // straight to the after-map screen.
            if (mr.winnerTeam == poroba.getCampaign().PlayerTeam)
                poroba.setCurrentMenu(new MenuBriefing(poroba, m.getDeBriefing(), null, new MenuAfterMap(poroba, mr), false));
            else poroba.setCurrentMenu(new MenuAfterMap(poroba, mr));
        }
        #endregion

        #region clicking event backButton_Click()
        private void backButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            // Returns to charMenu, the companion menu given to the constructor.
            poroba.setCurrentMenu(charMenu);
        }
        #endregion

        #region clicking event toMainMenu_Click()
        private void toMainMenu_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            // Opens the running main menu and passes it this screen.
            poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
        }
        #endregion
        
    }
}
