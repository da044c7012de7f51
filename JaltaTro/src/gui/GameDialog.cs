/*
 * Builds the in-game menu: GameDialog is a borderless form at fixed screen bounds whose buttons
 * either close it with a GameDialogResult, which the caller reads from MyDialogResult, or open a
 * nested modal frame over the same area. LoggerFrame pages through log entries five rows at a
 * time, ObjectivesFrame lists open and done objectives, and SaveFrame lists earlier saves of the
 * current campaign and writes a new save through Saver. ActiveTeam is passed to the log and
 * objectives frames when they open, so it has to be set beforehand. Every form implements
 * IRepaintable, and only GameDialog serves a background, cut from backGround relative to its own
 * position.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using JaltaTro.gapiControls;

namespace JaltaTro.gui {
    public class GameDialog : Form, IRepaintable {
        /// <summary>
        /// Byte-backed result codes; the caller decides what each one leads to once the dialog has
        /// closed.
        /// </summary>
        public enum GameDialogResult:byte { OK=0, ReplayMap=1, QuitToMenu=2, QuitGame=3 };

        /// <summary>
        /// Static so the nested LoggerFrame and ObjectivesFrame open on exactly the same 30,40
        /// 180x240 area as the menu.
        /// </summary>
        private static Rectangle bounds = new Rectangle(30,40,180,240);

        /// <summary>
        /// Starts as OK, the enum's zero value, and quit sets QuitToMenu; closing after a save
        /// leaves it unchanged.
        /// </summary>
        private GameDialogResult myDialogResult;

        private GAPIimage backGround;

		private Button btnResume;
		private Button btnLoad;
		private Button btnSave;
        private Button btnLogger;
        private Button btnObjectives;
		private Button btnQuit;

        private byte activeTeam;
        private Game game;
        private Map map;
        private Logger logger;

        public GameDialogResult MyDialogResult {
            get {
                return myDialogResult;
            }
        }

        public byte ActiveTeam {
            get {
                return activeTeam;
            }
            set {
                activeTeam = value;
            }
        }

        public GameDialog(Game game, Map map, Logger logger) {
            this.game = game;
            this.map = map;
            this.logger = logger;
			MaximizeBox = false;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.None;
			MinimizeBox = false;
            Bounds = bounds;

            //calculate the controls`attributes:
            int startX = (bounds.Width - buttonSize.Width)/2;

			//image resources
			SkinLoader.getPic(enmSkinImage.btnMove).getResizedImage((ushort)buttonSize.Width, (ushort)buttonSize.Height);
			SkinLoader.getPic(enmSkinImage.btnMovePressed).getResizedImage((ushort)buttonSize.Width, (ushort)buttonSize.Height);
			SkinLoader.getPic(enmSkinImage.btnAct1).getResizedImage((ushort)buttonSize.Width, (ushort)buttonSize.Height);
			SkinLoader.getPic(enmSkinImage.btnAct1Pressed).getResizedImage((ushort)buttonSize.Width, (ushort)buttonSize.Height);

			//resume button
			btnResume = new Button();
			btnResume.Bounds = new Rectangle(startX, resumeY, buttonSize.Width, buttonSize.Height);
			
			btnResume.Text = "resume";
			
			//event handler
            btnResume.Click += new EventHandler(btnResume_Click);
			//add this control to the screen
			btnResume.Parent = this;

			//load button
			btnLoad = new Button();
			btnLoad.Bounds = new Rectangle(startX, loadY, buttonSize.Width, buttonSize.Height);
			
			btnLoad.Text = "load";
			
			//event handler
            btnLoad.Click += new EventHandler(btnLoad_Click);
			//add this control to the screen
			btnLoad.Parent = this;
			btnLoad.Enabled = false;

            //save button
            btnSave = new Button();
            btnSave.Bounds = new Rectangle(startX, saveY, buttonSize.Width, buttonSize.Height);

            btnSave.Text = "save";

            //event handler
            btnSave.Click += new EventHandler(btnSave_Click);
            //add this control to the screen
            btnSave.Parent = this;

            //logger button
            btnLogger = new Button();
            btnLogger.Bounds = new Rectangle(startX, loggerY, buttonSize.Width, buttonSize.Height);

            btnLogger.Text = "show log";

            //event handler
            btnLogger.Click += new EventHandler(btnLogger_Click);
            //add this control to the screen
            btnLogger.Parent = this;

            //objectives button
            btnObjectives = new Button();
            btnObjectives.Bounds = new Rectangle(startX, objectivesY, buttonSize.Width, buttonSize.Height);

            btnObjectives.Text = "objectives";

            //event handler
            btnObjectives.Click += new EventHandler(btnObjectives_Click);
            //add this control to the screen
            btnObjectives.Parent = this;

			//quit button
			btnQuit = new Button();
			btnQuit.Bounds = new Rectangle(startX, quitY, buttonSize.Width, buttonSize.Height);
			
			btnQuit.Text = "quit";
			
			//event handler
            btnQuit.Click += new EventHandler(btnQuit_Click);
			//add this control to the screen
			btnQuit.Parent = this;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these layout values are already
        /// set when the constructor uses them, even though they are declared below it.
        /// </summary>
        private Size buttonSize = new Size(100, 25);
        private int resumeY = 10;
        private int loadY = 50;
        private int saveY = 80;
        private int loggerY = 120;
        private int objectivesY = 155;
        private int quitY = 200;

  		/// <summary>
  		/// Records OK and closes; the caller continues the game.
  		/// </summary>
  		private void btnResume_Click(object sender, EventArgs e) {
            backGround = null;
            myDialogResult = GameDialogResult.OK;
            Close();
		}

		private void btnLoad_Click(object sender, EventArgs e) {
			
		}

		/// <summary>
		/// SaveFrame returns OK only after a save attempt or when the name box is empty, so only
		/// then does the menu close as well; its back button leaves the menu open. myDialogResult
		/// is not touched here.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e) {
            SaveFrame sF = new SaveFrame(backGround,
                                            SkinLoader.getPic(enmSkinImage.btnEndTurn),
                                            SkinLoader.getPic(enmSkinImage.btnAct2Pressed));
            DialogResult diaR = sF.ShowDialog();


            if (diaR == DialogResult.OK) {
                Close();
            }
		}

        /// <summary>
        /// Shows the log for activeTeam modally; the menu stays open when it returns.
        /// </summary>
        private void btnLogger_Click(object sender, EventArgs e) {
            LoggerFrame logF =   new LoggerFrame(logger, activeTeam, backGround,
                                                SkinLoader.getPic(enmSkinImage.btnEndTurn),
                                                SkinLoader.getPic(enmSkinImage.btnAct2Pressed));
            logF.ShowDialog();
        }

        private void btnObjectives_Click(object sender, EventArgs e) {
            ObjectivesFrame objF = new ObjectivesFrame(map, activeTeam, backGround,
                                                        SkinLoader.getPic(enmSkinImage.btnEndTurn),
                                                        SkinLoader.getPic(enmSkinImage.btnAct2Pressed));
            objF.ShowDialog();
        }

        /// <summary>
        /// Records QuitToMenu and closes; leaving the game is up to the caller.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e) {
            myDialogResult = GameDialogResult.QuitToMenu;
            Close();
        }

		/* implements IRepaintable */
        public bool isStatic() {
            return true;
        }

        /// <summary>
        /// Converts a screen rectangle into backGround coordinates by subtracting the form's
        /// position: a rect at 50,60 on a form at 30,40 becomes a part starting at 20,20.
        /// </summary>
        public GAPIimage getBackgroundFor(Rectangle rect) {
            return backGround.getPartPic(new Rectangle(rect.X - Bounds.X, rect.Y - Bounds.Y, rect.Width, rect.Height));
        }

        /// <summary>
        /// Redraws the background anchored at the form's corner, limited to the given rectangle,
        /// which is how a child control clears the area behind itself before painting.
        /// </summary>
        public void repaint(Rectangle rect) {
            GAPIwrap.drawPic(backGround, bounds.X, bounds.Y, false, rect);
        }

        /// <summary>
        /// Modal log viewer: five fixed rows of name and summary text boxes over the entry list,
        /// with a scrollbar that picks the first shown entry and a box that shows the full
        /// description of a clicked row.
        /// </summary>
        class LoggerFrame : Form, IRepaintable {
            private TextBox[] affectedNames;
            private TextBox[] summaryStrings;
            private ScrollBar scrollBar;
            private System.Windows.Forms.RichTextBox logDescriptionBox;
            private Button backButton;
            
            private LogEntry[] logEntries;

            public LoggerFrame(Logger logger, byte activeTeam,
                               GAPIimage backGround, GAPIimage buttonImage, GAPIimage buttonPressed) {
                // The entries are fetched once when the frame opens; the rows only page through
                // this array.
                this.logEntries = logger.getEntries(Constants.LOG_FRAME_ENTRIES, activeTeam);
                
                MaximizeBox = false;
                ControlBox = false;
                FormBorderStyle = FormBorderStyle.None;
                MinimizeBox = false;
                Bounds = bounds;

                //create controls
                //scrollbar
                this.scrollBar = new VScrollBar();
                this.scrollBar.Bounds = new Rectangle(159, 1, 20, 105);
                this.scrollBar.Minimum = 0;
                this.scrollBar.LargeChange = 1;
                // Five rows are visible, so the scroll value runs from 0 to Length-5: with 12
                // entries the maximum is 7 and the last page shows entries 7 to 11. With 5 or
                // fewer entries the range collapses to 0.
                this.scrollBar.Maximum = Math.Max(0, logEntries.Length-5);
                this.scrollBar.Value = 0;
                this.scrollBar.Parent = this;
                this.scrollBar.Scroll += new ScrollEventHandler(scrollBar_Scrolled);

                //the entries:
                this.affectedNames = new TextBox[5];
                this.summaryStrings = new TextBox[5];

                // Rows sit 21 pixels apart, at y = 5, 26, 47, 68 and 89, above the description box
                // at 113.
                int currentY = 5;

                for (int i = 0; i < 5; i++) {
                    this.affectedNames[i] = new TextBox();
                    this.affectedNames[i].Bounds = new Rectangle(26, currentY, 80, 20);
                    this.affectedNames[i].Parent = this;
                    this.affectedNames[i].Multiline = false;
                    this.affectedNames[i].ReadOnly = true;
                    this.affectedNames[i].Click += new EventHandler(LineText_Click);

                    this.summaryStrings[i] = new TextBox();
                    this.summaryStrings[i].Bounds = new Rectangle(107, currentY, 50, 20);
                    this.summaryStrings[i].Parent = this;
                    this.summaryStrings[i].ReadOnly = true;
                    this.summaryStrings[i].Click += new EventHandler(LineText_Click);

                    // Rows with no entry keep empty text and a null Tag; LineText_Click ignores
                    // clicks on them.
                    if (i < logEntries.Length) {
                        this.affectedNames[i].Text = logEntries[i].AffectedName;
                        // The Tag holds the row's LogEntry so a click can look up its full
                        // description.
                        this.affectedNames[i].Tag = logEntries[i];
                        this.summaryStrings[i].Text = logEntries[i].getSummary();
                        this.summaryStrings[i].ForeColor = GAPIcolor.getDesktopColorCol(logEntries[i].getSummaryColor().Color);
                        this.summaryStrings[i].Tag = logEntries[i];
                    }

                    currentY += 21;
                }
                    
				//the description
                this.logDescriptionBox = new System.Windows.Forms.RichTextBox();
                this.logDescriptionBox.Bounds = new Rectangle(1, 113, 176, 94);
				this.logDescriptionBox.Multiline = true;
				this.logDescriptionBox.ReadOnly = true;
                this.logDescriptionBox.Parent = this;

                //the back button
                this.backButton = new Button();
                this.backButton.Bounds = new Rectangle(10, 215, 160, 20);
                this.backButton.Text = "< back";
                this.backButton.Parent = this;
                this.backButton.Click += new EventHandler(backButton_Click);		
		}

            private void backButton_Click(object sender, EventArgs e) {
                Close();
            }	

        /// <summary>
        /// Row i shows entry i + Value. When the rows are refilled, the affected name is coloured
        /// with its team's colour and the summary with the entry's own colour.
        /// </summary>
        private void scrollBar_Scrolled(object sender, ScrollEventArgs e) {
            this.scrollBar.Value = e.NewValue;
            for (int i = 0; i < 5; i++) {
                if (i + this.scrollBar.Value < logEntries.Length) {
                    this.affectedNames[i].Text = logEntries[i + this.scrollBar.Value].AffectedName;
                    this.affectedNames[i].ForeColor = GAPIcolor.getDesktopColorCol(Constants.TEAM_COLORS[(int)logEntries[i + this.scrollBar.Value].AffectedTeam].Color);
                    this.affectedNames[i].Tag = logEntries[i + this.scrollBar.Value];

                    this.summaryStrings[i].Text = logEntries[i + this.scrollBar.Value].getSummary();
                    this.summaryStrings[i].ForeColor = GAPIcolor.getDesktopColorCol(logEntries[i + this.scrollBar.Value].getSummaryColor().Color);
                    this.summaryStrings[i].Tag = logEntries[i + this.scrollBar.Value];
                }
            }
        }

        /// <summary>
        /// Both text boxes of a row share this handler and carry the same entry in their Tag, so
        /// clicking either one shows that entry's description.
        /// </summary>
        private void LineText_Click(object sender, EventArgs e) {
            if (((TextBox)sender).Tag == null) {
                return;
            }
            this.logDescriptionBox.Text = ((LogEntry)((TextBox)sender).Tag).getLogDescription(150).getPureText();
        }

        //IRepaintable stuff
        public bool isStatic() {
            return true;
        }

        public GAPIimage getBackgroundFor(Rectangle rect) {
            return null;
        }

        public void repaint(Rectangle rect) {}
    }


    /// <summary>
    /// Modal list of the given team's objectives: open ones in the upper box, done ones in the
    /// lower box, each description separated by a dashed line.
    /// </summary>
    class ObjectivesFrame : Form, IRepaintable {
        TextBox unfinishedLabel, unfinishedBox,
            finishedLabel, finishedBox;
        Button backButton;

        public ObjectivesFrame(Map map, byte team,
                                   GAPIimage backGround, GAPIimage buttonImage, GAPIimage buttonPressed) {
            MaximizeBox = false;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MinimizeBox = false;
            Bounds = bounds;

            //create controls
            //the unfinished objectives
            this.unfinishedLabel = new TextBox();
            this.unfinishedLabel.Bounds = new Rectangle(5, 5, 170, 20);
            this.unfinishedLabel.Parent = this;
            this.unfinishedLabel.ReadOnly = true;
            this.unfinishedLabel.Text = "open objectives:";

            this.unfinishedBox = new TextBox();
            this.unfinishedBox.Bounds = new Rectangle(5, 26, 170, 85);
            this.unfinishedBox.ReadOnly = true;
            this.unfinishedBox.Multiline = true;
            this.unfinishedBox.Parent = this;


            var tempList = map.getUnfinishedObjectives(team);
            string tempText = "";
            // Hidden objectives are left out of the open list; the separator is appended after
            // each shown entry except the list's last.
            for (int i = 0; i < tempList.Count; i++) {
                if (!((Objective)tempList[i]).isHidden()) {
                    tempText += ((Objective)tempList[i]).getDescription();
                    if (i < tempList.Count - 1) {
                        tempText += "\n\n---\n\n";
                    }
                }
            }
            this.unfinishedBox.Text = tempText;

            //the finished objectives
            this.finishedLabel = new TextBox();
            this.finishedLabel.Bounds = new Rectangle(5, 112, 170, 20);
            this.finishedLabel.Parent = this;
            this.finishedLabel.ReadOnly = true;
            this.finishedLabel.Text = "done objectives:";

            this.finishedBox = new TextBox();
            this.finishedBox.Bounds = new Rectangle(5, 132, 170, 85);
            this.finishedBox.ReadOnly = true;
            this.finishedBox.Multiline = true;
            this.finishedBox.Parent = this;

            tempList = map.getFinishedObjectives(team);
            tempText = "";
            // Done objectives are listed without checking isHidden.
            for (int i = 0; i < tempList.Count; i++) {
                tempText += ((Objective)tempList[i]).getDescription();
                if (i < tempList.Count - 1) {
                    tempText += "\n\n---\n\n";
                }
            }
            this.finishedBox.Text = tempText;

            //the back button
            this.backButton = new Button();
            this.backButton.Bounds = new Rectangle(10, 215, 160, 20);
            this.backButton.Text = "< back";
            this.backButton.Parent = this;
            this.backButton.Click += new EventHandler(backButton_Click);					
        }

        private void backButton_Click(object sender, EventArgs e) {
            Close();
        }

        //IRepaintable stuff
        public bool isStatic() {
            return true;
        }

        public GAPIimage getBackgroundFor(Rectangle rect) {
            return null;
        }

        public void repaint(Rectangle rect) { }            
    }

    /// <summary>
    /// Full-screen save dialog: lists earlier saves of the current campaign, lets the user type or
    /// pick a name and writes the save. Its DialogResult tells GameDialog whether to close the
    /// menu.
    /// </summary>
    class SaveFrame : Form, IRepaintable {
        private ListBox previousSavesBox;
        private TextBox saveNameBox;
        private Button saveButton;
        private Button backButton;

        public SaveFrame(GAPIimage backGround, GAPIimage buttonImage, GAPIimage buttonPressed) {
            MaximizeBox = false;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MinimizeBox = false;
            Bounds = new Rectangle(0,0,240,320);


            //the list box with the previous saved games
            previousSavesBox = new ListBox();
            previousSavesBox.Bounds = new Rectangle(41, 51, 158, 118);
            previousSavesBox.Parent = this;
            previousSavesBox.SelectedIndexChanged += new EventHandler(previousSavesBox_SelectedIndexChanged);

            //the filename box
            saveNameBox = new TextBox();
            saveNameBox.Bounds = new Rectangle(40, 170, 160, 20);
            saveNameBox.Parent = this;

            //the back button
            backButton = new Button();
            backButton.Bounds = new Rectangle(35, 255, 85, 20);
            backButton.Text = "< back";
            backButton.Click+=new EventHandler(backButton_Click);
            backButton.Parent = this;

            //the save button
            saveButton = new Button();
            saveButton.Bounds = new Rectangle(120, 255, 85,20);
            saveButton.Text = "save";
            saveButton.Click += new EventHandler(saveButton_Click);
            saveButton.Parent = this;

            //get and set the values for the previous saved games
            string dir = Loader.getGameRootDirectory() + "\\saves\\";
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            // Only files whose header string and version byte match are listed, and only those
            // whose teaser campaign matches the campaign being saved. A file with a bad header is
            // skipped, and so is a file whose header or teaser cannot be read.
            string[] files = Directory.GetFiles(dir, "*.pos");
            Stream str;
            BinaryReader br;
            for (int i = 0; i < files.Length; i++) {
                str = File.OpenRead(files[i]);
                br = new BinaryReader(str);
                SaveTeaser st;
                // The continue statements inside try still run the finally block, so the reader is
                // closed on every path through the loop body.
                try {
                    if (!br.ReadString().Equals("PoRoBa-SaveGame") ||
                            br.ReadByte() != Constants.VERSION_NUMBER) {
                        continue;
                    }

                    st = Loader.loadSaveGameTeaser(br);
                } catch (Exception) {
                    continue;
                } finally {
                    br.Close();
                }
                // The display name is the file name without its .pos extension; selecting the item
                // copies it into the name box.
                st.fileName = Path.GetFileNameWithoutExtension(files[i]);

                if (!st.campaignFileName.Equals(Saver.CampaignToSave.FileName)) {
                    continue;
                }

                previousSavesBox.Items.Add(st);
            }
        }

        /// <summary>
        /// Picking an earlier save copies its name into the name box, so saving then targets that
        /// same file.
        /// </summary>
        protected void previousSavesBox_SelectedIndexChanged(object sender, EventArgs e) {
            saveNameBox.Text = ((SaveTeaser)previousSavesBox.SelectedItem).fileName;
        }

        //IRepaintable stuff
        public bool isStatic() {
            return true;
        }

        public GAPIimage getBackgroundFor(Rectangle rect) {
            return null;
        }

        public void repaint(Rectangle rect) { }

        private void backButton_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// An empty name closes with OK without writing anything.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {
            if (saveNameBox.Text.Length == 0) {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // One dialog object is created up front and used both for the overwrite question and,
            // with a new caption and text, for the failure message.
            ConfirmationDialog confirm = new ConfirmationDialog("go on?", "This file already exists! Do you really want to overwrite it?");
            string dir = Loader.getGameRootDirectory() + "\\saves\\";
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            // Because of the short-circuit, the question appears only when the file exists;
            // declining keeps this frame open so the name can be changed.
            if (File.Exists(dir + saveNameBox.Text + ".pos") && confirm.ShowDialog() != DialogResult.OK) {
                return;
            }

            // A failed save shows the message and then still closes with OK, so the menu closes
            // too.
            if (!Saver.saveGame(saveNameBox.Text)) {
                confirm.setCaption("DAMN!");
                confirm.setText("I'm truly sorry, the saving failed! And my stupid programmer couldn't think of this case - so I have no advice for you :(");
                confirm.ShowDialog();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
}
