/*
 * A hero-selection screen for the current campaign. It shows one possible hero at a time, with
 * picture, editable name, description, stats and two actions, and the arrow buttons page through
 * the heroes. Every handler reads the hero through the index current; updateFields redraws the
 * hero widgets after paging, and updateSelection moves the yellow border among the name box and
 * the two action boxes. The confirm button stores the chosen hero and typed name, then hands the
 * map reader to a loading menu; the back button opens a fresh new-game menu.
 */
using System;
using JaltaTro.gapiControls;
using System.IO;

namespace JaltaTro.gameMenu
{
    public class MenuHeroSelect:BackgroundPanel{

    protected PictureButton backButton;
    protected PictureButton goOnButton;

    protected GapiTextBox labChooseUrHero;
    protected GapiPictureLabel assFace;
    protected GapiTextBox heroName;
    protected PictureButton changeName;
    protected PictureButton left;
    protected PictureButton right;
    protected GapiTextBox heroDescription;
    protected StatsBox statsBox;
    protected GapiTextBox action1;
    protected GapiTextBox action2;
    protected TextInputDialog textInput;

    /// <summary>
    /// Index into the campaign's PossibleHeroes. The arrow buttons keep it between 0 and the last
    /// index by disabling themselves at either end.
    /// </summary>
    protected int current;
    /// <summary>
    /// Passed on unchanged to MenuLoadMap on confirm; this menu never reads from it.
    /// </summary>
    protected BinaryReader reader;
    /// <summary>
    /// Which box has the yellow border: 0 for the name, 1 for the first action, 2 for the second;
    /// updateSelection treats any other value like 2.
    /// </summary>
    protected byte selectedWidget;

