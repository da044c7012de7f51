/*
 * A modal dialog that cuts an animated source image into tiles. The source comes from a
 * GAPIimageCreator dialog. Every frame is stretched to a grid of xTiles by yTiles squares of
 * TILE_SIZE pixels and cut into tile bitmaps, which are kept in splits. One selection flag per
 * grid cell, shared by all frames, lives in takeIt and is toggled by clicks on the result preview.
 * Changing the tile counts rebuilds both arrays. On Done, each selected cell is saved as one PNG
 * per frame and wrapped into a GAPIimageSaver, which callers fetch with getSplitImages after the
 * dialog closes.
 */
using System;
using System.Drawing ;
using System.Drawing.Imaging;
using System.Windows.Forms ;
using System.IO ;
using System.ComponentModel ;

namespace PoRoBaEditor
{
	/// <summary>
	/// A tool to cut a whole image into parts to convert those parts into 
	/// animations.
	/// </summary>
	public class SplitImageCreator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butSetImage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown xTiles;
		private System.Windows.Forms.NumericUpDown yTiles;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Label originalPreview;
		private GAPIimageCreator imageCreator ;
		private GAPIimageSaver originalImage ;
		/// <summary>
		/// Stays null until Done writes files; holds one entry per selected cell, in row-major
		/// order.
		/// </summary>
		private GAPIimageSaver[] gapiSplits ;
		/// <summary>
		/// First index is the frame, second is the cell index y*w+x; makeSplit replaces the whole
		/// array.
		/// </summary>
		private Bitmap[][] splits ;
		/// <summary>
		/// One flag per cell rather than per frame, so deselecting a cell drops it from every frame
		/// at once.
		/// </summary>
		private bool[] takeIt ;
		private System.Windows.Forms.Label resultPreview;
		private System.Windows.Forms.Button butStorePath;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox basName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button butAnimateResult;
		private System.Windows.Forms.Label labSelectTiles;
		
		/// <summary>
		/// Frame shown by updateSplitPanel; reset to 0 for a new image and advanced by
		/// butAnimateResult.
		/// </summary>
		private int currentSplitIndex ;

