/*
 * Lists the save games in the saves directory, grouped under a header row per campaign, and loads
 * the one the user picks. A background thread started by the constructor reads each ".pos" file's
 * header and teaser and builds the grouped list. The group of the currently loaded campaign goes
 * first. Selecting a row shows that save's summary and enables LOAD only when the row carries a
 * SaveTeaser tag. Loading reloads campaign data if needed, restores the save through MenuMain and
 * its skin, then opens the briefing and selection menus or resumes the running game.
 */
using System;
using System.Collections;
using JaltaTro.gapiControls;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace JaltaTro.gameMenu
{
    public class MenuLoad : BackgroundPanel
    {
            #region Attributes

        protected PictureButton backButton;
        protected GapiListBox availableSaves;
        protected GapiTextBox saveDescription;
        protected PictureButton loadButton;

        /// <summary>
        /// The menu returned to by the back arrow.
        /// </summary>
        protected BackgroundPanel resumeTo;
        /// <summary>
        /// Fills availableSaves off the UI thread. The list is built while the menu may already be
        /// shown.
        /// </summary>
        protected Thread loaderThread;

        #endregion Attributes

            #region Constructors

        public MenuLoad(PoRoBa parent, BackgroundPanel resumeTo)
        {
            image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            poroba = parent;
            this.resumeTo = resumeTo;
            Bounds = new Rectangle(0, 0, 240, 320);

            availableSaves = new GapiListBox(new Rectangle(5, 5, 230, 150));
            availableSaves.Parent = this;
            availableSaves.IndexChanged += new IndexChangedHandler(availableSaves_IndexChanged);

            saveDescription = new GapiTextBox(new Rectangle(5, 160, 230, 115));
            saveDescription.Parent = this;
            saveDescription.setText("select a save-game to see a description here");


            loadButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowDown"),
                                                         (GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"),
                                                         new Rectangle(205, 280, 35, 35),
                                                         this);
            loadButton.setText("LOAD");
            loadButton.TextColor = GAPIcolor.White;
            loadButton.setDescription("save game by selected name");
            loadButton.Click += new EventHandler(loadButton_Click);
            // LOAD stays disabled until availableSaves_IndexChanged sees a row whose tag is a
            // SaveTeaser.
            loadButton.Enabled = false;


            backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                                                         (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                                                         new Rectangle(0, 280, 35, 35),
                                                         this);
            backButton.setText("");
            backButton.setDescription("OK, back to the menu");
            backButton.Click += new EventHandler(backButton_Click);

            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
            descriptor.setText("select a file to load");


            // The thread starts only after every control it writes to (availableSaves) has been
            // created.
            loaderThread = new Thread(new ThreadStart(updateFileList));
            loaderThread.Start();
        }

        #endregion Constructors

            #region Methods

        private void backButton_Click(object sender, EventArgs e)
        {
            poroba.setCurrentMenu(resumeTo);
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
        //load the campaign & skin (if necessary)
            if (poroba.getCampaign() == null 
                || !poroba.getCampaign().FileName.Equals(((SaveTeaser)availableSaves.SelectedTag).campaignFileName))
            {
                // The campaign data are reloaded only when none is loaded or the save
                // belongs to another campaign.
                DataExtractor.setNewByPath(Loader.getCampaignsDirectory() + ((SaveTeaser)availableSaves.SelectedTag).campaignFileName + ".dat");
            }

        //Load the save
            string fileName = Loader.getGameRootDirectory() + "\\saves\\" + ((SaveTeaser)availableSaves.SelectedItem).fileName + ".pos";
            BinaryReader datafile = new BinaryReader(File.OpenRead(fileName));
            // A null result means the save could not be turned into a campaign. The method then
            // returns without changing the current campaign or menu.
            Campaign loadedCampaign = MenuMain.loadSaveGame(this, poroba, datafile);
            if (loadedCampaign == null)
                return;
            poroba.setCampaign(loadedCampaign);
            // The skin named by the loaded campaign is loaded from the campaign directory.
            SkinLoader.loadSkin(Loader.getGameRootDirectory() + "\\" + Constants.DIRECTORY_CAMPAIGN + "\\" + poroba.getCampaign().SkinName + ".skn");

            // Saver's target campaign is set to the one just loaded.
            Saver.CampaignToSave = poroba.getCampaign();

            // FileName is set from the teaser. A later load's check at the top of this method
            // compares against it to decide whether the campaign data must be reloaded.
            poroba.getCampaign().FileName = ((SaveTeaser)availableSaves.SelectedTag).campaignFileName;

            datafile.Close();
            datafile = null;

        // Game in progress ?
            if (poroba.getCampaign().RunningGame == null)
            {
                // With no running game, the five selection menus are built fresh. Each one gets
                // references to the other four, so the user can move between them in any order.
                MenuCharakterSelect cSelectMenu = new MenuCharakterSelect(poroba);
                MenuActionSelect aSelectMenu = new MenuActionSelect(poroba);
                MenuItemSelect iSelectMenu = new MenuItemSelect(poroba);
                MenuAbilitySelect aaSelectMenu = new MenuAbilitySelect(poroba);
                MenuTalentSelect tSelectMenu = new MenuTalentSelect(poroba);

                // interconnect the menus
                cSelectMenu.ActionSelectMenu = aSelectMenu;
                cSelectMenu.ItemSelectMenu = iSelectMenu;
                cSelectMenu.AbilitySelectMenu = aaSelectMenu;
                cSelectMenu.TalentSelectMenu = tSelectMenu;
                aSelectMenu.CharakterSelectMenu = cSelectMenu;
                aSelectMenu.ItemSelectMenu = iSelectMenu;
                aSelectMenu.AbilitySelectMenu = aaSelectMenu;
                aSelectMenu.TalentSelectMenu = tSelectMenu;
                iSelectMenu.CharakterSelectMenu = cSelectMenu;
                iSelectMenu.ActionSelectMenu = aSelectMenu;
                iSelectMenu.AbilitySelectMenu = aaSelectMenu;
                iSelectMenu.TalentSelectMenu = tSelectMenu;
                aaSelectMenu.CharakterSelectMenu = cSelectMenu;
                aaSelectMenu.ActionSelectMenu = aSelectMenu;
                aaSelectMenu.ItemSelectMenu = iSelectMenu;
                aaSelectMenu.TalentSelectMenu = tSelectMenu;
                tSelectMenu.CharakterSelectMenu = cSelectMenu;
                tSelectMenu.ActionSelectMenu = aSelectMenu;
                tSelectMenu.ItemSelectMenu = iSelectMenu;
                tSelectMenu.AbilitySelectMenu = aaSelectMenu;

                // The briefing has no caller, so no back arrow is drawn. Passing true makes the
                // forward arrow to the charakter selection usable at once.
                poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), null, cSelectMenu, true));
            }
            else
            {
                // A game in progress resumes directly, as after continue.
                MenuMain.resumeRunningGame(poroba);
            }
        }

        private void updateFileList()
        {
            Thread.Sleep(300);
            // Clears the list before rebuilding it, so the list starts empty.
            availableSaves.Items = new Object[0];
            string gamePath = Loader.getGameRootDirectory() + Constants.DIRECTORY_SAVES + "\\";
            // The saves directory is created if absent, so GetFiles below does not fail on a first
            // run.
            if (!Directory.Exists(gamePath))
            {
                Directory.CreateDirectory(gamePath);
            }
            string[] gameFiles = Directory.GetFiles(gamePath, "*.pos");

            BinaryReader dataInput;
            SaveTeaser curJust;
            ArrayList gameList = new ArrayList();
            ArrayList campaignList = new ArrayList();
            for (int i = 0; i < gameFiles.Length; i++)
            {
                dataInput = new BinaryReader(File.OpenRead(gameFiles[i]));
                try
                {
                // Only files whose header string matches and whose version byte equals
                // Constants.VERSION_NUMBER are read further. Because && short-circuits, the
                // version byte is read only after the string matched.
                if (dataInput.ReadString().Equals("PoRoBa-SaveGame") && dataInput.ReadByte() == Constants.VERSION_NUMBER)
                {
                    curJust = Loader.loadSaveGameTeaser(dataInput);
                    // The stored name is the file name without ".pos". loadButton_Click adds the
                    // extension again to open it.
                    curJust.fileName = Path.GetFileNameWithoutExtension(gameFiles[i]);
                    gameList.Add(curJust);
                    dataInput.Close();
                    dataInput = null;

                    // campaignList keeps each campaign name once, however many saves refer to it.
                    bool contains = false;
                    for(int k=0; k < campaignList.Count ; k++)
                    {
                        if(curJust.campaignFileName.Equals((string)campaignList[k]))
                        {
                            contains = true;
                            break;
                        }
                    }
                    // A campaign is listed only if its ".cam" file exists. Saves of other
                    // campaigns stay in gameList but never reach availableSaves, because rows are
                    // only added per listed campaign.
                    if(!contains && File.Exists(Loader.getGameRootDirectory() + Constants.DIRECTORY_CAMPAIGN + "\\" + curJust.campaignFileName + ".cam"))
                    {
                        campaignList.Add(curJust.campaignFileName);
                    }
                }
                else
                {
                    dataInput.Close();
                }
                }
                catch (IOException)
                {
                    // Any IOException while reading one file skips that file and the loop goes on
                    // with the next.
                    if (dataInput != null)
                    {
                        dataInput.Close();
                    }
                }
            }
            // Moves the loaded campaign's group to the top by swapping it with entry 0. For [A, B,
            // C] with C loaded, the list becomes [C, B, A]. The loop starts at 1 because a match
            // at 0 needs no swap.
            if (poroba.getCampaign() != null)
            {
                for (int k = 1; k < campaignList.Count; k++)
                {
                    if (((String)campaignList[k]).Equals(poroba.getCampaign().FileName))
                    {
                        String swap = (String)campaignList[0];
                        campaignList[0] = campaignList[k];
                        campaignList[k] = swap;
                        break;
                    }
                }
            }

            ArrayList campGames = new ArrayList();
            for (int i = 0; i < campaignList.Count; i++)
            {
                // A header row with a null tag. Selecting it shows no summary and disables LOAD.
                availableSaves.addItem(" ---- " + campaignList[i] + " ---- ");
                availableSaves.addTag(null);

                // campGames is reused per campaign, so it is cleared before collecting that
                // campaign's saves.
                campGames.Clear();
                for (int k = 0; k < gameList.Count; k++)
                {
                    if (((String)campaignList[i]).Equals(((SaveTeaser)gameList[k]).campaignFileName))
                    {
                        campGames.Add((SaveTeaser)gameList[k]);
                    }
                }

                // Every name in campaignList came from at least one readable save, so campGames
                // has an element 0 here. That element serves as the IComparer for the sort.
                campGames.Sort((((SaveTeaser)campGames[0])));

                for (int k = 0; k < campGames.Count; k++)
                {
                    // Each save is both the displayed item and the tag. This is why
                    // loadButton_Click can read the same SaveTeaser from SelectedItem and from
                    // SelectedTag.
                    availableSaves.addItem(campGames[k]);
                    availableSaves.addTag(campGames[k]);
                    availableSaves.invokePaintToScreen();
                }
                // An empty row with a null tag separates one campaign group from the next.
                availableSaves.addItem("");
                availableSaves.addTag(null);
            }
        }

        private void availableSaves_IndexChanged()
        {
            if (availableSaves.SelectedTag != null)
            {
                // Only entries 0, 1, 4, 5 and 6 of the summary array are shown.
                String[] summary = ((SaveTeaser)availableSaves.SelectedTag).getSummary();
                string showString = "Saved at: " + summary[0] + "\n";
                showString += "Time played: " + summary[1] + "\n";
                showString += "Hero:  " + summary[4] + "\n";
                showString += "Hero-level: " + summary[5] + "\n";
                showString += "Playing map " + summary[6];

                saveDescription.setText(showString);
                saveDescription.paintToScreen();

                if (!loadButton.Enabled)
                {
                    loadButton.Enabled = true;
                    loadButton.paintToScreen();
                }
            }
            else
            {
                // Header and separator rows clear the description. The button is redrawn only when
                // its state actually changes.
                saveDescription.setText("");
                if (loadButton.Enabled)
                {
                    loadButton.Enabled = false;
                    loadButton.paintToScreen();
                }
            }
        }

            #endregion Methods
    }
}
