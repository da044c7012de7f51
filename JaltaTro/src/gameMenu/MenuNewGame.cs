/*
 * Lets the player choose a campaign and start it. The constructor lays out a title, a list, a
 * description box and back/forward buttons, then starts a worker thread that scans the campaigns
 * directory and fills the list. Painting from that thread is queued through BeginInvoke.
 * foundCampaigns and campDescriptions are appended in the same order as the list items, so one
 * selected index addresses all three. Selecting an item shows its description and enables the
 * forward button, whose handler loads the campaign and skin and moves on to the briefing.
 */
using System;
using System.Windows.Forms;
using JaltaTro.gapiControls;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Threading;


namespace JaltaTro.gameMenu
{
    public class MenuNewGame : BackgroundPanel
    {
        #region Fields

        protected GapiTextBox labChooseCampaign;
        protected PictureButton backButton;
        protected PictureButton goOnButton;
        protected GapiListBox campaignsBox;
        protected GapiTextBox campaignDescriptor;
        protected ScrollTextBox creditsBox;
        protected ArrayList foundCampaigns; // contains foundCampaign's paths
        protected ArrayList campDescriptions; // the added campaigns are described here

        #endregion Fields

        public MenuNewGame(PoRoBa parent)
        {
            // Yields null unless RessourceManager.loadRessources has run before.
            image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            poroba = parent;
            Bounds = new Rectangle(0, 0, 240, 320);

            labChooseCampaign = new GapiTextBox(new Rectangle(40, 0, 160, 16));
            labChooseCampaign.Parent = this;
            labChooseCampaign.setText("Choose a campaign");
            labChooseCampaign.TextBlendFunction = BlendFunctions.solid;
            labChooseCampaign.TextColor = GAPIcolor.Black;
            labChooseCampaign.BackColor = GAPIcolor.White;
            labChooseCampaign.BackBlendFunction = BlendFunctions.blend;
            labChooseCampaign.UseBackColor = true;

            backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                new Rectangle(0, 280, 35, 35), this);
            backButton.setText("");
            backButton.setDescription("On second thought: NO");

            backButton.Click += new EventHandler(backButton_Click);

            goOnButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                new Rectangle(205, 280, 35, 35), this);
            goOnButton.setText("");
            goOnButton.setDescription("OK, start this campaign!");

            goOnButton.Click += new EventHandler(goOnButton_Click);
            // Enabled only in campaignsBox_IndexChanged, so goOnButton_Click runs only after an
            // item has been selected.
            goOnButton.Enabled = false;

            campaignsBox = new GapiListBox(new Rectangle(15, 20, 210, 145));
            campaignsBox.Parent = this;

            campaignsBox.IndexChanged += new IndexChangedHandler(campaignsBox_IndexChanged);

            campaignDescriptor = new GapiTextBox(new Rectangle(15, 170, 210, 100));
            campaignDescriptor.Parent = this;
            campaignDescriptor.setText("Select a campaign to see a description of the campaign in this box!");

            // descriptor is the inherited BackgroundPanel field that showDescription writes into.
            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
            descriptor.setText("select a campaign to proceed!");

