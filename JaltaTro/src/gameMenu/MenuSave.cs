using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using JaltaTro;
using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
    /// <summary>
    /// The saving-menu of the game.
    /// </summary>

	public class MenuSave : BackgroundPanel
	{
		//GAPI-controls
        protected PictureButton backButton;
		protected GapiListBox availableSaves;
		protected GapiTextBox labFileName;
		protected GapiTextBox fileName;
		protected PictureButton textInputButton;
		protected GapiTextBox saveDescription;
		protected PictureButton saveButton;

		//Dialogs
		protected TextInputDialog textInput;
		
		//members
		protected BackgroundPanel resumeTo;



		/// <summary>
		/// Constructs a new save game menu.
		/// </summary>
		/// <param name="parent">The main class of the game.</param>
		/// <param name="resumeTo">The menu to return to when leaving this menu.</param>
		public MenuSave(PoRoBa parent, BackgroundPanel resumeTo)
		{
			// The menu is a fixed 240 by 320 screen; every child rectangle below is placed in
			// those coordinates.
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			this.poroba = parent;
			this.resumeTo = resumeTo;
			Bounds = new Rectangle(0, 0, 240, 320);

			textInput = new TextInputDialog("set name of the save-game");
			// The name typed here becomes a file name, so input is restricted to file-name
			// characters.
			textInput.FileNamesOnly=true;
			availableSaves = new GapiListBox(new Rectangle(5,5,230,130));
			availableSaves.Parent=this;
			availableSaves.IndexChanged+=new IndexChangedHandler(availableSaves_IndexChanged);
			labFileName = new GapiTextBox(new Rectangle(0,136,35,23));
			labFileName.Parent=this;
			labFileName.setText("file:");
			fileName = new GapiTextBox(new Rectangle(36,136,174,23));
			fileName.Parent=this;
			fileName.setText("");
			fileName.BorderColor=GAPIcolor.Yellow;
			fileName.HasBorder=true;
			textInputButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:textInput"),(GAPIimage)RessourceManager.getRessource("Image:textInput"),new Rectangle(210,136,30,23),this);
			textInputButton.setText("");
			textInputButton.setDescription("input file-name");
			textInputButton.Click+=new EventHandler(textInputButton_Click);
			saveDescription = new GapiTextBox(new Rectangle(5,160,230,115));
			saveDescription.Parent=this;
			saveDescription.setText("select a save-game to see a description here");
			saveButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowDown"),(GAPIimage)RessourceManager.getRessource("Image:arrowDown_pressed"),new Rectangle(205,280,35,35),this);
			saveButton.setText("SAVE");
			saveButton.setDescription("save game by selected name");
			saveButton.Click+=new EventHandler(saveButton_Click);
			// Saving stays disabled until a name is typed or an existing save is picked.
			saveButton.Enabled = false;
			backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),new Rectangle(0,280,35,35),this);
			backButton.setText("");
			backButton.setDescription("OK, back to the menu");
			backButton.Click+=new EventHandler(backButton_Click);
			descriptor = new GapiTextBox(new Rectangle(40,280,160,35));
			descriptor.Parent=this;
			descriptor.setText("set the name of the saving");

			// The save list is filled on a background thread so the menu can appear before the
			// files are read.
			new Thread(new ThreadStart(updateFileList)).Start();
		}

		//methods
		/// <summary>
		/// Invoked when the button for going back to the previous menu is clicked.
		/// </summary>
		/// <param name="sender">The object wich invoked the event.</param>
		/// <param name="e">Some parameters of the event.</param>
		private void backButton_Click(object sender, EventArgs e)
		{
			poroba.setCurrentMenu(resumeTo);
		}
		
		/// <summary>
		/// Invoked when the button for saving a game is clicked.
		/// </summary>
		/// <param name="sender">The object wich invoked the event.</param>
		/// <param name="e">Some parameters of the event.</param>
		private void saveButton_Click(object sender, EventArgs e)
		{
            poroba.showLoadingIcon();

            if(fileName.getText().Length>0)
			{
				ConfirmationDialog longQuestion = new ConfirmationDialog("go on?","This file already exists! Do you really want to overwrite it?");
                // The directory is created on demand so the existence check and the save below do
                // not fail on a first run.
                string fileDir = Loader.getGameRootDirectory()+"\\"+Constants.DIRECTORY_SAVES+"\\";
                if(!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
                // The overwrite question is asked only when a file with this name and the .pos
                // extension already exists; declining skips saving.
                if(!File.Exists(fileDir+fileName.getText()+".pos")
					|| longQuestion.ShowDialog() == DialogResult.OK)
				{
					Saver.CampaignToSave = poroba.getCampaign();

					// The same dialog is reused to report a failed save.
					if(!Saver.saveGame(fileName.getText()))
					{
						//oops...
						longQuestion.setCaption("DAMN!");
						longQuestion.setText("I'm truly sorry, the saving failed! And my stupid programmer couldn't think of this case - so I have no advice for you :(");
						longQuestion.ShowDialog();
					}
					// Reloads the list so a new save shows up; this runs on the calling thread,
					// including its 300 ms pause.
					updateFileList();
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Invoked when the button for inputting the file-name is clicked.
		/// </summary>
		/// <param name="sender">The object wich invoked the event.</param>
		/// <param name="e">Some parameters of the event.</param>
		private void textInputButton_Click(object sender, EventArgs e)
		{
			textInput.setText(fileName.getText());
			if(textInput.ShowDialog()==DialogResult.OK)
			{
				fileName.setText(textInput.getText());
			}
			// The save button follows whether the name is empty, also after the dialog is
			// cancelled.
			if(fileName.getText().Length>0)
			{
				saveButton.Enabled = true;
			}
			else
			{
				saveButton.Enabled = false;
			}
			saveButton.paintToScreen();
		}

		/// <summary>
		/// Updates the List of available save-games.
		/// </summary>
		private void updateFileList()
		{
			// Waits briefly before touching the list.
			Thread.Sleep(300);
			// The list is cleared first so repeated calls do not duplicate entries.
			availableSaves.Items = new object[0];

            string fileDir = Loader.getGameRootDirectory()+"\\saves\\";
            if(!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }
            string[] fileNames = Directory.GetFiles(fileDir,"*.pos");

            Stream file;
			BinaryReader reader;
			for(int i=0; i<fileNames.Length; i++)
			{
				file = File.OpenRead(fileNames[i]);
				reader = new BinaryReader(file);
				try
				{
				// Only files with the expected header string and the current version byte are read
				// further; other files are closed and skipped.
				if(reader.ReadString().Equals("PoRoBa-SaveGame") && reader.ReadByte()==Constants.VERSION_NUMBER)
				{
					SaveTeaser teaser = Loader.loadSaveGameTeaser(reader);
					teaser.fileName = Path.GetFileNameWithoutExtension(fileNames[i]);
					reader.Close();
					// Saves from other campaigns are left out, so only the running campaign's
					// saves are listed.
					if(teaser.campaignFileName.Equals(poroba.getCampaign().FileName))
					{
						availableSaves.addItem(teaser);
						availableSaves.invokePaintToScreen();
					}
				}
				else
				{
					reader.Close();
				}
				}
				catch(IOException)
				{
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Invoked when another save-game is selected in the <c>ListBox</c>.
		/// </summary>
		private void availableSaves_IndexChanged()
		{
			// Summary entries 2 and 3 are not shown here.
			string[] summary = ((SaveTeaser)availableSaves.SelectedItem).getSummary();
			string desText = "Saved at: "+summary[0]+"\n";
			desText+="Time played: "+summary[1]+"\n";
			desText+="Hero:  "+summary[4]+"\n";
			desText+="Hero-level: "+summary[5]+"\n";
			desText+="Playing map "+summary[6];
			// Picking a save copies its name into the name box, so saving then overwrites that
			// save after confirmation.
			fileName.setText(((SaveTeaser)availableSaves.SelectedItem).fileName);
			fileName.paintToScreen();
			saveDescription.setText(desText);
			saveDescription.paintToScreen();
			if(!saveButton.Enabled)
			{
				saveButton.Enabled = true;
				saveButton.paintToScreen();
			}
		}
	}
}