		public SplitImageCreator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			imageCreator = new GAPIimageCreator();
		}
		
		/// <summary>
		/// returns the generated splits.
		/// </summary>
		public GAPIimageSaver[] getSplitImages()
		{
			return gapiSplits ;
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
			this.butCancel = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.butSetImage = new System.Windows.Forms.Button();
			this.originalPreview = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.xTiles = new System.Windows.Forms.NumericUpDown();
			this.yTiles = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.resultPreview = new System.Windows.Forms.Label();
			this.butStorePath = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.basName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.butAnimateResult = new System.Windows.Forms.Button();
			this.labSelectTiles = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.xTiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yTiles)).BeginInit();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(120, 528);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(192, 32);
			this.butCancel.TabIndex = 17;
			this.butCancel.Text = "cancel";
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.ForestGreen;
			this.butDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butDone.Location = new System.Drawing.Point(328, 528);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(192, 32);
			this.butDone.TabIndex = 16;
			this.butDone.Text = "Done!";
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 23);
			this.label1.TabIndex = 19;
			this.label1.Text = "original image (press to animate):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butSetImage
			// 
			this.butSetImage.Location = new System.Drawing.Point(8, 416);
			this.butSetImage.Name = "butSetImage";
			this.butSetImage.Size = new System.Drawing.Size(288, 32);
			this.butSetImage.TabIndex = 20;
			this.butSetImage.Text = "set source-image";
			this.butSetImage.Click += new System.EventHandler(this.butSetImage_Click);
			// 
			// originalPreview
			// 
			this.originalPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.originalPreview.Location = new System.Drawing.Point(8, 32);
			this.originalPreview.Name = "originalPreview";
			this.originalPreview.Size = new System.Drawing.Size(288, 384);
			this.originalPreview.TabIndex = 21;
			this.originalPreview.Click += new System.EventHandler(this.originalPreview_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(344, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 23);
			this.label2.TabIndex = 23;
			this.label2.Text = "result images:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// xTiles
			// 
			this.xTiles.Location = new System.Drawing.Point(440, 424);
			this.xTiles.Maximum = new System.Decimal(new int[] {
															 20,
															 0,
															 0,
															 0});
			this.xTiles.Minimum = new System.Decimal(new int[] {
															 1,
															 0,
															 0,
															 0});
			this.xTiles.Name = "xTiles";
			this.xTiles.Size = new System.Drawing.Size(48, 20);
			this.xTiles.TabIndex = 24;
			this.xTiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.xTiles.Value = new System.Decimal(new int[] {
														   1,
														   0,
														   0,
														   0});
			this.xTiles.ValueChanged += new System.EventHandler(this.xTiles_ValueChanged);
			// 
			// yTiles
			// 
			this.yTiles.Location = new System.Drawing.Point(584, 424);
			this.yTiles.Maximum = new System.Decimal(new int[] {
															20,
															0,
															0,
															0});
			this.yTiles.Minimum = new System.Decimal(new int[] {
															1,
															0,
															0,
															0});
			this.yTiles.Name = "yTiles";
			this.yTiles.Size = new System.Drawing.Size(48, 20);
			this.yTiles.TabIndex = 25;
			this.yTiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.yTiles.Value = new System.Decimal(new int[] {
														  1,
														  0,
														  0,
														  0});
			this.yTiles.ValueChanged += new System.EventHandler(this.yTiles_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 416);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 32);
			this.label3.TabIndex = 26;
			this.label3.Text = "horizontal images:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(488, 416);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 32);
			this.label4.TabIndex = 27;
			this.label4.Text = "vertical images:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// resultPreview
			// 
			this.resultPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.resultPreview.Location = new System.Drawing.Point(344, 32);
			this.resultPreview.Name = "resultPreview";
			this.resultPreview.Size = new System.Drawing.Size(288, 384);
			this.resultPreview.TabIndex = 28;
			this.resultPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.resultPreview_MouseUp);
			// 
			// butStorePath
			// 
			this.butStorePath.Location = new System.Drawing.Point(184, 464);
			this.butStorePath.Name = "butStorePath";
			this.butStorePath.Size = new System.Drawing.Size(304, 24);
			this.butStorePath.TabIndex = 29;
			this.butStorePath.Text = "<same as first source-image>";
			this.butStorePath.Click += new System.EventHandler(this.butStorePath_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(48, 464);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 30;
			this.label5.Text = "Store split-images here:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// basName
			// 
			this.basName.Location = new System.Drawing.Point(184, 488);
			this.basName.Name = "basName";
			this.basName.Size = new System.Drawing.Size(304, 20);
			this.basName.TabIndex = 31;
			this.basName.Text = "";
			this.basName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(48, 488);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 24);
			this.label6.TabIndex = 32;
			this.label6.Text = "Basic name:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butAnimateResult
			// 
			this.butAnimateResult.Location = new System.Drawing.Point(536, 8);
			this.butAnimateResult.Name = "butAnimateResult";
			this.butAnimateResult.Size = new System.Drawing.Size(96, 24);
			this.butAnimateResult.TabIndex = 33;
			this.butAnimateResult.Text = "animate Result";
			this.butAnimateResult.Click += new System.EventHandler(this.butAnimateResult_Click);
			// 
			// labSelectTiles
			// 
			this.labSelectTiles.Location = new System.Drawing.Point(504, 456);
			this.labSelectTiles.Name = "labSelectTiles";
			this.labSelectTiles.Size = new System.Drawing.Size(128, 64);
			this.labSelectTiles.TabIndex = 34;
			this.labSelectTiles.Text = "Click at a tile to change selection / deselection. Grayed out tiles will not get " +
				"exported.";
			this.labSelectTiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplitImageCreator
			// 
			this.AcceptButton = this.butDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(642, 568);
			this.Controls.Add(this.labSelectTiles);
			this.Controls.Add(this.butAnimateResult);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.basName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.butStorePath);
			this.Controls.Add(this.resultPreview);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.yTiles);
			this.Controls.Add(this.xTiles);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.originalPreview);
			this.Controls.Add(this.butSetImage);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplitImageCreator";
			this.Text = "SplitImageCreator";
			((System.ComponentModel.ISupportInitialize)(this.xTiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yTiles)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// select a gapi image creator result as source image.
		/// </summary>
		private void butSetImage_Click(object sender, System.EventArgs e)
		{
			// if a previous image exists, show this last setting
			if(originalImage != null)
				imageCreator.reset(originalImage);
			else
				imageCreator.reset();

			// show dialog if not aborted.
			if(imageCreator.ShowDialog() == DialogResult.OK) {
				// Reset before makeSplit because the new image may have fewer frames than the old
				// one.
				currentSplitIndex = 0 ;
				originalImage = imageCreator.getGAPIimageSaver();

				// determine width and height while creating a fake first image to do so.
				Bitmap b = new Bitmap(originalImage.PicPaths[0]);
				originalImage.Width = (ushort) b.Width ;
				originalImage.Height = (ushort) b.Height ;
				
				// show the original image.
				originalPreview.Image = originalImage.getBitmap();
				
				// Must run before updateSplitPanel, which reads splits and takeIt.
				makeSplit();
				updateSplitPanel();
			}	
		}
		
		/// <summary>
		/// Each frame is stretched, ignoring aspect ratio, to w*TILE_SIZE by h*TILE_SIZE and then
		/// cut into TILE_SIZE squares. For example, w=3 and h=2 give 6 tiles per frame, with cell
		/// (x=2, y=1) at index 5. Every call resets all selection flags to true.
		/// </summary>
		private void makeSplit()
		{
			int w = (int) xTiles.Value ;
			int h = (int) yTiles.Value ;
			
			if(originalImage == null)
				return ;
			
			splits = new Bitmap[originalImage.PicPaths.Length][];
			takeIt = new bool[w*h];
			Bitmap tmp ;
			int x,y ;
			Graphics g ;
			for(int p = 0 ; p < originalImage.PicPaths.Length ; p++) {
				// create as many arrays of bitmaps as there are images.
				splits[p] = new Bitmap[w*h];
				
				// create bitmap of original image, scaled to have width/height dividable by w/h
				tmp = new Bitmap(new Bitmap(originalImage.PicPaths[p]), w*Constants.TILE_SIZE, h*Constants.TILE_SIZE);
			
				// create the splitted images
				for(y=0;y<h;y++)
					for(x=0;x<w;x++) {
						splits[p][y*w+x] = new Bitmap((int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
						takeIt[y*w+x] = true ;
						g = Graphics.FromImage(splits[p][y*w+x]);
						g.DrawImage(tmp, 0, 0, new Rectangle(x*Constants.TILE_SIZE, y*Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE), GraphicsUnit.Pixel);
						g.Dispose();
					}	
			}
		}
		
		/// <summary>
		/// Draws the tiles of the current frame on their grid positions, with a black outline each,
		/// and lays a translucent gray square over deselected cells. The canvas has the preview's
		/// size, so cells beyond it are clipped.
		/// </summary>
		private void updateSplitPanel()
		{
			if(originalImage == null)
				return ;
			
			// create image showing the splits next to each other.
			Bitmap b = new Bitmap(resultPreview.Width, resultPreview.Height);
			Graphics g = Graphics.FromImage(b);
			for(int y = 0 ; y < (int)yTiles.Value ; y++)
				for(int x = 0 ; x < (int)xTiles.Value ; x++) {
					g.DrawImage(splits[currentSplitIndex][y*(int)xTiles.Value+x], x*Constants.TILE_SIZE, y*Constants.TILE_SIZE);
					g.DrawRectangle(Pens.Black, x*Constants.TILE_SIZE, y*Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
					if(!takeIt[y*(int)xTiles.Value+x])
						g.FillRectangle(new SolidBrush(Color.FromArgb(195, Color.Gray)), x*Constants.TILE_SIZE+1, y*Constants.TILE_SIZE+1, Constants.TILE_SIZE-1, Constants.TILE_SIZE-1);
				}
			
			g.Dispose();
			resultPreview.Image = b ;
			resultPreview.Invalidate();
		}

		/// <summary>
		/// Rebuilding resets every selection, so toggles made earlier are lost.
		/// </summary>
		private void xTiles_ValueChanged(object sender, System.EventArgs e)
		{
			makeSplit();
			updateSplitPanel();
		}

		private void yTiles_ValueChanged(object sender, System.EventArgs e)
		{
			makeSplit();
			updateSplitPanel();
		}

		/// <summary>
		/// Runs on the UI thread and sleeps between frames; Invalidate plus Update forces each
		/// repaint, because the message loop does not run during the loop.
		/// </summary>
		private void originalPreview_Click(object sender, System.EventArgs e)
		{
			if(originalImage == null)
				return ;
			
			for(int i = 0 ; i < originalImage.PicPaths.Length ; i++) {
				originalImage.update();
				originalPreview.Image = originalImage.getBitmap();
				originalPreview.Invalidate();
				originalPreview.Update();
				System.Threading.Thread.Sleep(Constants.ANIMATION_DELAY);
			}
		}

		/// <summary>
		/// butDone carries DialogResult OK, so the dialog closes as OK unless this handler switches
		/// it to Cancel.
		/// </summary>
		private void butDone_Click(object sender, System.EventArgs e)
		{
			// useless to continue if no image is set.
			if(originalImage == null) {
				DialogResult = DialogResult.Cancel ;
				return ;
			}
			
			// confirm
			if(MessageBox.Show(this, "New files will be created and possibly existing files overwritten! Confirm?", "confirm", MessageBoxButtons.OKCancel) 
			   != DialogResult.OK) {
				DialogResult = DialogResult.Cancel ;
				return ;
			}
			
			// determine name and path
			string path = "" ;
			// A null Tag means no directory was picked, so the folder of the first source frame is
			// used.
			if(butStorePath.Tag == null)
				path = Path.GetDirectoryName(originalImage.PicPaths[0]);
			else
				path = (string) butStorePath.Tag ;
			string bn = "";
			if(basName.Text == null || basName.Text.Equals(""))
				bn = Path.GetFileNameWithoutExtension(originalImage.PicPaths[0]);
			else
				bn = basName.Text ;
			
			// count files selected to store
			int file = 0 ;
			// Selected cells are counted first so that gapiSplits can be sized exactly.
			for(int i = 0 ; i < (int) xTiles.Value * (int) yTiles.Value ; i++)
				if(takeIt[i])
					file++ ;
			
			gapiSplits = new GAPIimageSaver[file];

			// write images
			string[] pics ;
			Stream stream ;
			file = 0 ;
			for(int y = 0 ; y < (int) yTiles.Value ; y++)
				for(int x = 0 ; x < (int) xTiles.Value ; x++) 
					if(takeIt[y*(int)xTiles.Value+x]) {
						pics = new string[splits.Length];
						for(int p = 0 ; p < splits.Length ; p++) {
							// For base name "hero", frame 1, row 0 and column 2, the file is
							// "hero_1_0_2.png".
							pics[p] = path + Path.DirectorySeparatorChar + bn+ "_" + p + "_" + y + "_" + x + ".png" ;
							stream = File.Create(pics[p]);
							splits[p][y*(int)xTiles.Value+x].Save(stream, ImageFormat.Png);
							stream.Close();
						}
						gapiSplits[file] = new GAPIimageSaver((int) Constants.TILE_SIZE, (int) Constants.TILE_SIZE, pics);
						file++;
					}
		}

		/// <summary>
		/// A file dialog is used to pick a location and only the chosen file's directory is kept.
		/// Tag stores that path for butDone, separately from the button text.
		/// </summary>
		private void butStorePath_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fc = new OpenFileDialog();
			fc.RestoreDirectory = true;
			fc.CheckPathExists = true;
			fc.Title = "Select the directory to store the new files in";
       
			if (DialogResult.OK == fc.ShowDialog(this)) {
				butStorePath.Text = Path.GetDirectoryName(fc.FileName);
				butStorePath.Tag = Path.GetDirectoryName(fc.FileName);
			}
		}

		private void butAnimateResult_Click(object sender, System.EventArgs e)
		{
			if(originalImage == null)
				return ;
			
			// Advancing splits.Length times with wrap-around ends on the frame where it started.
			for(int i = 0 ; i < splits.Length ; i++) {
				currentSplitIndex++;
				currentSplitIndex %= splits.Length ;
				updateSplitPanel();
				resultPreview.Invalidate();
				resultPreview.Update();
				System.Threading.Thread.Sleep(Constants.ANIMATION_DELAY);
			}
		}

		private void resultPreview_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(takeIt == null)
				return ;
			// A click at e.X = 2*TILE_SIZE+5 falls in column 2. Clicks right of or below the grid
			// are ignored.
			int x = e.X / Constants.TILE_SIZE ;
			int y = e.Y / Constants.TILE_SIZE ;
			if(x >= (int)xTiles.Value)
				return ;
			if(y >= (int)yTiles.Value)
				return ;
			
			takeIt[y*(int)xTiles.Value+x] = ! takeIt[y* (int) xTiles.Value + x];
			updateSplitPanel();
		}
	}
}
