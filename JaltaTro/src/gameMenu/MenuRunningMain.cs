/*
 * Pause menu shown while a game runs, offering resume, save, load, options, stop to the main menu,
 * or quit. Each button switches the current menu through the PoRoBa parent. Resume restores the
 * panel given to the constructor, while the options, save and load menus receive this menu as
 * their reference back. The load button starts disabled unless the saves folder holds at least one
 * readable save whose campaign file is present.
 */
using System;
using System.IO;
using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
	/// <summary>
	/// Summary description for MenuRunningMain.
	/// </summary>
	public class MenuRunningMain : BackgroundPanel
	{
		private PictureButton resumeButton = null;
		private PictureButton saveButton = null;
		private PictureButton loadButton = null;
		private PictureButton optionsButton = null;
		private PictureButton toMainButton = null;
		private PictureButton quitButton = null;
		
		/// <summary>
		/// Panel made current again by the resume button; it is kept exactly as it was passed in.
		/// </summary>
		private BackgroundPanel resumeTo;

		public MenuRunningMain(PoRoBa parent, BackgroundPanel resumeTo)
		{
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			poroba = parent;
            Bounds = new System.Drawing.Rectangle(0, 0, 240, 320);
			this.resumeTo = resumeTo;
			
			//resumeButton
			resumeButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,20,150,30),
                this, new System.Drawing.Rectangle(45, 20, 150, 30));
			resumeButton.setText("resume");
			resumeButton.setDescription("resume running game");
			resumeButton.Click += new EventHandler(resumeButton_Click);

			//saveButton
			saveButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,60,150,30),
                this, new System.Drawing.Rectangle(45, 60, 150, 30));
			saveButton.setText("save");
			saveButton.setDescription("save the running game");
			saveButton.Click += new EventHandler(saveButton_Click);

			//loadButton
		    loadButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,100,150,30),
                this);
			loadButton.setText("load");
			loadButton.setDescription("load a saved game");
			loadButton.Click += new EventHandler(loadButton_Click);
			
			// The check runs only once, at construction, so saves written later are not seen
			// unless the menu is rebuilt or the save handler enables the button.
			if(!saveGamesExist()) loadButton.Enabled = false;
			
			//optionsButton
			optionsButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,140,150,30),
                this);
			optionsButton.setText("options");
			optionsButton.setDescription("... just guess ...");
			optionsButton.Click += new EventHandler(optionsButton_Click);

			//toMainButton
			toMainButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,180,150,30),
                this);
            toMainButton.setText("stop game");
			toMainButton.setDescription("stop the running game and return to main-menu");
			toMainButton.Click += new EventHandler(toMainButton_Click);

			//quitButton
			quitButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:bigButton"),
				(GAPIimage)RessourceManager.getRessource("Image:bigButton_pressed"),
				new System.Drawing.Rectangle(45,225,150,30),
                this);
			quitButton.setText("quit");
			quitButton.setDescription("I'm a chicken and go now play with my cuddly toys!");
			quitButton.Click += new EventHandler(quitButton_Click);

			//Infopanel for Buttons
			descriptor = new GapiTextBox(new System.Drawing.Rectangle(20,270,200,35));
			descriptor.Parent = this;
			descriptor.setText("Whatcha gonna do?");

			//all controls have now been initialised, so add them to the form.
			Controls.Add(resumeButton);
			Controls.Add(saveButton);
			Controls.Add(loadButton);
			Controls.Add(optionsButton);
			Controls.Add(toMainButton);
			Controls.Add(quitButton);
			Controls.Add(descriptor);
		}

		private void optionsButton_Click(object sender, EventArgs e)
		{
			poroba.setCurrentMenu(new MenuOptions(poroba, this));
		}

		/// <summary>
		/// Looks for a usable save game. It makes sure the saves folder exists, then opens each
		/// *.pos file and checks the header string and version byte before reading the teaser. It
		/// returns true at the first save whose referenced campaign file exists. A wrong header or
		/// version, a missing campaign or an IOException moves on to the next file. With no such
		/// file it returns false.
		/// </summary>
		private bool saveGamesExist()
		{
			string savesDir = Loader.getGameRootDirectory()
				+ Constants.DIRECTORY_SAVES + "\\";
			// Creating the folder first means GetFiles never runs against a missing directory.
			if(!Directory.Exists(savesDir)) Directory.CreateDirectory(savesDir);

			string[] saveNames = Directory.GetFiles(savesDir, "*.pos");
			BinaryReader reader;
			SaveTeaser teaser;
			foreach(string file in saveNames)
			{			
				reader = new BinaryReader(File.OpenRead(file));
				try
				{
				// The version byte is read only when the header string matches, because && stops
				// at the first false test.
				if(reader.ReadString().Equals("PoRoBa-SaveGame") 
					&& reader.ReadByte() == Constants.VERSION_NUMBER)
				{
					teaser = Loader.loadSaveGameTeaser(reader);
					reader.Close();
					if(File.Exists(Loader.getCampaignsDirectory() + teaser.campaignFileName + ".cam"))
						return true;
				}
				}
				catch(IOException)
				{
				}
				finally
				{
					reader.Close();
				}
			}
			return false;
		}

		private void quitButton_Click(object sender, EventArgs e)
		{
			poroba.endGame();
		}

		private void resumeButton_Click(object sender, EventArgs e)
		{
			poroba.setCurrentMenu(resumeTo);
		}

		private void toMainButton_Click(object sender, EventArgs e)
		{
			// Stop, save and load each show the loading icon before building their target menu.
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuMain(poroba));
		}
		
		private void saveButton_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			// Load is enabled without rechecking the saves folder, just before the save menu,
			// which receives this menu, is opened.
			loadButton.Enabled = true;
			poroba.setCurrentMenu(new MenuSave(poroba, this));
		}
	
		private void loadButton_Click(object sender, EventArgs e)
		{
			poroba.showLoadingIcon();
			poroba.setCurrentMenu(new MenuLoad(poroba, this));
		}
	}
}