    /// <summary>
    /// Every widget is filled from hero 0, so PossibleHeroes needs at least one entry, and each
    /// hero shown must provide actions 0 and 1.
    /// </summary>
    public MenuHeroSelect(PoRoBa parent, BinaryReader readerAtFirstMap){
	    
	    //position part
	    image =  (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
	    Bounds = new System.Drawing.Rectangle(0,0, 240, 320);
	    poroba = parent;
        reader = readerAtFirstMap;
        // A single dialog is reused for every rename; turning off line feeds keeps the name on one
        // line.
        textInput =  new TextInputDialog("Choose your hero's name!" );
        textInput.AllowLineFeed = false;
	
	    //Header
	    labChooseUrHero = new GapiTextBox(
	                                        new System.Drawing.Rectangle(40,0,160,16));
        labChooseUrHero.Parent = this;
	    labChooseUrHero.setText("Choose your hero");
	    labChooseUrHero.TextBlendFunction = BlendFunctions.solid;
	    labChooseUrHero.TextColor = GAPIcolor.Black;
	    labChooseUrHero.BackColor = GAPIcolor.White;
	    labChooseUrHero.BackBlendFunction = BlendFunctions.blend;
	    labChooseUrHero.UseBackColor = true;
	    
	    //picture
	    assFace = new GapiPictureLabel(
	                                    new System.Drawing.Rectangle(25,20,30,30), 
	                                    new System.Drawing.Rectangle(25,20,30,30));
        assFace.Parent = this;
	    assFace.Image = poroba.getCampaign().PossibleHeroes[0].getDetailPic();
	    
	    //name
	    heroName = new GapiTextBox(
	                                new System.Drawing.Rectangle(55,20,130,30));
        heroName.Parent = this;
	    heroName.setText(poroba.getCampaign().PossibleHeroes[0].Name); 
	    heroName.HasBorder = true; 
	    heroName.BorderColor = GAPIcolor.Yellow;
	    heroName.TextColor = GAPIcolor.White; 
	    // Clicking the name shows the hero's stats again and moves the highlight back to the name.
	    heroName.Click += new EventHandler(heroName_Click);
	    
	    //name button
	    changeName = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:textInput"),
	                                    (GAPIimage)RessourceManager.getRessource("Image:textInput"),
	                                    new System.Drawing.Rectangle(185,20,30,30), this);
	    changeName.setText("");
	    changeName.setDescription("change name of this hero");
	    changeName.Click += new EventHandler(changeName_Click);
	    	    
	    //left arrow
	    left = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
	                                    (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
	                                    new System.Drawing.Rectangle(0,20,25,30), this);
	    left.setText("");
	    left.setDescription("see previous possible hero");
	    // The left arrow starts disabled because hero 0 is shown; the right arrow is disabled only
	    // when no second hero exists.
	    left.Enabled = false;
	    left.Click += new EventHandler(left_Click);
	    	    
	    //rightArrow
	    right = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
	                                    (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
	                                    new System.Drawing.Rectangle(215,20,25,30), this);
	    right.setText("");
	    right.setDescription("see next possible hero");
	    if(poroba.getCampaign().PossibleHeroes.Length < 2){
	        right.Enabled = false;
	    }
	    right.Click += new EventHandler(right_Click);
	    
	    //Description
	    heroDescription = new GapiTextBox(
	                                    new System.Drawing.Rectangle(10,55,220,100));
	    heroDescription.Parent = this;
	    heroDescription.setText(poroba.getCampaign().PossibleHeroes[0].Description);
	    
	    //characteristics
	    statsBox = new StatsBox(this, 
	                            new System.Drawing.Rectangle(10,160,220,90),
	                            new System.Drawing.Rectangle(10,160,220,90),
	                            (GAPIFont)RessourceManager.getRessource("Font:default"),
	                            poroba.getCampaign().PossibleHeroes[0].getCommentedStats());
	    
	    //action buttons
	    action1 = new GapiTextBox(
	                            new System.Drawing.Rectangle(15,255,100,20));
	    action1.Parent = this;
	    action1.setText(poroba.getCampaign().PossibleHeroes[0].getAction(0).getName());
        action1.TextBlendFunction = BlendFunctions.solid; 
        action1.HasBorder = true; 
        action1.BorderColor = GAPIcolor.DarkOrange;
        action1.TextColor = GAPIcolor.White; 
        action1.BackColor = GAPIcolor.BlackGray;
        action1.BackBlendFunction = BlendFunctions.AND;
        action1.Click += new EventHandler(action1_Click);
        
        action2 = new GapiTextBox(
                                new System.Drawing.Rectangle(125,255,100,20));
        action2.Parent = this;
	    action2.setText(poroba.getCampaign().PossibleHeroes[0].getAction(1).getName());
        action2.TextBlendFunction = BlendFunctions.solid; 
        action2.HasBorder = true; 
        action2.BorderColor = GAPIcolor.DarkOrange;
        action2.TextColor = GAPIcolor.White; 
        action2.BackColor = GAPIcolor.BlackGray;
        action2.BackBlendFunction = BlendFunctions.AND;
        action2.Click += new EventHandler(action2_Click);
	    
	        
	    //back button
        backButton = new PictureButton(
	                         (GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                            (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                            new System.Drawing.Rectangle(0,280,35,35), this);
        backButton.setText("");
        backButton.setDescription("Back to campaign-selection");
        backButton.Click += new EventHandler(backButton_Click);
	    
	    //goOn button
        goOnButton = new PictureButton(
	                         (GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                            (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                            new System.Drawing.Rectangle(205,280,35,35), this);
        goOnButton.setText("");
        goOnButton.setDescription("OK, start campaign");
        goOnButton.Click += new EventHandler(goOnButton_Click);
        
        // Caption between the back and confirm buttons along the bottom edge.
        descriptor = new GapiTextBox(
                                    new System.Drawing.Rectangle(40,280,160,35));
        descriptor.Parent = this;
        descriptor.setText("select your hero for this campaign");
    	
    }
        private void backButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            // The new menu is built from the parent alone, so nothing chosen on this screen
            // carries over.
            poroba.setCurrentMenu(new MenuNewGame(poroba));
            
        }
    	
        private void goOnButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            // The hero at current becomes the selection. The name box text is then written into
            // its Name and into Constants.HERO_NAME, so a rename takes effect only here.
            poroba.getCampaign().SelectedHero = poroba.getCampaign().PossibleHeroes[current];
            poroba.getCampaign().SelectedHero.Name = heroName.getText();
            Constants.HERO_NAME = heroName.getText();
            // The fade to the loading screen happens first. startLoading runs only after
            // setCurrentMenu, so the loading menu is already current when loading begins.
            GAPIwrap.crossFade(((GAPIimage)RessourceManager.getRessource("Image:loadingScreen")).Image, false);
            MenuLoadMap nextMenu = new MenuLoadMap(this.poroba, this.reader);
            poroba.setCurrentMenu(nextMenu);
            nextMenu.startLoading();
        }
        
        private void action1_Click(object sender, EventArgs e) {
            // The stats box shows the full description of the first action, and that action box
            // gets the highlight.
            statsBox.setStats(poroba.getCampaign().PossibleHeroes[current].getAction(0).getFullDescription());
            statsBox.paintToScreen();
            selectedWidget = 1;
            updateSelection();
        }
    	
        private void action2_Click(object sender, EventArgs e) {
            // Same as action1_Click, but for the hero's second action.
            statsBox.setStats(poroba.getCampaign().PossibleHeroes[current].getAction(1).getFullDescription());
            statsBox.paintToScreen();
            selectedWidget = 2;
            updateSelection();
        }

        private void left_Click(object sender, EventArgs e) {
            // Stepping left always leaves a later hero, so right is re-enabled if needed; left
            // disables itself on reaching index 0.
            current--;
            if(!right.Enabled){ right.Enabled = true; right.paintToScreen();}
            if(current <= 0){ left.Enabled = false; left.paintToScreen(); }
            updateFields();
            // After paging, the stats box shows the new hero's stats, so the highlight returns to
            // the name box.
            selectedWidget = 0;
            updateSelection();
        }
        
        private void right_Click(object sender, EventArgs e) {
            current++;
            if(!left.Enabled){ left.Enabled = true; left.paintToScreen(); }
            // Example: with three heroes, clicks from index 0 reach 1 and then 2, and at 2, which
            // is Length - 1, the right arrow disables.
            if(current >= poroba.getCampaign().PossibleHeroes.Length - 1){
                right.Enabled = false; 
                right.paintToScreen(); 
            }
            updateFields();
            selectedWidget = 0;
            updateSelection();
        }
        
        /// <summary>
        /// Each widget is repainted right after its content changes, so only these areas are
        /// redrawn, not the whole panel.
        /// </summary>
        private void updateFields() {
            Hero hero = poroba.getCampaign().PossibleHeroes[current];
            // This also discards any unconfirmed rename: the box takes the new hero's stored name.
            heroName.setText(hero.Name); 
            heroName.paintToScreen();
            assFace.Image = hero.getDetailPic();
            assFace.paintToScreen();
            heroDescription.setText(hero.Description);
            heroDescription.paintToScreen();
            statsBox.setStats(hero.getCommentedStats());
            statsBox.paintToScreen();
            action1.setText(hero.getAction(0).getName());
            action1.paintToScreen();
            action2.setText(hero.getAction(1).getName());
            action2.paintToScreen();
        }

        private void heroName_Click(object sender, EventArgs e) {
            statsBox.setStats(poroba.getCampaign().PossibleHeroes[current].getCommentedStats());
            statsBox.paintToScreen();
            selectedWidget = 0;
            updateSelection();
        }

        private void changeName_Click(object sender, EventArgs e) {
            // The dialog is filled with the current name first; cancelling leaves the name box
            // unchanged.
            textInput.setText(heroName.getText());
            if(textInput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The new name lives only in the text box until confirm, and paging to another
                // hero overwrites it.
                heroName.setText(textInput.getText());
            }
            // The whole panel is invalidated after the dialog closes, whatever the result.
            Invalidate();
        }
        
        /// <summary>
        /// Exactly one of the three boxes gets a yellow border and the others dark orange. All
        /// three are repainted so the old highlight disappears.
        /// </summary>
        private void updateSelection() {
            if(selectedWidget == 0){
                heroName.BorderColor = GAPIcolor.Yellow;
                action1.BorderColor = GAPIcolor.DarkOrange; 
                action2.BorderColor = GAPIcolor.DarkOrange;
            }
            else if(selectedWidget == 1){
                heroName.BorderColor = GAPIcolor.DarkOrange;
                action1.BorderColor = GAPIcolor.Yellow; 
                action2.BorderColor = GAPIcolor.DarkOrange;
            }
            else{
                heroName.BorderColor = GAPIcolor.DarkOrange;
                action1.BorderColor = GAPIcolor.DarkOrange; 
                action2.BorderColor = GAPIcolor.Yellow;
            }
            action1.paintToScreen(); 
            action2.paintToScreen(); 
            heroName.paintToScreen();
        }
        
    }
}
