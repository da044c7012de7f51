using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Threading; // thread.sleep

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for GAPIimageCreator.
	/// </summary>
	public class GAPIimageCreator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butDone;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox fileList;
        private System.Windows.Forms.NumericUpDown imageWidth;
        private System.Windows.Forms.NumericUpDown imageHeight;
        private System.Windows.Forms.Label labwidrh;
        private System.Windows.Forms.Label labHeight;
        private System.Windows.Forms.Label preview;
        private System.Windows.Forms.Button butTile;
        private System.Windows.Forms.Button butDetail;
        private System.Windows.Forms.Button butmapBriefing;
        private System.Windows.Forms.Button butMapDebrief;
        private System.Windows.Forms.Button butCampDebiref;
        private System.Windows.Forms.Button butCampBrief;
        private System.Windows.Forms.Label labPreview;
        private System.Windows.Forms.Button butAdd;
        private System.Windows.Forms.Button butRemove;
        private System.Windows.Forms.Label labPaths;
        private System.Windows.Forms.TextBox currentPath;
        private System.Windows.Forms.ListBox assignedPaths;
        private System.Windows.Forms.Button butDirectoryUp;
        private System.Windows.Forms.Button butUp;
        private System.Windows.Forms.Button butDown;
        private System.Windows.Forms.Button butAnimate;
        private System.Windows.Forms.Button folderImageProvider; //used as only a provider for folder images
        private System.Windows.Forms.Button butClear;
        private System.Windows.Forms.Label labOriginalSize;
        private System.Windows.Forms.Label originalWidth;
        private System.Windows.Forms.Label originalHeight;
        private System.Windows.Forms.Label labOrigWidth;
        private System.Windows.Forms.Label labOrigHeight;
		private System.Windows.Forms.Button butPathEntered;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public GAPIimageCreator()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            myInitialize();
        }
        
        public GAPIimageCreator(string startPath)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // A start path that is not an existing directory is ignored and the working directory
            // is used instead.
            if (Directory.Exists(startPath))
            {
                this.currentPath.Text = startPath;
            }
            myInitialize();
        }

        public GAPIimageCreator(GAPIimageSaver dataSource)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The source size must lie within the spinners' range of 1 to 480 wide and 1 to 640
            // high, or setting Value throws.
            this.imageWidth.Value = dataSource.Width;
            this.imageHeight.Value = dataSource.Height;
            for (int i = 0; i < dataSource.PicPaths.Length; i++)
            {
                this.assignedPaths.Items.Add(dataSource.PicPaths[i]);
            }

            // PicPaths must hold at least one entry, since index 0 is read; the folder browser
            // opens on the first frame's folder only when that file still exists.
            if (File.Exists(dataSource.PicPaths[0]))
            {
                this.currentPath.Text = Path.GetDirectoryName(dataSource.PicPaths[0]);
            }
            myInitialize();
        }

        public GAPIimageSaver getGAPIimageSaver()
        {
            // The paths come back in list order, which is the frame order used by the animated
            // preview.
            string[] paths = new string[this.assignedPaths.Items.Count];
            for (int i = 0; i < paths.Length; i++)
            {
                paths[i] = (string)this.assignedPaths.Items[i];
            }
            return new GAPIimageSaver((int)this.imageWidth.Value, (int)this.imageHeight.Value, paths);
        }

        private void myInitialize()
        {
            // With no usable start folder the browser opens in the process working directory.
            if (this.currentPath.Text.Equals(""))
            {
                this.currentPath.Text = Directory.GetCurrentDirectory();
            }
            this.updateFileList();
        }
        public void reset()
        {
            this.assignedPaths.Items.Clear();

        }

        public void reset(GAPIimageSaver source)
        {
            this.imageWidth.Value = Math.Min(source.Width, this.imageWidth.Maximum);
            this.imageHeight.Value = Math.Min(source.Height, this.imageHeight.Maximum);
            this.assignedPaths.Items.Clear();
            for (int i = 0; i < source.PicPaths.Length; i++)
            {
                this.assignedPaths.Items.Add(source.PicPaths[i]);
            }

            if (File.Exists(source.PicPaths[0]))
            {
                this.currentPath.Text = Path.GetDirectoryName(source.PicPaths[0]);
            }
            this.updateFileList();
        }

        /// <summary>
        /// Fixes the frame size for the caller, also disabling every size preset button.
        /// </summary>
        public void lockOnSize(int width, int height)
        {
            this.imageWidth.Value = width;
            this.imageWidth.Enabled = false;
            this.imageHeight.Value = height;
            this.imageHeight.Enabled = false;
            this.butTile.Enabled = false;
            this.butDetail.Enabled = false;
            this.butmapBriefing.Enabled = false;
            this.butMapDebrief.Enabled = false;
            this.butCampBrief.Enabled = false;
            this.butCampDebiref.Enabled = false;
           
            
        }
        /// <summary>
        /// Only width, height and the tile and detail presets are re-enabled; the four briefing
        /// preset buttons stay disabled.
        /// </summary>
        public void unlockSize()
        {
            this.imageWidth.Enabled = true;
            this.imageHeight.Enabled = true;
            this.butTile.Enabled = true;
            this.butDetail.Enabled = true;
        }
		/// <summary>
		/// Folders are listed first, then jpg, png and gif files in that order; the list holds full
		/// paths so that drawing and selection can test them on disk.
		/// </summary>
		private void updateFileList()
		{
			this.fileList.Items.Clear();
			DirectoryInfo lookHereInfo = new DirectoryInfo(this.currentPath.Text);
			DirectoryInfo[] dirContent = lookHereInfo.GetDirectories();
			for (int i = 0; i < dirContent.Length; i++)
			{
				this.fileList.Items.Add(dirContent[i].FullName);
			}
			FileInfo[] fileContent = lookHereInfo.GetFiles("*.jpg");
			for (int i = 0; i < fileContent.Length; i++)
			{
				this.fileList.Items.Add(fileContent[i].FullName);
			}
			fileContent = lookHereInfo.GetFiles("*.png");
			for (int i = 0; i < fileContent.Length; i++)
			{
				this.fileList.Items.Add(fileContent[i].FullName);
			}
			fileContent = lookHereInfo.GetFiles("*.gif");
			for (int i = 0; i < fileContent.Length; i++)
			{
				this.fileList.Items.Add(fileContent[i].FullName);
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof (GAPIimageCreator));
			this.butCancel = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			this.currentPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fileList = new System.Windows.Forms.ListBox();
			this.imageWidth = new System.Windows.Forms.NumericUpDown();
			this.imageHeight = new System.Windows.Forms.NumericUpDown();
			this.labwidrh = new System.Windows.Forms.Label();
			this.labHeight = new System.Windows.Forms.Label();
			this.preview = new System.Windows.Forms.Label();
			this.butTile = new System.Windows.Forms.Button();
			this.butDetail = new System.Windows.Forms.Button();
			this.butmapBriefing = new System.Windows.Forms.Button();
			this.butMapDebrief = new System.Windows.Forms.Button();
			this.butCampDebiref = new System.Windows.Forms.Button();
			this.butCampBrief = new System.Windows.Forms.Button();
			this.labPreview = new System.Windows.Forms.Label();
			this.butAdd = new System.Windows.Forms.Button();
			this.butRemove = new System.Windows.Forms.Button();
			this.assignedPaths = new System.Windows.Forms.ListBox();
			this.labPaths = new System.Windows.Forms.Label();
			this.butDirectoryUp = new System.Windows.Forms.Button();
			this.butUp = new System.Windows.Forms.Button();
			this.butDown = new System.Windows.Forms.Button();
			this.butAnimate = new System.Windows.Forms.Button();
			this.folderImageProvider = new System.Windows.Forms.Button();
			this.butClear = new System.Windows.Forms.Button();
			this.labOriginalSize = new System.Windows.Forms.Label();
			this.originalWidth = new System.Windows.Forms.Label();
			this.originalHeight = new System.Windows.Forms.Label();
			this.labOrigWidth = new System.Windows.Forms.Label();
			this.labOrigHeight = new System.Windows.Forms.Label();
			this.butPathEntered = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.imageWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(8, 736);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(192, 32);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "cancel";
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.Green;
			this.butDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butDone.Location = new System.Drawing.Point(224, 736);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(192, 32);
			this.butDone.TabIndex = 2;
			this.butDone.Text = "done";
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// currentPath
			// 
			this.currentPath.AutoSize = false;
			this.currentPath.Location = new System.Drawing.Point(336, 0);
			this.currentPath.Name = "currentPath";
			this.currentPath.Size = new System.Drawing.Size(328, 20);
			this.currentPath.TabIndex = 4;
			this.currentPath.Text = "";
			this.currentPath.WordWrap = false;
			this.currentPath.Leave += new System.EventHandler(this.currentPath_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(264, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "current Path:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fileList
			// 
			this.fileList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fileList.ItemHeight = 25;
			this.fileList.Location = new System.Drawing.Point(440, 64);
			this.fileList.Name = "fileList";
			this.fileList.Size = new System.Drawing.Size(248, 704);
			this.fileList.TabIndex = 6;
			this.fileList.DoubleClick += new System.EventHandler(this.fileList_DoubleClick);
			this.fileList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.fileList_DrawItem);
			this.fileList.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
			// 
			// imageWidth
			// 
			this.imageWidth.Location = new System.Drawing.Point(80, 496);
			this.imageWidth.Maximum = new System.Decimal(new int[] {
																	   480,
																	   0,
																	   0,
																	   0});
			this.imageWidth.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.imageWidth.Name = "imageWidth";
			this.imageWidth.Size = new System.Drawing.Size(48, 20);
			this.imageWidth.TabIndex = 7;
			this.imageWidth.Value = new System.Decimal(new int[] {
																	 24,
																	 0,
																	 0,
																	 0});
			// 
			// imageHeight
			// 
			this.imageHeight.Location = new System.Drawing.Point(80, 520);
			this.imageHeight.Maximum = new System.Decimal(new int[] {
																		640,
																		0,
																		0,
																		0});
			this.imageHeight.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.imageHeight.Name = "imageHeight";
			this.imageHeight.Size = new System.Drawing.Size(48, 20);
			this.imageHeight.TabIndex = 8;
			this.imageHeight.Value = new System.Decimal(new int[] {
																	  24,
																	  0,
																	  0,
																	  0});
			// 
			// labwidrh
			// 
			this.labwidrh.Location = new System.Drawing.Point(16, 496);
			this.labwidrh.Name = "labwidrh";
			this.labwidrh.Size = new System.Drawing.Size(64, 24);
			this.labwidrh.TabIndex = 9;
			this.labwidrh.Text = "width:";
			this.labwidrh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labHeight
			// 
			this.labHeight.Location = new System.Drawing.Point(16, 520);
			this.labHeight.Name = "labHeight";
			this.labHeight.Size = new System.Drawing.Size(64, 24);
			this.labHeight.TabIndex = 10;
			this.labHeight.Text = "height:";
			this.labHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// preview
			// 
			this.preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.preview.Location = new System.Drawing.Point(184, 400);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(240, 320);
			this.preview.TabIndex = 11;
			// 
			// butTile
			// 
			this.butTile.Location = new System.Drawing.Point(8, 560);
			this.butTile.Name = "butTile";
			this.butTile.Size = new System.Drawing.Size(144, 24);
			this.butTile.TabIndex = 12;
			this.butTile.Text = "tile-sized";
			this.butTile.Click += new System.EventHandler(this.butTile_Click);
			// 
			// butDetail
			// 
			this.butDetail.Location = new System.Drawing.Point(8, 584);
			this.butDetail.Name = "butDetail";
			this.butDetail.Size = new System.Drawing.Size(144, 24);
			this.butDetail.TabIndex = 13;
			this.butDetail.Text = "detail-pic-sized";
			this.butDetail.Click += new System.EventHandler(this.butDetail_Click);
			// 
			// butmapBriefing
			// 
			this.butmapBriefing.BackColor = System.Drawing.SystemColors.Control;
			this.butmapBriefing.Enabled = false;
			this.butmapBriefing.Location = new System.Drawing.Point(8, 608);
			this.butmapBriefing.Name = "butmapBriefing";
			this.butmapBriefing.Size = new System.Drawing.Size(144, 24);
			this.butmapBriefing.TabIndex = 14;
			this.butmapBriefing.Text = "mapBriefing-sized";
			// 
			// butMapDebrief
			// 
			this.butMapDebrief.BackColor = System.Drawing.SystemColors.Control;
			this.butMapDebrief.Enabled = false;
			this.butMapDebrief.Location = new System.Drawing.Point(8, 632);
			this.butMapDebrief.Name = "butMapDebrief";
			this.butMapDebrief.Size = new System.Drawing.Size(144, 24);
			this.butMapDebrief.TabIndex = 15;
			this.butMapDebrief.Text = "mapDebriefing-sized";
			// 
			// butCampDebiref
			// 
			this.butCampDebiref.BackColor = System.Drawing.SystemColors.Control;
			this.butCampDebiref.Enabled = false;
			this.butCampDebiref.Location = new System.Drawing.Point(8, 680);
			this.butCampDebiref.Name = "butCampDebiref";
			this.butCampDebiref.Size = new System.Drawing.Size(144, 24);
			this.butCampDebiref.TabIndex = 17;
			this.butCampDebiref.Text = "campDebrief-sized";
			// 
			// butCampBrief
			// 
			this.butCampBrief.BackColor = System.Drawing.SystemColors.Control;
			this.butCampBrief.Enabled = false;
			this.butCampBrief.Location = new System.Drawing.Point(8, 656);
			this.butCampBrief.Name = "butCampBrief";
			this.butCampBrief.Size = new System.Drawing.Size(144, 24);
			this.butCampBrief.TabIndex = 16;
			this.butCampBrief.Text = "campaignBrief-sized";
			// 
			// labPreview
			// 
			this.labPreview.Location = new System.Drawing.Point(88, 400);
			this.labPreview.Name = "labPreview";
			this.labPreview.Size = new System.Drawing.Size(88, 16);
			this.labPreview.TabIndex = 18;
			this.labPreview.Text = "preview:";
			this.labPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// butAdd
			// 
			this.butAdd.Location = new System.Drawing.Point(288, 112);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(152, 40);
			this.butAdd.TabIndex = 19;
			this.butAdd.Text = "<<";
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butRemove
			// 
			this.butRemove.Location = new System.Drawing.Point(288, 200);
			this.butRemove.Name = "butRemove";
			this.butRemove.Size = new System.Drawing.Size(152, 40);
			this.butRemove.TabIndex = 20;
			this.butRemove.Text = ">>";
			this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
			// 
			// assignedPaths
			// 
			this.assignedPaths.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.assignedPaths.ItemHeight = 25;
			this.assignedPaths.Location = new System.Drawing.Point(24, 32);
			this.assignedPaths.Name = "assignedPaths";
			this.assignedPaths.Size = new System.Drawing.Size(264, 304);
			this.assignedPaths.TabIndex = 21;
			this.assignedPaths.DoubleClick += new System.EventHandler(this.assignedPaths_DoubleClick);
			this.assignedPaths.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GAPIimageCreator_KeyUp);
			this.assignedPaths.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.fileList_DrawItem);
			this.assignedPaths.SelectedIndexChanged += new System.EventHandler(this.assignedPaths_SelectedIndexChanged);
			// 
			// labPaths
			// 
			this.labPaths.Location = new System.Drawing.Point(0, 8);
			this.labPaths.Name = "labPaths";
			this.labPaths.Size = new System.Drawing.Size(104, 16);
			this.labPaths.TabIndex = 22;
			this.labPaths.Text = "already assigned:";
			this.labPaths.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butDirectoryUp
			// 
			this.butDirectoryUp.Image = ((System.Drawing.Image)(resources.GetObject("butDirectoryUp.Image")));
			this.butDirectoryUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butDirectoryUp.Location = new System.Drawing.Point(512, 24);
			this.butDirectoryUp.Name = "butDirectoryUp";
			this.butDirectoryUp.Size = new System.Drawing.Size(96, 40);
			this.butDirectoryUp.TabIndex = 23;
			this.butDirectoryUp.Text = "    up";
			this.butDirectoryUp.Click += new System.EventHandler(this.butDirectoryUp_Click);
			// 
			// butUp
			// 
			this.butUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butUp.Location = new System.Drawing.Point(8, 48);
			this.butUp.Name = "butUp";
			this.butUp.Size = new System.Drawing.Size(16, 136);
			this.butUp.TabIndex = 24;
			this.butUp.Text = "^^^^";
			this.butUp.Click += new System.EventHandler(this.butUp_Click);
			// 
			// butDown
			// 
			this.butDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butDown.Location = new System.Drawing.Point(8, 200);
			this.butDown.Name = "butDown";
			this.butDown.Size = new System.Drawing.Size(16, 136);
			this.butDown.TabIndex = 25;
			this.butDown.Text = "vvvv";
			this.butDown.Click += new System.EventHandler(this.butDown_Click);
			// 
			// butAnimate
			// 
			this.butAnimate.Location = new System.Drawing.Point(72, 432);
			this.butAnimate.Name = "butAnimate";
			this.butAnimate.Size = new System.Drawing.Size(112, 48);
			this.butAnimate.TabIndex = 26;
			this.butAnimate.Text = "animate preview";
			this.butAnimate.Click += new System.EventHandler(this.butAnimate_Click);
			// 
			// folderImageProvider
			// 
			this.folderImageProvider.Enabled = false;
			this.folderImageProvider.Image = ((System.Drawing.Image)(resources.GetObject("folderImageProvider.Image")));
			this.folderImageProvider.Location = new System.Drawing.Point(336, 48);
			this.folderImageProvider.Name = "folderImageProvider";
			this.folderImageProvider.Size = new System.Drawing.Size(40, 40);
			this.folderImageProvider.TabIndex = 27;
			this.folderImageProvider.Text = "shouldn\'t see me!";
			this.folderImageProvider.Visible = false;
			// 
			// butClear
			// 
			this.butClear.Location = new System.Drawing.Point(24, 336);
			this.butClear.Name = "butClear";
			this.butClear.Size = new System.Drawing.Size(264, 24);
			this.butClear.TabIndex = 28;
			this.butClear.Text = "clear";
			this.butClear.Click += new System.EventHandler(this.butClear_Click);
			// 
			// labOriginalSize
			// 
			this.labOriginalSize.Location = new System.Drawing.Point(320, 296);
			this.labOriginalSize.Name = "labOriginalSize";
			this.labOriginalSize.Size = new System.Drawing.Size(96, 23);
			this.labOriginalSize.TabIndex = 29;
			this.labOriginalSize.Text = "original size:";
			this.labOriginalSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// originalWidth
			// 
			this.originalWidth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.originalWidth.Location = new System.Drawing.Point(368, 320);
			this.originalWidth.Name = "originalWidth";
			this.originalWidth.Size = new System.Drawing.Size(40, 24);
			this.originalWidth.TabIndex = 30;
			this.originalWidth.Text = "0";
			this.originalWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// originalHeight
			// 
			this.originalHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.originalHeight.Location = new System.Drawing.Point(368, 344);
			this.originalHeight.Name = "originalHeight";
			this.originalHeight.Size = new System.Drawing.Size(40, 24);
			this.originalHeight.TabIndex = 31;
			this.originalHeight.Text = "0";
			this.originalHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labOrigWidth
			// 
			this.labOrigWidth.Location = new System.Drawing.Point(328, 320);
			this.labOrigWidth.Name = "labOrigWidth";
			this.labOrigWidth.Size = new System.Drawing.Size(40, 24);
			this.labOrigWidth.TabIndex = 32;
			this.labOrigWidth.Text = "width:";
			this.labOrigWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labOrigHeight
			// 
			this.labOrigHeight.Location = new System.Drawing.Point(328, 344);
			this.labOrigHeight.Name = "labOrigHeight";
			this.labOrigHeight.Size = new System.Drawing.Size(40, 24);
			this.labOrigHeight.TabIndex = 33;
			this.labOrigHeight.Text = "height:";
			this.labOrigHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butPathEntered
			// 
			this.butPathEntered.Location = new System.Drawing.Point(664, 0);
			this.butPathEntered.Name = "butPathEntered";
			this.butPathEntered.Size = new System.Drawing.Size(24, 24);
			this.butPathEntered.TabIndex = 34;
			this.butPathEntered.Text = "ok";
			this.butPathEntered.Click += new System.EventHandler(this.butPathEntered_Click);
			// 
			// GAPIimageCreator
			// 
			this.AcceptButton = this.butDone;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(688, 774);
			this.Controls.Add(this.butPathEntered);
			this.Controls.Add(this.labOrigHeight);
			this.Controls.Add(this.labOrigWidth);
			this.Controls.Add(this.originalHeight);
			this.Controls.Add(this.originalWidth);
			this.Controls.Add(this.labOriginalSize);
			this.Controls.Add(this.butClear);
			this.Controls.Add(this.folderImageProvider);
			this.Controls.Add(this.butAnimate);
			this.Controls.Add(this.butDown);
			this.Controls.Add(this.butUp);
			this.Controls.Add(this.butDirectoryUp);
			this.Controls.Add(this.labPaths);
			this.Controls.Add(this.assignedPaths);
			this.Controls.Add(this.butRemove);
			this.Controls.Add(this.butAdd);
			this.Controls.Add(this.labPreview);
			this.Controls.Add(this.butCampDebiref);
			this.Controls.Add(this.butCampBrief);
			this.Controls.Add(this.butMapDebrief);
			this.Controls.Add(this.butmapBriefing);
			this.Controls.Add(this.butDetail);
			this.Controls.Add(this.butTile);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.labHeight);
			this.Controls.Add(this.labwidrh);
			this.Controls.Add(this.imageHeight);
			this.Controls.Add(this.imageWidth);
			this.Controls.Add(this.fileList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.currentPath);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GAPIimageCreator";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GAPIimageCreator";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GAPIimageCreator_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.imageWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageHeight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void fileList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Folder names are drawn bold and files in the regular font; both are offset 27 pixels
			// to clear the 24 pixel icon.
			Font zeFont = new Font(e.Font, FontStyle.Bold);
			e.DrawBackground();
			// Drawing can be requested with index -1 on an empty list, so only the background is
			// drawn then.
			if (e.Index < 0) return;
			string zeItem = (string) ((ListBox) sender).Items[e.Index];
			if (Directory.Exists(zeItem))
			{
				// Directories get the icon borrowed from the hidden folderImageProvider button,
				// whose only role is to hold that image from the resources.
				e.Graphics.DrawImage(this.folderImageProvider.Image, e.Bounds.X, e.Bounds.Y, 24, 24);
				e.Graphics.DrawString(Path.GetFileName(zeItem), zeFont, new SolidBrush(((ListBox) sender).ForeColor), new Rectangle(new Point(e.Bounds.X + 27, e.Bounds.Y), e.Bounds.Size));
			}
			else 
			{
				if (this.isImage(zeItem))
				{
					// Every repaint of a file row loads the whole image from disk to draw a 24 by
					// 24 thumbnail, and lets it go again.
					using (Bitmap zeThumb = new Bitmap(zeItem))
						e.Graphics.DrawImage(zeThumb, e.Bounds.X, e.Bounds.Y, 24, 24);
					e.Graphics.DrawString(Path.GetFileName(zeItem), e.Font, new SolidBrush(((ListBox) sender).ForeColor), new Rectangle(new Point(e.Bounds.X + 27, e.Bounds.Y), e.Bounds.Size));
				}
				else 
				{
					// A row that is neither an existing directory nor an existing image file, such
					// as an assigned path whose file has since been deleted, shows a red
					// placeholder.
					e.Graphics.DrawString("XXXXXX", e.Font, Brushes.Red, e.Bounds);
				}
			}
		}

		private bool isImage(string path)
		{
			string zeExtension = Path.GetExtension(path);
			// The extension check is case sensitive and covers only all-lowercase and
			// all-uppercase forms, so a name like "x.Jpg" is not treated as an image.
			return File.Exists(path) && 
				(zeExtension.Equals(".jpg") ||
				zeExtension.Equals(".gif") ||
				zeExtension.Equals(".png") ||
				zeExtension.Equals(".JPG") ||
				zeExtension.Equals(".GIF") ||
				zeExtension.Equals(".PNG"));
		}

		private void butDirectoryUp_Click(object sender, System.EventArgs e)
		{
			if (Directory.GetParent(this.currentPath.Text) != null)
			{
				this.currentPath.Text = Directory.GetParent(this.currentPath.Text).FullName;
				this.updateFileList();
				// The list is refreshed before the working directory changes; the working
				// directory is the fallback used when a typed path does not exist.
				Directory.SetCurrentDirectory(this.currentPath.Text);
			}
		}

		private void fileList_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.fileList.SelectedItem == null) return;
			if (Directory.Exists((string)this.fileList.SelectedItem))
			{
				this.currentPath.Text = (string) this.fileList.SelectedItem;
				this.updateFileList();
				Directory.SetCurrentDirectory(this.currentPath.Text);
			}
			else
			{
				if (this.isImage((string) this.fileList.SelectedItem))
				{
					this.assignedPaths.Items.Add(this.fileList.SelectedItem);
				}
			}
		}

		private void assignedPaths_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.assignedPaths.SelectedItem == null) return;
			this.assignedPaths.Items.RemoveAt(this.assignedPaths.SelectedIndex);
		}

		private void butDone_Click(object sender, System.EventArgs e)
		{
			// An empty assignment list always closes the dialog as Cancel, even through the done
			// button or the Enter key.
			if (this.assignedPaths.Items.Count <= 0)
			{
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		private void butAdd_Click(object sender, System.EventArgs e)
		{
			if (this.fileList.SelectedItem == null) return;
			if (this.isImage((string)this.fileList.SelectedItem))
			{
				this.assignedPaths.Items.Add(this.fileList.SelectedItem);
			}
		}

		private void butRemove_Click(object sender, System.EventArgs e)
		{
			if (this.assignedPaths.SelectedItem == null) return;
			this.assignedPaths.Items.RemoveAt(this.assignedPaths.SelectedIndex);
		}

		private void selectedIndexChanged(object sender, System.EventArgs e)
		{
			if (((ListBox) sender).SelectedItem == null) return;
			string zeItem = (string) ((ListBox) sender).SelectedItem;
			if (!this.isImage(zeItem)) return;
			Bitmap zePic = new Bitmap(zeItem);
			this.originalWidth.Text = "" + zePic.Width;
			this.originalHeight.Text = "" + zePic.Height; 
			// Painting goes straight onto the label's surface, so the preview is lost whenever the
			// label repaints.
			Graphics zeGraphics = this.preview.CreateGraphics();
			zeGraphics.FillRectangle(new SolidBrush(this.preview.BackColor), 0, 0, this.preview.Width, this.preview.Height);
			// The file list preview draws the picture at its own size, clipped to the preview
			// label, while the assigned list preview scales it to the chosen frame size.
			zeGraphics.DrawImageUnscaled(zePic, 0, 0);
			zeGraphics.Dispose();
		}

		private void assignedPaths_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (((ListBox) sender).SelectedItem == null) return;
			string zeItem = (string) ((ListBox) sender).SelectedItem;
			if (!File.Exists(zeItem)) return;
			Bitmap zePic = new Bitmap(zeItem);
			this.originalWidth.Text = "" + zePic.Width;
			this.originalHeight.Text = "" + zePic.Height; 
			Graphics zeGraphics = this.preview.CreateGraphics();
			zeGraphics.FillRectangle(new SolidBrush(this.preview.BackColor), 0, 0, this.preview.Width, this.preview.Height);
			zeGraphics.DrawImage(zePic, 0, 0, (int) this.imageWidth.Value, (int) this.imageHeight.Value);
			zeGraphics.Dispose();
			zePic.Dispose();
		}

		private void butAnimate_Click(object sender, System.EventArgs e)
		{
			if (this.assignedPaths.Items.Count <= 0) return;
			Graphics zeGraphics = this.preview.CreateGraphics();
			zeGraphics.FillRectangle(new SolidBrush(this.preview.BackColor), 0, 0, this.preview.Width, this.preview.Height);
			for (int i = 0; i < this.assignedPaths.Items.Count; i++)
			{
				// Only the frame-sized area is cleared between frames; the whole preview was
				// cleared once before the loop.
				zeGraphics.FillRectangle(new SolidBrush(this.preview.BackColor), 0, 0, (int) this.imageWidth.Value, (int) this.imageHeight.Value);
				string zeItem = (string) this.assignedPaths.Items[i];
				// A file deleted since it was assigned leaves its frame empty.
				if (File.Exists(zeItem))
					using (Bitmap zeFrame = new Bitmap(zeItem))
						zeGraphics.DrawImage(zeFrame, 0, 0, (int) this.imageWidth.Value, (int) this.imageHeight.Value);
				// The loop sleeps on the UI thread, so the dialog does not respond until the last
				// frame is drawn. With n frames it blocks for n times ANIMATION_DELAY.
				Thread.Sleep(Constants.ANIMATION_DELAY);
			}
			zeGraphics.Dispose();
		}

		private void butTile_Click(object sender, System.EventArgs e)
		{
			this.imageWidth.Value = Constants.TILE_SIZE;
			this.imageHeight.Value = Constants.TILE_SIZE;
		}

		private void butDetail_Click(object sender, System.EventArgs e)
		{
			this.imageWidth.Value = Constants.DETAIL_PIXELS_H;
			this.imageHeight.Value = Constants.DETAIL_PIXELS_V;
		}

		private void butUp_Click(object sender, System.EventArgs e)
		{
			// An index of 0 (already first) or -1 (nothing selected) leaves the order unchanged.
			if (this.assignedPaths.SelectedIndex < 1) return;
			object tmpObj = this.assignedPaths.SelectedItem;
			// The selected item swaps with its neighbour and the selection moves with it, so
			// repeated clicks keep moving the same path.
			this.assignedPaths.Items[this.assignedPaths.SelectedIndex] = this.assignedPaths.Items[this.assignedPaths.SelectedIndex - 1];
			this.assignedPaths.Items[this.assignedPaths.SelectedIndex - 1] = tmpObj;
			this.assignedPaths.SelectedIndex = this.assignedPaths.SelectedIndex - 1;
		}

		private void butDown_Click(object sender, System.EventArgs e)
		{
			// With fewer than two items, with nothing selected, or with the last item selected,
			// nothing moves.
			if ((this.assignedPaths.Items.Count < 2) || (this.assignedPaths.SelectedIndex < 0) ||
				(this.assignedPaths.SelectedIndex >= this.assignedPaths.Items.Count - 1)) return;
			object tmpObj = this.assignedPaths.SelectedItem;
			this.assignedPaths.Items[this.assignedPaths.SelectedIndex] = this.assignedPaths.Items[this.assignedPaths.SelectedIndex + 1];
			this.assignedPaths.Items[this.assignedPaths.SelectedIndex + 1] = tmpObj;
			this.assignedPaths.SelectedIndex = this.assignedPaths.SelectedIndex + 1;
		}

		private void butClear_Click(object sender, System.EventArgs e)
		{
			this.assignedPaths.Items.Clear();
		}

		private void GAPIimageCreator_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back)
			{
				if (this.assignedPaths.SelectedItem != null)
				{
					this.assignedPaths.Items.Remove(this.assignedPaths.SelectedItem);
				}
			}
		}

		private void currentPath_Leave(object sender, System.EventArgs e)
		{
			if (Directory.Exists(this.currentPath.Text))
			{
				this.updateFileList();
				Directory.SetCurrentDirectory(this.currentPath.Text);
			}
			else
			{
				// An invalid typed path is replaced with the last folder browsed to, tracked
				// through the process working directory.
				this.currentPath.Text = Directory.GetCurrentDirectory();
			}
		}

		private void butPathEntered_Click(object sender, System.EventArgs e)
		{
            if (Directory.Exists(this.currentPath.Text))
            {
				this.updateFileList();
				Directory.SetCurrentDirectory(this.currentPath.Text);
			}
			else
			{
				this.currentPath.Text = Directory.GetCurrentDirectory();
			}
		}

    }


}
