/*
 * Shows the talents tab of the five linked pre-map selection menus: four talent rows, each a label
 * and a StarsBox, that share one pool of the campaign's remaining talent points. Every box starts
 * with the full pool as its AddableStars. The starAdded and starRemoved handlers are attached to
 * all four boxes and move all four counts and the on-screen counter together by one, so spending a
 * point in any row lowers what every row may still take. ChosenTalents and allPossibilitiesUsed
 * expose the result. Tab buttons show the sibling menus set through the write-only properties, and
 * the arrow buttons open the briefing or the map start.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
    public class MenuTalentSelect : BackgroundPanel
    {
        protected PictureButton goOnButton;
        protected PictureButton backButton;
        protected PictureButton toMainMenu;
        protected PictureButton goToCharakterSelect;
        protected PictureButton goToActionSelect;
        protected PictureButton goToItemSelect;
        protected PictureButton goToAbilitySelect;
        /// <summary>
        /// The current tab is a yellow text box instead of a button, so pressing it switches
        /// nothing.
        /// </summary>
        protected GapiTextBox goToTalentSelect;
        private GapiTextBox titleBox;
        private GapiTextBox youHaveLeftBox;
        private GapiTextBox talentPointsBox;
        private GapiTextBox robustnessBox;
        private StarsBox robustnessStars;
        private GapiTextBox dexterityBox;
        private StarsBox dexterityStars;
        private GapiTextBox concentrateBox;
        private StarsBox concentrateStars;
        private GapiTextBox powerBox;
        private StarsBox powerStars;
        private GapiTextBox bigDescriptor;

        /// <summary>
        /// Sibling menus set through the write-only properties below. The tab and go-on handlers
        /// hand on these exact instances, so they must be set before the menu is used, as
        /// continueButton_Click in the main menu does.
        /// </summary>
        protected MenuCharakterSelect charMenu;
        protected MenuActionSelect actionMenu;
        protected MenuItemSelect itemMenu;
        protected MenuAbilitySelect abilityMenu;

        public MenuCharakterSelect CharakterSelectMenu
        {
            set { charMenu = value; }
        }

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

        /// <summary>
        /// Stars added per talent, indexed 0 robustness, 1 dexterity, 2 concentration and 3 power,
        /// the row order on screen; each get builds a new array from what each box's getAddedStars
        /// reports.
        /// </summary>
        public short[] ChosenTalents
        {
            get
            {
                short[] result = new short[4];
                result[0] = robustnessStars.getAddedStars();
                result[1] = dexterityStars.getAddedStars();
                result[2] = concentrateStars.getAddedStars();
                result[3] = powerStars.getAddedStars();
                return result;
            }
        }

        /// <summary>
        /// Reads poroba.getCampaign() and its SelectedHero while building the rows, so both must be
        /// set before construction; poroba is assigned ahead of the first such read.
        /// </summary>
        public MenuTalentSelect(PoRoBa parent)
            : base()
        {
            image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            Bounds = new Rectangle(0, 0, 240, 320);
            poroba = parent;
            // Star animations are switched on and off as this panel is attached to poroba or taken
            // from it.
            ParentChanged += new EventHandler(MenuTalentSelect_ParentChanged);

            toMainMenu = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:squareCross"),
                (GAPIimage)RessourceManager.getRessource("Image:squareCross_pressed"),
                new Rectangle(220, 0, 20, 20), this);
            toMainMenu.setText("");
            toMainMenu.setDescription("go to main-menu");
            toMainMenu.Click += new EventHandler(toMainMenu_Click);

            // The four tab buttons are 30 pixels wide with a 1 pixel gap, at x 0, 31, 62 and 93,
            // and the talents label follows at 124. Each button uses the same image pressed and
            // unpressed and shows a press through its blend function instead.
            goToCharakterSelect = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:tabCharakter"),
                (GAPIimage)RessourceManager.getRessource("Image:tabCharakter"),
                new Rectangle(0, 0, 30, 20), this);
            goToCharakterSelect.setText("");
            goToCharakterSelect.setDescription("Switch to companions tab");
            goToCharakterSelect.PressedBlendFunction = BlendFunctions.blend;
            goToCharakterSelect.Click += new EventHandler(goToCharakterSelect_Click);

            goToActionSelect = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:tabAction"),
                (GAPIimage)RessourceManager.getRessource("Image:tabAction"),
                new Rectangle(31, 0, 30, 20), this);
            goToActionSelect.setText("");
            goToActionSelect.PressedBlendFunction = BlendFunctions.blend;
            goToActionSelect.setDescription("switch to actions tab");
            goToActionSelect.Click += new EventHandler(goToActionSelect_Click);

            goToItemSelect = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:tabItem"),
                (GAPIimage)RessourceManager.getRessource("Image:tabItem"),
                new Rectangle(62, 0, 30, 20), this);
            goToItemSelect.setText("");
            goToItemSelect.setDescription("Switch to items tab");
            goToItemSelect.PressedBlendFunction = BlendFunctions.blend;
            goToItemSelect.Click += new EventHandler(goToItemSelect_Click);

            goToAbilitySelect = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:tabAbility"),
                (GAPIimage)RessourceManager.getRessource("Image:tabAbility"),
                new Rectangle(93, 0, 30, 20), this);
            goToAbilitySelect.setText("");
            goToAbilitySelect.setDescription("Switch to abilities tab");
            goToAbilitySelect.PressedBlendFunction = BlendFunctions.blend;
            goToAbilitySelect.Click += new EventHandler(goToAbilitySelect_Click);

            goToTalentSelect = new GapiTextBox(new Rectangle(124, 0, 70, 23));
            goToTalentSelect.Parent = this;
            goToTalentSelect.setText("talents");
            goToTalentSelect.TextColor = GAPIcolor.Yellow;
            goToTalentSelect.TextBlendFunction = BlendFunctions.solid;
            goToTalentSelect.BackColor = GAPIcolor.Yellow;
            goToTalentSelect.BackBlendFunction = BlendFunctions.blend;

            titleBox = new GapiTextBox(new Rectangle(20, 30, 200, 20));
            titleBox.setText("Choose your talents!");
            titleBox.switchToDesign(GapiTextBox.Designs.heading);
            titleBox.Parent = this;

            youHaveLeftBox = new GapiTextBox(new Rectangle(2, 50, 180, 20));
            youHaveLeftBox.Parent = this;
            youHaveLeftBox.setText("Talentpoints left:");

            talentPointsBox = new GapiTextBox(new Rectangle(185, 50, 20, 20));
            talentPointsBox.Parent = this;
            // The counter's text and its Tag both start at the rest points. The Tag carries the
            // live count, and starAdded and starRemoved unbox it as int, so it must stay a boxed
            // int.
            talentPointsBox.setText("" + poroba.getCampaign().RestTalentPoints);
            talentPointsBox.Tag = poroba.getCampaign().RestTalentPoints;

            // One pair of delegates is shared by all four boxes, so a change in any row runs the
            // same pool bookkeeping.
            StarsChangedHandler addStar = new StarsChangedHandler(starAdded);
            StarsChangedHandler removeStar = new StarsChangedHandler(starRemoved);
            
            robustnessBox = new GapiTextBox(new Rectangle(5, 80, 130, 20));
            robustnessBox.Parent = this;
            robustnessBox.setText("robustness");
            robustnessBox.MouseDown += new MouseEventHandler(robustnessBox_MouseDown);
            // Each row's StarsBox gets the hero's maximum level as its star count and the current
            // level as the stars already set. Its width gives 20 pixels per star plus 1 between
            // stars, so 5 stars take 5*20+4 = 104 pixels.
            byte starAmount = (byte)poroba.getCampaign().SelectedHero.getMaxTalentLevels(Hero.HeroTalent.robustness);
            byte alreadyAddedStars = (byte)poroba.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.robustness);
            robustnessStars = new StarsBox(new Rectangle(136, 80,
                starAmount * 20 + (starAmount - 1), 20), 
                starAmount, alreadyAddedStars);
            robustnessStars.Parent = this;
            // Every box starts with the whole pool, not a share of it: with 3 rest points each of
            // the four rows may take up to 3 until one is spent.
            robustnessStars.AddableStars = (sbyte)poroba.getCampaign().RestTalentPoints;
            robustnessStars.StarAdded += addStar;
            robustnessStars.StarRemoved += removeStar;

            dexterityBox = new GapiTextBox(new Rectangle(5, 102, 130, 20));
            dexterityBox.Parent = this;
            dexterityBox.setText("dexterity");
            dexterityBox.MouseDown += new MouseEventHandler(dexterityBox_MouseDown);
            starAmount = (byte)poroba.getCampaign().SelectedHero.getMaxTalentLevels(Hero.HeroTalent.dexterity);
            alreadyAddedStars = (byte)poroba.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.dexterity);
            dexterityStars = new StarsBox(new Rectangle(136, 102,
                starAmount * 20 + (starAmount - 1), 20),
                starAmount, alreadyAddedStars);
            dexterityStars.Parent = this;
            dexterityStars.AddableStars = (sbyte)poroba.getCampaign().RestTalentPoints;
            dexterityStars.StarAdded += addStar;
            dexterityStars.StarRemoved += removeStar;

            concentrateBox = new GapiTextBox(new Rectangle(5, 124, 130, 20));
            concentrateBox.Parent = this;
            concentrateBox.setText("concentration");
            concentrateBox.MouseDown += new MouseEventHandler(concentrateBox_MouseDown);
            starAmount = (byte)poroba.getCampaign().SelectedHero.getMaxTalentLevels(Hero.HeroTalent.concentrate);
            alreadyAddedStars = (byte)poroba.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.concentrate);
            concentrateStars = new StarsBox(new Rectangle(136, 124,
                starAmount * 20 + (starAmount - 1), 20),
                starAmount, alreadyAddedStars);
            concentrateStars.Parent = this;
            concentrateStars.AddableStars = (sbyte)poroba.getCampaign().RestTalentPoints;
            concentrateStars.StarAdded += addStar;
            concentrateStars.StarRemoved += removeStar;

            powerBox = new GapiTextBox(new Rectangle(5, 146, 130, 20));
            powerBox.Parent = this;
            powerBox.setText("power");
            powerBox.MouseDown += new MouseEventHandler(powerBox_MouseDown);
            starAmount = (byte)poroba.getCampaign().SelectedHero.getMaxTalentLevels(Hero.HeroTalent.power);
            alreadyAddedStars = (byte)poroba.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.power);
            powerStars = new StarsBox(new Rectangle(136, 146,
                starAmount * 20 + (starAmount - 1), 20),
                starAmount, alreadyAddedStars);
            powerStars.Parent = this;
            powerStars.AddableStars = (sbyte)poroba.getCampaign().RestTalentPoints;
            powerStars.StarAdded += addStar;
            powerStars.StarRemoved += removeStar;

            // bigDescriptor holds the long text of the talent label last pressed and starts empty.
            bigDescriptor = new GapiTextBox(new Rectangle(10, 170, 220, 100));
            bigDescriptor.Parent = this;
            bigDescriptor.setText("");

            backButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                new Rectangle(0, 280, 35, 35), this);
            backButton.setText("");
            backButton.setDescription("Show me the briefing again!");
            backButton.Click += new EventHandler(backButton_Click);

            goOnButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                new Rectangle(205, 280, 35, 35), this);
            goOnButton.setText("");
            goOnButton.setDescription("OK, let's FIGHT!");
            goOnButton.Click += new EventHandler(goOnButton_Click);

            // The short descriptor sits between the two arrow buttons, from x 40 to 200.
            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
        }

        /// <summary>
        /// A Parent equal to poroba means the panel is on screen as the current menu; any other
        /// parent, or none, stops the four star animations.
        /// </summary>
        private void MenuTalentSelect_ParentChanged(object sender, EventArgs e)
        {
            if (Parent == poroba)
            {
                robustnessStars.AnimationActive = true;
                dexterityStars.AnimationActive = true;
                concentrateStars.AnimationActive = true;
                powerStars.AnimationActive = true;
            }
            else
            {
                robustnessStars.AnimationActive = false;
                dexterityStars.AnimationActive = false;
                concentrateStars.AnimationActive = false;
                powerStars.AnimationActive = false;
            }
        }

        /// <summary>
        /// True once no row may take another star. The handlers change all four AddableStars
        /// together, so the four stay equal and the four checks agree; &lt;= 0 also covers a count
        /// below zero.
        /// </summary>
        public bool allPossibilitiesUsed()
        {
            return robustnessStars.AddableStars <= 0 &&
                dexterityStars.AddableStars <= 0 &&
                concentrateStars.AddableStars <= 0 &&
                powerStars.AddableStars <= 0;
        }

        /// <summary>
        /// Each label's MouseDown writes its talent's effect into bigDescriptor, using the selected
        /// hero's name at the time of the press, and paints the box at once with paintToScreen.
        /// </summary>
        private void powerBox_MouseDown(object sender, MouseEventArgs e)
        {
            bigDescriptor.setText("Influences, how much damage " + poroba.getCampaign().SelectedHero.Name + "'s actions cause and how fast the hero can regenerate health points");
            bigDescriptor.paintToScreen();
        }

        private void concentrateBox_MouseDown(object sender, MouseEventArgs e)
        {
            bigDescriptor.setText("Influences the maximum amount of special points, your hero can have the regeneration speed of special points, the likelihood of critical hits and the effect of heal-actions");
            bigDescriptor.paintToScreen();
        }

        private void dexterityBox_MouseDown(object sender, MouseEventArgs e)
        {
            bigDescriptor.setText("Influences the maximum amount of action points, your hero can spend, the hit-probability of the " + poroba.getCampaign().SelectedHero.Name + "'s actions, and the amount of evasion points");
            bigDescriptor.paintToScreen();
        }

        private void robustnessBox_MouseDown(object sender, MouseEventArgs e)
        {
            bigDescriptor.setText("Influences your heros maximum amount of health points and " + poroba.getCampaign().SelectedHero.Name + "'s basic armor");
            bigDescriptor.paintToScreen();
        }

        /// <summary>
        /// Runs when any box gains a star. With 3 points left, all four AddableStars drop to 2 and
        /// the counter shows 2. All four boxes are repainted because each one's count changed, not
        /// only the box that was clicked.
        /// </summary>
        private void starAdded()
        {
            robustnessStars.AddableStars -= 1;
            dexterityStars.AddableStars -= 1;
            concentrateStars.AddableStars -= 1;
            powerStars.AddableStars -= 1;
            talentPointsBox.Tag = ((int)talentPointsBox.Tag) - 1;
            talentPointsBox.setText("" + ((int)talentPointsBox.Tag));
            robustnessStars.paintToScreen();
            dexterityStars.paintToScreen();
            concentrateStars.paintToScreen();
            powerStars.paintToScreen();
            talentPointsBox.paintToScreen();
        }

        /// <summary>
        /// Mirror of starAdded: a removed star returns one point to the pool, so from 2 left all
        /// four counts go back to 3 and the counter shows 3.
        /// </summary>
        private void starRemoved()
        {
            robustnessStars.AddableStars += 1;
            dexterityStars.AddableStars += 1;
            concentrateStars.AddableStars += 1;
            powerStars.AddableStars += 1;
            talentPointsBox.Tag = ((int)talentPointsBox.Tag) + 1;
            talentPointsBox.setText("" + ((int)talentPointsBox.Tag));
            robustnessStars.paintToScreen();
            dexterityStars.paintToScreen();
            concentrateStars.paintToScreen();
            powerStars.paintToScreen();
            talentPointsBox.paintToScreen();
        }

        /// <summary>
        /// Opens the running main menu with this menu passed in, and without the loading icon that
        /// the other handlers show.
        /// </summary>
        private void toMainMenu_Click(object sender, EventArgs e)
        {
            poroba.setCurrentMenu(new MenuRunningMain(poroba, this));
        }

        /// <summary>
        /// MenuStartMap receives all five selection menus, this one included, so the choices from
        /// every tab, ChosenTalents among them, are available when the map starts.
        /// </summary>
        private void goOnButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new MenuStartMap(poroba, charMenu, actionMenu, itemMenu, abilityMenu, this));
        }

        /// <summary>
        /// The briefing gets this menu in the slot where continueButton_Click passes the character
        /// menu, with the same true flag.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, this, true));
        }

        /// <summary>
        /// Each tab handler shows the stored sibling instance itself, not a new one, so the
        /// selections made there remain; the siblings must have been set through the properties
        /// first.
        /// </summary>
        private void goToCharakterSelect_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(charMenu);
        }

        private void goToActionSelect_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(actionMenu);
        }

        private void goToItemSelect_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(itemMenu);
        }

        private void goToAbilitySelect_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(abilityMenu);
        }
    }
}