            #region common code from MenuLoadGame/ MenuSaveGame
            foundCampaigns = new ArrayList();
            campDescriptions = new ArrayList();
            // Both lists must exist before the thread starts, because updateFileList appends to
            // them.
            new Thread(new ThreadStart(updateFileList)).Start();
        }

        private void updateFileList() 
        {
            // slow down those menus! assure smooth entering with them.
            Thread.Sleep(200);
            string campDirPath = Loader.getCampaignsDirectory();
            // TrimEnd strips trailing backslashes for the existence check. If the directory is
            // missing, nothing is listed and the fallback text below is shown.
            if (Directory.Exists(campDirPath.TrimEnd('\\')))
            {
                string[] foundCampaignPaths = Directory.GetFiles(Loader.getCampaignsDirectory(), "*.cam");

                for (int i = 0; i < foundCampaignPaths.Length; i++)
                {
                    string campDataPath = foundCampaignPaths[i].Substring(0, foundCampaignPaths[i].Length - 4); // cut off ".cam"
                    // A campaign counts only if a .dat with the same base name sits beside its
                    // .cam, e.g. "alpha.cam" needs "alpha.dat".
                    campDataPath += ".dat";
                    if (File.Exists(campDataPath))
                    {
                        Stream camReadStream = File.OpenRead(foundCampaignPaths[i]);
                        BinaryReader reader = new BinaryReader(camReadStream);
                        // The .cam file is opened only to read the teaser and is closed right
                        // after. A null teaser drops the entry.
                        string[] campaignData = Loader.getCampaignTeaser(reader);
                        reader.Close();

                        if (campaignData != null)
                        {
                            // Teaser entry 0 goes into the list and entry 1 into campDescriptions.
                            // These three appends must stay together to keep the indices aligned.
                            foundCampaigns.Add(foundCampaignPaths[i]);
                            campaignsBox.addItem(campaignData[0]);

                            campDescriptions.Add(campaignData[1]);
                            // Still on the worker thread, so the repaint is queued onto the UI
                            // thread.
                            campaignsBox.invokePaintToScreen();
                        }
                    }

                }
            }
            #endregion common code from MenuLoadGame/ MenuSaveGame
            if (campDescriptions.Count <= 0)
            {
                SimpleDelegate setText = new SimpleDelegate(setNoCampaignsText);
                // A count of zero means no valid campaign was found. The text is set via
                // BeginInvoke because this still runs on the worker thread.
                campaignDescriptor.BeginInvoke(setText);
            }
        }

        private void setNoCampaignsText()
        {
            campaignDescriptor.setText("Sorry, there were no campaigns for your Version of PoRoBa found!" +
                "\n\nIf you are sure, that you have installed campaigns on this machine check the source of the campaign, if it is the same version as this copy of the game (you have version " +
                Constants.VERSION_NUMBER + "). Good luck!");
            campaignDescriptor.invokePaintToScreen();
        }
#region events
        private void backButton_Click(object sender, EventArgs e)
        {
            poroba.showLoadingIcon();
            poroba.setCurrentMenu(new MenuMain(poroba));
        }

        private void campaignsBox_IndexChanged()
        {
            // The list index doubles as the index into campDescriptions.
            campaignDescriptor.setText((string)campDescriptions[campaignsBox.getIndex()]);
            campaignDescriptor.paintToScreen();
            if (!goOnButton.Enabled)
            {
                goOnButton.Enabled = true;
                goOnButton.paintToScreen();
            }
            descriptor.setText("Click there to get to the briefing =>");
            descriptor.paintToScreen();
        }

        private void goOnButton_Click(object sender, EventArgs e)
        {
            // Shown first because loading the campaign and skin below can take time.
            poroba.showLoadingIcon();
            string campDataPath = (string)foundCampaigns[campaignsBox.getIndex()];
            campDataPath = campDataPath.Substring(0, campDataPath.Length - 4); // cut off ".cam"
            campDataPath += ".dat";
            // The .dat path is derived from the .cam path the same way updateFileList does it.
            DataExtractor.setNewByPath(campDataPath);
            // This reader is not closed here; after loadCampaign it is passed on to the
            // MenuHeroSelect created below.
            BinaryReader reader = new BinaryReader(File.OpenRead((string)foundCampaigns[campaignsBox.getIndex()]));
            poroba.setCampaign(Loader.loadCampaign(reader));
            // SkinLoader.loadSkin falls back to the embedded default skin if this file can't be
            // opened.
            SkinLoader.loadSkin(Loader.getCampaignsDirectory() + poroba.getCampaign().SkinName + ".skn");

            // Keeps only the base name, e.g. "alpha" for a path ending in "alpha.cam".
            poroba.getCampaign().FileName = Path.GetFileNameWithoutExtension((string)foundCampaigns[campaignsBox.getIndex()]);
            Saver.CampaignToSave = poroba.getCampaign();
            poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().getBriefing(), this, new MenuHeroSelect(poroba, reader), false));
        }
#endregion events

        /// <summary>
        /// Parameterless signature used for the BeginInvoke call in updateFileList.
        /// </summary>
        private delegate void SimpleDelegate();
    }
}
