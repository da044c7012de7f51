/*
 * Provides two Windows Forms pieces for building an animation from image files. PicRowSetter keeps
 * an ordered list of picture paths and lays them out as a grid of tiles. Its vertical scrollbar
 * counts grid rows, and it raises PixChanged after pictures are added, set or cleared.
 * AnimationDialog hosts one PicRowSetter. It answers each change, or a click on the preview button
 * or box, by playing the pictures in order in a small preview label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PoRoBaEditor
{
	/// <summary>
	/// Shows a scrollable row of pictures that can be added or cleared.
	/// </summary>
	public class PicRowSetter : System.Windows.Forms.Control
	{
		/// <summary>
		/// Backing delegate for PixChanged; it stays null while no listener is attached.
		/// </summary>
		private PixChangedHandler c;
		/// <summary>
		/// Ordered picture file paths; index i appears at grid column i % xTiles, row i / xTiles.
		/// </summary>
		private ArrayList picPaths;
		private int imageSizeX;
		private int imageSizeY;
		private VScrollBar scrollBar;
		private Button addPix;
		private Button clear;
		/// <summary>
		/// Whole tiles that fit beside the scrollbar and above the buttons, set once in the
		/// constructor.
		/// </summary>
		private int xTiles;
		private int yTiles;
		private PicBuffer picBuffer;
		/// <summary>
		///  Notifies all Listeners that something has changed in the selection
		/// </summary>
		/// <event cref="PixChangedHandler">
		/// This event is triggered whenever a picture is added or removed from the existing picture row.
		/// </event>
		public event PixChangedHandler PixChanged {
			// Synchronized locks on the control instance, so concurrent subscribe and unsubscribe
			// calls do not lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { c += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { c -= value; }
		}

		public PicRowSetter(int width, int height, int imageSizeX, int imageSizeY) {
			this.Width = width;
			this.Height = height;
			this.picBuffer = new PicBuffer();
			picPaths = new ArrayList(5);
			this.imageSizeX = imageSizeX;
			this.imageSizeY = imageSizeY;
			// Integer division drops partial tiles, so imageSizeX and imageSizeY must be positive:
			// at 248 by 128 with 24-pixel images, (248-16)/24 = 9 columns and (128-16)/24 = 4
			// rows.
			xTiles = ( width - SCROLLBAR_WIDTH ) / imageSizeX;
			yTiles = ( height - BUTTON_HEIGHT ) / imageSizeY;
			this.BackColor = System.Drawing.Color.White;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TilePicShower_MouseDown);
			scrollBar = new VScrollBar();
			scrollBar.Location = new Point(width - SCROLLBAR_WIDTH,0);
			scrollBar.Size = new Size(SCROLLBAR_WIDTH,height);
			scrollBar.Minimum = 0;
			// The scrollbar value is the first visible grid row; its range stays at 0 until
			// pictures arrive.
			scrollBar.Maximum = 0;
			scrollBar.SmallChange = 1;
			scrollBar.LargeChange = 1;
			scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
			this.Controls.Add(scrollBar);
			addPix = new Button();
			addPix.Location = new Point(0,height - BUTTON_HEIGHT);
			// The two buttons share the strip under the grid, each half of the width left of the
			// scrollbar.
			addPix.Size = new Size((width - SCROLLBAR_WIDTH)/2,BUTTON_HEIGHT);
			addPix.BackColor = SystemColors.InactiveCaption;
			addPix.Text = "add pix";
			addPix.Click += new System.EventHandler(this.addPix_Click);
			this.Controls.Add(addPix);
			clear = new Button();
			clear.Location = new Point((width - SCROLLBAR_WIDTH)/2,height - BUTTON_HEIGHT);
			clear.Size = new Size((width - SCROLLBAR_WIDTH)/2,BUTTON_HEIGHT);
			clear.BackColor = SystemColors.InactiveCaption;
			clear.Text = "clear";
			clear.Click += new System.EventHandler(this.clear_Click);
			this.Controls.Add(clear);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// Draws through a new Graphics rather than e.Graphics, so the same routine also serves
			// scroll and mouse redraws.
			repaint();
		}
		/// <summary>
		///  Notifies all Listeners that something has changed in the selection
		/// </summary>
		public virtual void OnPixChanged() {
			if (c!=null) c();
		}

		/// <summary>
		///  Returns a Bitmap[] containing all pictures set as String
		/// </summary>
		public System.Drawing.Bitmap[] getPix() {
			// Pictures come back at Constants.TILE_SIZE in both directions, not at the display
			// size used by repaint.
			Bitmap[] ret = new Bitmap[picPaths.Count];
			for (int i = 0;i< picPaths.Count; i++) {
				ret[i] = (Bitmap)picBuffer.getPic((String)picPaths[i], Constants.TILE_SIZE, Constants.TILE_SIZE);
			}
			return ret;
		}

		/// <summary>
		///  Returns a String[] containing all picture-names
		/// </summary>
		public String[] getPicPaths() {
			String[] ret = new String[picPaths.Count];
			for (int i = 0;i< picPaths.Count; i++) {
				ret[i] = (String)picPaths[i];
			}
			return ret;
		}
		/// <summary>
		/// Sets the PicRowSetter's pictures to picNames
		/// </summary>
		/// <param name="nuPicPaths">
		/// The picture paths to set the picturerow to.
		/// </param>
		public void setPicPaths(String[] nuPicPaths) {
			// Builds a new list from nuPicPaths, which must not be null; later changes to that
			// array do not reach this control.
			picPaths = new ArrayList(5);
			for (int i = 0; i<nuPicPaths.Length;i++) {
				picPaths.Add(nuPicPaths[i]);
			}
			// Gives the last first-visible row that still fills the view: 50 pictures, 9 columns
			// and 4 rows give 50/9 - 4 + 1 = 2. The result is clamped to 0 when everything fits.
			this.scrollBar.Maximum = Math.Max(picPaths.Count/xTiles - yTiles + 1,0);
			this.update();
			this.OnPixChanged();
		}
		/// <summary>
		/// repaints the picture row.
		/// </summary>
		public void update() {
			repaint();
		}

		private void repaint() {
			Graphics g = this.CreateGraphics();
			// Blanks only the area left of the scrollbar, so tiles from a longer previous list
			// disappear.
			g.FillRectangle(new SolidBrush(Color.White),0,0,Width-SCROLLBAR_WIDTH,Height);
			for (int y = 0; y< yTiles; y++) {
				for (int x = 0; x<xTiles; x++) {
					// break leaves only the inner loop; every later row also starts past the end
					// and breaks at once.
					if (coordinateToIndex(x,y)>=picPaths.Count) break;
					g.DrawImage(picBuffer.getPic((String)picPaths[coordinateToIndex(x,y)], imageSizeX,imageSizeY),x*imageSizeX,y*imageSizeY,imageSizeX,imageSizeY);
				}
			}
			g.Dispose();
		}

		private int coordinateToIndex(int x,int y) {
			// Scrolling by one row shifts every index by xTiles: with value 1 and 9 columns, tile
			// (2,0) shows picture 11.
			return ((scrollBar.Value + y)*xTiles)+x;
		}

		private CoordinateSaver indexToCoordinate(int index) {
			return new CoordinateSaver((short)(index%xTiles),(short)(index/xTiles));
		}
		private void scrollBar_ValueChanged(object sender, System.EventArgs e) {
			repaint();
		}

		private void TilePicShower_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			repaint();
		}


		private void addPix_Click(object sender, System.EventArgs e) {
			OpenFileDialog path = new OpenFileDialog();
			path.Title = "select a picture";
			path.Filter = ".jpg|*.jpg|.png .gif|*.png;*.gif";
			path.Multiselect = true;
			if (path.ShowDialog() ==  DialogResult.OK) {
				if (path.FileNames == null) return;
				// Appends the chosen files in reverse of the order the dialog returns them.
				for (int i = path.FileNames.Length - 1 ; i >=0 ; i--) {
					picPaths.Add(path.FileNames[i]);
				}
			} else {
				return;
			}
			// Uses the same scroll-range formula as setPicPaths, recomputed for the longer list.
			this.scrollBar.Maximum = Math.Max(picPaths.Count/xTiles - yTiles + 1,0);
			repaint();
			this.OnPixChanged();
		}
		private void clear_Click(object sender, System.EventArgs e) {
			// Starts an empty list, so repaint shows a blank grid and listeners see zero pictures.
			picPaths = new ArrayList(5);
			repaint();
			this.OnPixChanged();
		}
		/// <summary>
		/// Pixel width of the scrollbar and height of the button strip, used in all layout and
		/// tile-count math.
		/// </summary>
		private static int SCROLLBAR_WIDTH = 16;
		private static int BUTTON_HEIGHT = 16;
	}

	/// <summary>
	/// Dialog to put together and preview an animation.
	/// </summary>
	public class AnimationDialog : System.Windows.Forms.Form
	{
		private PicRowSetter picRowSelector;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox createAnimationGroupBox;
		private System.Windows.Forms.Button previewButton;
		private System.Windows.Forms.Label previewBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public AnimationDialog(int imageSizeX , int imageSizeY)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The row sits inside the group box at 248 by 128 pixels; the image size decides how
			// many tiles fit.
			this.picRowSelector = new PicRowSetter(248,128,imageSizeX,imageSizeY);
			picRowSelector.Location = new Point(8,16);
			picRowSelector.PixChanged += new PixChangedHandler(picRowSelector_PixChanged);
			this.createAnimationGroupBox.Controls.Add(picRowSelector);

			// Enter triggers OK and Escape triggers Cancel.
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}
		/// <summary>
		/// Returns the paths in the picture row at call time, for example after ShowDialog returns
		/// OK.
		/// </summary>
		public String[] getPicPaths() {
			return picRowSelector.getPicPaths();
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
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.createAnimationGroupBox = new System.Windows.Forms.GroupBox();
			this.previewBox = new System.Windows.Forms.Label();
			this.previewButton = new System.Windows.Forms.Button();
			this.createAnimationGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(88, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 32);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(184, 200);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(80, 32);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			// 
			// createAnimationGroupBox
			// 
			this.createAnimationGroupBox.Controls.Add(this.previewBox);
			this.createAnimationGroupBox.Controls.Add(this.previewButton);
			this.createAnimationGroupBox.Location = new System.Drawing.Point(0, 0);
			this.createAnimationGroupBox.Name = "createAnimationGroupBox";
			this.createAnimationGroupBox.Size = new System.Drawing.Size(264, 192);
			this.createAnimationGroupBox.TabIndex = 2;
			this.createAnimationGroupBox.TabStop = false;
			this.createAnimationGroupBox.Text = "Create an animation";
			// 
			// previewBox
			// 
			this.previewBox.BackColor = System.Drawing.SystemColors.Window;
			this.previewBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.previewBox.Location = new System.Drawing.Point(200, 160);
			this.previewBox.Name = "previewBox";
			this.previewBox.Size = new System.Drawing.Size(25, 25);
			this.previewBox.TabIndex = 1;
			this.previewBox.Click += new System.EventHandler(this.previewBox_Click);
			// 
			// previewButton
			// 
			this.previewButton.Location = new System.Drawing.Point(16, 160);
			this.previewButton.Name = "previewButton";
			this.previewButton.Size = new System.Drawing.Size(168, 24);
			this.previewButton.TabIndex = 0;
			this.previewButton.Text = "showPreview";
			this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
			// 
			// AnimationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 246);
			this.ControlBox = false;
			this.Controls.Add(this.createAnimationGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AnimationDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "AnimationDialog";
			this.TopMost = true;
			this.createAnimationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void okButton_Click(object sender, System.EventArgs e) {
			// Setting DialogResult lets a ShowDialog caller tell OK apart from a cancelled dialog.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void previewButton_Click(object sender, System.EventArgs e) {

			showPreview();
		}

		private void picRowSelector_PixChanged() {
			// Each change in the picture row replays the preview straight away.
			showPreview();
		}

		private void showPreview() {
			// Plays the frames on the calling UI thread. Each frame is drawn into a 24 by 24 area
			// and held for 200 ms, so 10 pictures take about two seconds.
			Bitmap[] showPix = picRowSelector.getPix();
			// The fill color is the row's background, white as set in its constructor.
			Brush brush = new SolidBrush(picRowSelector.BackColor);
			for (int i = 0;i<showPix.Length;i++) {
				// A fresh Graphics is created for each frame and disposed right after drawing.
				Graphics g = previewBox.CreateGraphics();
				g.FillRectangle(brush,0,0,24,24);
				g.DrawImage(showPix[i],0,0,24,24);
				g.Dispose();
				System.Threading.Thread.Sleep(200);
			}

			// Ends by clearing the box to the background, so no frame stays visible.
			Graphics gr = previewBox.CreateGraphics();
			gr.FillRectangle(brush,0,0,24,24);
			gr.Dispose();
		}

		private void previewBox_Click(object sender, System.EventArgs e) {
			// Clicking the preview box replays the animation, just as the button does.
			showPreview();
		}
	}
}
