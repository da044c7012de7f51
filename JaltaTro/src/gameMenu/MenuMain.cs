/*
 * Builds the game's main menu, six stacked picture buttons and a text box at the bottom, on a 240
 * by 320 panel. The constructor first scans the saves folder through findLastSavedGame, and the
 * newest save that passes its checks decides whether continue and load game are enabled. Continue
 * sets the data of the save's campaign, reads the save through the shared loadSaveGame, and then
 * either builds the five linked selection menus and opens the map briefing or, when the save holds
 * a game in progress, hands over to resumeRunningGame. The other buttons swap in a new menu
 * through poroba.setCurrentMenu, and quit calls poroba.endGame.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
    public class MenuMain : BackgroundPanel
    {
        private PictureButton continueButton;
        private PictureButton loadButton, nuGameButton, optionsButton, creditsButton, quitButton;

        /// <summary>
        /// Newest qualifying save found by findLastSavedGame, or null when none qualified; it is
        /// filled once, in the constructor, and continueButton_Click reads its campaign and file
        /// names from it.
        /// </summary>
        private SaveTeaser gameToContinue;

        public MenuMain(PoRoBa parent)
            : base()
        {
            this.image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            poroba = parent;
            Bounds = new Rectangle(0, 0, 240, 320);

            //INIT BUTTONS
            continueButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 20, 150, 30), this, new Rectangle(45,20,150,30));
            continueButton.setText("continue");
            // findLastSavedGame has to run before the description is built, because the text reads
            // the chosen save's file name, date and hero.
            if (findLastSavedGame())
            {
                continueButton.setDescription("Continue game \"" + gameToContinue.fileName + "\" from " + gameToContinue.getDateString() + " with hero \"" + gameToContinue.heroName + "\"?");
                continueButton.Click += new EventHandler(continueButton_Click);
            }
            else
            {
                continueButton.setDescription("no game to continue found!");
                // Without a save the button gets no click handler and is disabled, so
                // continueButton_Click can rely on gameToContinue being set.
                continueButton.Enabled = false;
            }

            loadButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 60, 150, 30), this, new Rectangle(45, 60, 150, 30));
            loadButton.setText("load game");
            loadButton.setDescription("Load a saved game");
            loadButton.Click += new EventHandler(loadButton_Click);
            // Load game depends on the same scan: if no save passed the header, version and
            // campaign-file checks, it is disabled even when other .pos files are present.
            if (gameToContinue == null)
                loadButton.Enabled = false;

            nuGameButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 100, 150, 30), this);
            nuGameButton.setText("new game");
            nuGameButton.setDescription("Start a new Campaign");
            nuGameButton.Click += new EventHandler(nuGameButton_Click);

            optionsButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 140, 150, 30), this);
            optionsButton.setText("options");
            optionsButton.setDescription("fiddle with stuff");
            optionsButton.Click += new EventHandler(optionsButton_Click);

            creditsButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 180, 150, 30), this);
            creditsButton.setText("credits");
            creditsButton.setDescription("Who the hell created this GREAT game?");
            creditsButton.Click += new EventHandler(creditsButton_Click);

            quitButton = new PictureButton(
                (GAPIimage)RessourceManager.getRessource("Image:bigButton"),
                (GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
                new Rectangle(45, 225, 150, 30), this);
            quitButton.setText("quit");
            quitButton.setDescription("I'm a chicken and go now play with my cuddly toys!");
            quitButton.Click += new EventHandler(quitButton_Click);

            //INIT DESCRIPTOR
            descriptor = new GapiTextBox(new Rectangle(20, 270, 200, 35));
            // The descriptor spans x 20 to 220 and y 270 to 305, below the quit button, which ends
            // at 255; it opens with a general prompt.
            descriptor.Parent = this;
            descriptor.setText("Whatcha gonna do?");
        }

        /// <summary>
        /// Returns true when at least one save qualifies and stores the newest one in
        /// gameToContinue. A save qualifies when its header string and version byte match and the
        /// .cam file of its campaign exists in the campaign folder. Newer means a larger dateTicks,
        /// and with equal ticks the save met first in the file list stays.
        /// </summary>
        private bool findLastSavedGame()
        {
            string saveDir = Loader.getGameRootDirectory()+Constants.DIRECTORY_SAVES+"\\";
            // Creating a missing folder lets GetFiles return an empty list instead of failing, so
            // a first start simply finds no save.
            if (!System.IO.Directory.Exists(saveDir))
                System.IO.Directory.CreateDirectory(saveDir);
            string[] potentialSaves = System.IO.Directory.GetFiles(saveDir,"*.pos");
            System.IO.BinaryReader saveReader;
            SaveTeaser potentialGame=null;
            for (int i = 0; i < potentialSaves.Length; i++)
            {
                saveReader = new System.IO.BinaryReader(System.IO.File.OpenRead(potentialSaves[i]));
                try
                {
                // Because of the &&, the version byte is read only after the header string has
                // matched. A file cut short throws EndOfStreamException, which is an IOException,
                // so the catch below closes the reader and skips that file.
                if (saveReader.ReadString().Equals("PoRoBa-SaveGame") && saveReader.ReadByte() == Constants.VERSION_NUMBER)
                {
                    potentialGame = Loader.loadSaveGameTeaser(saveReader);
                    // The teaser keeps the file name without its .pos extension;
                    // continueButton_Click adds the folder and the extension back to reopen it.
                    potentialGame.fileName = System.IO.Path.GetFileNameWithoutExtension(potentialSaves[i]);
                    // A file that passed the header check is closed here, before the campaign
                    // check, so it is not held open while later files are read.
                    saveReader.Close();
                    if (System.IO.File.Exists(Loader.getGameRootDirectory() + Constants.DIRECTORY_CAMPAIGN + "\\" + potentialGame.campaignFileName + ".cam"))
                        if (gameToContinue == null || gameToContinue.dateTicks < potentialGame.dateTicks)
                            gameToContinue = potentialGame;
                }
                else
                    saveReader.Close();
                }
                catch (System.IO.IOException)
                {
                    saveReader.Close();
                }
            }
            return gameToContinue != null;
        }

        //------------------- clicked-methods ------------- 

        private void continueButton_Click(object sender, EventArgs e)
        {
            // The loading icon goes up first. If the read fails, the method returns with this menu
            // still current and the error in its description.
            poroba.showLoadingIcon();
            string fullFileName;
            System.IO.BinaryReader fileReader;
            JaltaTro.gameMenu.MenuCharakterSelect charSelectMenu;
            JaltaTro.gameMenu.MenuActionSelect actionSelectMenu;
            JaltaTro.gameMenu.MenuItemSelect itemSelectMenu;
            JaltaTro.gameMenu.MenuAbilitySelect abilitySelectMenu;
            JaltaTro.gameMenu.MenuTalentSelect talentSelectMenu;
            
            //load the saved game
            // - first load the right campaign
            if (poroba.getCampaign() == null || !poroba.getCampaign().FileName.Equals(gameToContinue.campaignFileName))
                DataExtractor.setNewByPath(Loader.getCampaignsDirectory() + gameToContinue.campaignFileName + ".dat");
            // - then load the right saved game within the campaign
            fullFileName = Loader.getGameRootDirectory() + Constants.DIRECTORY_SAVES + "\\" + gameToContinue.fileName + ".pos";
            // The data file of the save's campaign is set above, before this save is read. That
            // step is skipped when the current campaign already has the same file name.
            fileReader = new System.IO.BinaryReader(System.IO.File.OpenRead(fullFileName));
            //and set both
            Campaign loadedCam = loadSaveGame(this, poroba, fileReader);
            // loadSaveGame has already closed the reader, set the previous campaign's data back
            // and shown the message, so returning is all that is left to do.
            if (loadedCam == null)
                return;
            poroba.setCampaign(loadedCam);
            SkinLoader.loadSkin(Loader.getGameRootDirectory() + "\\" + Constants.DIRECTORY_CAMPAIGN + "\\" + poroba.getCampaign().SkinName + ".skn");
            Saver.CampaignToSave = poroba.getCampaign();
            // FileName is taken from the teaser so that the name check above matches on the next
            // continue, and so that loadSaveGame can set this campaign's .dat file again if a
            // later load fails.
            poroba.getCampaign().FileName = gameToContinue.campaignFileName;
            fileReader.Close();

            //launch a new game from the running seed or jump into a new map
            //- load the menus needed to jump into a new map
            if (poroba.getCampaign().RunningGame == null)
            {
                // No game in progress: the five selection menus are built fresh and each is given
                // the other four. Their tab buttons then switch between these same instances, so
                // choices made on one tab are still there on return.
                charSelectMenu = new MenuCharakterSelect(poroba);
                actionSelectMenu = new MenuActionSelect(poroba);
                itemSelectMenu = new MenuItemSelect(poroba);
                abilitySelectMenu = new MenuAbilitySelect(poroba);
                talentSelectMenu = new MenuTalentSelect(poroba);
                // - make the menus mutually awaire of each other (to switch between them)
                charSelectMenu.ActionSelectMenu = actionSelectMenu;
                charSelectMenu.ItemSelectMenu = itemSelectMenu;
                charSelectMenu.AbilitySelectMenu = abilitySelectMenu;
                charSelectMenu.TalentSelectMenu = talentSelectMenu;
                actionSelectMenu.CharakterSelectMenu = charSelectMenu;
                actionSelectMenu.ItemSelectMenu = itemSelectMenu;
                actionSelectMenu.AbilitySelectMenu = abilitySelectMenu;
                actionSelectMenu.TalentSelectMenu = talentSelectMenu;
                itemSelectMenu.CharakterSelectMenu = charSelectMenu;
                itemSelectMenu.ActionSelectMenu = actionSelectMenu;
                itemSelectMenu.AbilitySelectMenu = abilitySelectMenu;
                itemSelectMenu.TalentSelectMenu = talentSelectMenu;
                abilitySelectMenu.CharakterSelectMenu = charSelectMenu;
                abilitySelectMenu.ActionSelectMenu = actionSelectMenu;
                abilitySelectMenu.ItemSelectMenu = itemSelectMenu;
                abilitySelectMenu.TalentSelectMenu = talentSelectMenu;
                talentSelectMenu.CharakterSelectMenu = charSelectMenu;
                talentSelectMenu.ActionSelectMenu = actionSelectMenu;
                talentSelectMenu.ItemSelectMenu = itemSelectMenu;
                talentSelectMenu.AbilitySelectMenu = abilitySelectMenu;

                // - now jump into the map
                poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, charSelectMenu, true));
            }
            else
                resumeRunningGame(poroba);
        }

        /// <summary>
        /// Reads the save for continue and the load menu. When the campaign file of the save can't
        /// be read, the save is closed, the current campaign's data are set again and the menu
        /// says so; the result is then null and the menu stays as it was.
        /// </summary>
        public static Campaign loadSaveGame(BackgroundPanel menu, PoRoBa poroba, System.IO.BinaryReader save)
        {
            Campaign loaded = Loader.loadSaveGame(save);
            if (loaded == null)
            {
                save.Close();
                // With no campaign loaded yet there is nothing to set back, so the data set for
                // the unreadable save's campaign stay in place.
                if (poroba.getCampaign() != null)
                    DataExtractor.setNewByPath(Loader.getCampaignsDirectory() + poroba.getCampaign().FileName + ".dat");
                menu.showDescription("Sorry, the campaign of this save can't be read.");
                menu.Invalidate();
            }
            return loaded;
        }

        /// <summary>
        /// Plays the campaign's running game on and goes on after the map; continue and the load
        /// menu both resume a saved game this way.
        /// </summary>
        public static void resumeRunningGame(PoRoBa poroba)
        {
            //alle bloecke bzw animationen anhalten
            Animator.stopAllAnimations();
            // spiel starten
            poroba.setCurrentMenu(null);
            // start returns a MapReporter once the map is over; the menu is cleared just before
            // it, so no menu is current while the map plays.
            MapReporter mapReport = poroba.getCampaign().RunningGame.start(poroba);
            // Clearing RunningGame means a later continue of this campaign takes the briefing
            // branch of continueButton_Click instead of resuming the same map.
            poroba.getCampaign().RunningGame = null;
            //alle bloecke bzw animationen anhalten
            Animator.stopAllAnimations();
            Animator.animateMe(poroba, 2, true);
            // PlayTime adds up over maps: 600 before plus a map with playedTime 120 gives 720.
            // Only a win by PlayerTeam shows the debriefing first, with the after-map menu queued
            // behind it; any other winner goes straight to the after-map menu.
            poroba.getCampaign().PlayTime += mapReport.playedTime;
            // deBriefing anzeigen - wenn gewonnen wurde
            if (mapReport.winnerTeam == poroba.getCampaign().PlayerTeam)
                poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getDeBriefing(), null, new MenuAfterMap(poroba, mapReport), false));
            else
                poroba.setCurrentMenu(new MenuAfterMap(poroba, mapReport));
        }

        /// <summary>
        /// Each menu button shows the loading icon and then builds its menu, so the icon is up
        /// while that menu's constructor runs; load and options are also given this menu.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new JaltaTro.gameMenu.MenuLoad(poroba, this));
        }

        private void nuGameButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new JaltaTro.gameMenu.MenuNewGame(poroba));
        }

        private void optionsButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new JaltaTro.gameMenu.MenuOptions(poroba, this));
        }

        private void creditsButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new JaltaTro.gameMenu.MenuCredits(poroba));
        }

        private void quitButton_Click(object sender, EventArgs e)
        {
            // Quit shows no loading icon and builds no menu; it leaves through poroba.endGame.
            poroba.endGame();
        }
    }
}
