using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace PoRoBaEditor
{
	public class RichTextCreator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox resultGroup;
		private System.Windows.Forms.Button butUpdateResult;
		private System.Windows.Forms.Panel resultPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox imagesListBox;
		private System.Windows.Forms.GroupBox imageStyleGroup;
		private System.Windows.Forms.RadioButton imageLeft;
		private System.Windows.Forms.RadioButton imageRight;
		private System.Windows.Forms.RadioButton imageCentered;
		private System.Windows.Forms.RadioButton imageBackground;
		private System.Windows.Forms.RadioButton imageFloat;
		private System.Windows.Forms.Button butAddImage;
		private System.Windows.Forms.Button butAddColor;
		private System.Windows.Forms.Button butAddFont;
		private System.Windows.Forms.Button butInsertImage;
		private System.Windows.Forms.Button butInsertColor;
		private System.Windows.Forms.Button butInsertFont;
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.GroupBox usedSizesGroup;
		private System.Windows.Forms.Button butSizeBriefing;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button butAnimate;
		private System.Windows.Forms.VScrollBar resultScrollBar;
		private System.Windows.Forms.ListBox fontsListBox;
		private System.Windows.Forms.TextBox textInput;
		private System.Windows.Forms.Button butStopAnimation;

		private GAPIrichTextSaver richTextSaver;
		private int yOffset		=	0;
		private Thread animaThread;
		private bool animating	=	false;
		private NumericUpDown resultWidth;
		private NumericUpDown resultHeight;
		private CheckBox scroll;
		private Button butClear;
		private RichTextBox richTextBox1;
		private ColorListBox colorListBox;
		
		public RichTextCreator()
		{
			//
			// required for Windows Form Designer support
			//
			InitializeComponent();

			myInitialize();
			
			richTextSaver					=	new GAPIrichTextSaver();
			richTextSaver.taggedText		=	textInput.Text;
		}
		
		public RichTextCreator(GAPIrichTextSaver source)
		{
			//
			// required for Windows Form Designer support
			//
			InitializeComponent();

			myInitialize();

			this.richTextSaver				=	source.clone();
			textInput.Text					=	this.richTextSaver.taggedText;

			for (int c = 0; c < richTextSaver.colors.Count; c++)
			{
				this.colorListBox.addColor((GAPIcolorSaver) richTextSaver.colors[c]);	
			}
			
			for (int c = 0; c < richTextSaver.images.Count; c++)
			{
				this.imagesListBox.Items.Add((GAPIimageSaver) richTextSaver.images[c]);	
			}

			for (int c = 0; c < richTextSaver.fonts.Count; c++)
			{
				this.fontsListBox.Items.Add(Path.GetFileNameWithoutExtension( ((GAPIfontSaver) richTextSaver.fonts[c]).fontPath));	
			}
		}
		private void myInitialize()
		{
			animaThread					=	new Thread(new ThreadStart(this.animate));
			this.colorListBox			=	new ColorListBox(176, 251);
			this.colorListBox.Location	=	new Point(624,8);
			this.colorListBox.DoubleClick	+=	new EventHandler(this.colorListBox_DoubleClick);
			this.Controls.Add(this.colorListBox);
			this.AcceptButton			=	butDone;
			this.CancelButton			=	butCancel;
		}
		
		
		public GAPIrichTextSaver getRichTextSaver()
		{
			return richTextSaver;
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (animaThread.IsAlive)
			{
				animating			=	false;
				animaThread.Join(500);
			}

			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (animaThread.IsAlive)
			{
				animating			=	false;
				animaThread.Join(500);
			}

			base.OnClosing (e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			animating = false;

			base.OnDeactivate (e);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RichTextCreator));
			this.resultGroup = new System.Windows.Forms.GroupBox();
			this.scroll = new System.Windows.Forms.CheckBox();
			this.resultHeight = new System.Windows.Forms.NumericUpDown();
			this.resultWidth = new System.Windows.Forms.NumericUpDown();
			this.butStopAnimation = new System.Windows.Forms.Button();
			this.butAnimate = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.resultPanel = new System.Windows.Forms.Panel();
			this.resultScrollBar = new System.Windows.Forms.VScrollBar();
			this.butUpdateResult = new System.Windows.Forms.Button();
			this.textInput = new System.Windows.Forms.TextBox();
			this.imagesListBox = new System.Windows.Forms.ListBox();
			this.imageStyleGroup = new System.Windows.Forms.GroupBox();
			this.imageFloat = new System.Windows.Forms.RadioButton();
			this.imageBackground = new System.Windows.Forms.RadioButton();
			this.imageCentered = new System.Windows.Forms.RadioButton();
			this.imageRight = new System.Windows.Forms.RadioButton();
			this.imageLeft = new System.Windows.Forms.RadioButton();
			this.butAddImage = new System.Windows.Forms.Button();
			this.butAddColor = new System.Windows.Forms.Button();
			this.fontsListBox = new System.Windows.Forms.ListBox();
			this.butAddFont = new System.Windows.Forms.Button();
			this.butInsertImage = new System.Windows.Forms.Button();
			this.butInsertColor = new System.Windows.Forms.Button();
			this.butInsertFont = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.usedSizesGroup = new System.Windows.Forms.GroupBox();
			this.butSizeBriefing = new System.Windows.Forms.Button();
			this.butClear = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.resultGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultWidth)).BeginInit();
			this.imageStyleGroup.SuspendLayout();
			this.usedSizesGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// resultGroup
			// 
			this.resultGroup.Controls.Add(this.scroll);
			this.resultGroup.Controls.Add(this.resultHeight);
			this.resultGroup.Controls.Add(this.resultWidth);
			this.resultGroup.Controls.Add(this.butStopAnimation);
			this.resultGroup.Controls.Add(this.butAnimate);
			this.resultGroup.Controls.Add(this.label2);
			this.resultGroup.Controls.Add(this.label1);
			this.resultGroup.Controls.Add(this.resultPanel);
			this.resultGroup.Controls.Add(this.resultScrollBar);
			this.resultGroup.Controls.Add(this.butUpdateResult);
			this.resultGroup.Location = new System.Drawing.Point(256, 264);
			this.resultGroup.Name = "resultGroup";
			this.resultGroup.Size = new System.Drawing.Size(304, 440);
			this.resultGroup.TabIndex = 0;
			this.resultGroup.TabStop = false;
			this.resultGroup.Text = "This is what you get:";
			// 
			// scroll
			// 
			this.scroll.Checked = true;
			this.scroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.scroll.Location = new System.Drawing.Point(144, 384);
			this.scroll.Name = "scroll";
			this.scroll.Size = new System.Drawing.Size(56, 24);
			this.scroll.TabIndex = 9;
			this.scroll.Text = "scroll";
			// 
			// resultHeight
			// 
			this.resultHeight.Location = new System.Drawing.Point(248, 408);
			this.resultHeight.Maximum = new decimal(new int[] {
																  320,
																  0,
																  0,
																  0});
			this.resultHeight.Minimum = new decimal(new int[] {
																  10,
																  0,
																  0,
																  0});
			this.resultHeight.Name = "resultHeight";
			this.resultHeight.Size = new System.Drawing.Size(48, 20);
			this.resultHeight.TabIndex = 8;
			this.resultHeight.Value = new decimal(new int[] {
																230,
																0,
																0,
																0});
			this.resultHeight.ValueChanged += new System.EventHandler(this.resultHeight_ValueChanged);
			// 
			// resultWidth
			// 
			this.resultWidth.Location = new System.Drawing.Point(248, 384);
			this.resultWidth.Maximum = new decimal(new int[] {
																 240,
																 0,
																 0,
																 0});
			this.resultWidth.Minimum = new decimal(new int[] {
																 10,
																 0,
																 0,
																 0});
			this.resultWidth.Name = "resultWidth";
			this.resultWidth.Size = new System.Drawing.Size(48, 20);
			this.resultWidth.TabIndex = 7;
			this.resultWidth.Value = new decimal(new int[] {
															   200,
															   0,
															   0,
															   0});
			// 
			// butStopAnimation
			// 
			this.butStopAnimation.Location = new System.Drawing.Point(16, 408);
			this.butStopAnimation.Name = "butStopAnimation";
			this.butStopAnimation.Size = new System.Drawing.Size(120, 24);
			this.butStopAnimation.TabIndex = 6;
			this.butStopAnimation.Text = "stop animation";
			this.butStopAnimation.Click += new System.EventHandler(this.butStopAnimation_Click);
			// 
			// butAnimate
			// 
			this.butAnimate.Location = new System.Drawing.Point(16, 384);
			this.butAnimate.Name = "butAnimate";
			this.butAnimate.Size = new System.Drawing.Size(120, 24);
			this.butAnimate.TabIndex = 5;
			this.butAnimate.Text = "show animated";
			this.butAnimate.Click += new System.EventHandler(this.butAnimate_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 408);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "height:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(208, 384);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "width:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// resultPanel
			// 
			this.resultPanel.BackColor = System.Drawing.Color.DimGray;
			this.resultPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.resultPanel.Location = new System.Drawing.Point(8, 16);
			this.resultPanel.Name = "resultPanel";
			this.resultPanel.Size = new System.Drawing.Size(264, 328);
			this.resultPanel.TabIndex = 0;
			this.resultPanel.Click += new System.EventHandler(this.resultPanel_Click);
			// 
			// resultScrollBar
			// 
			this.resultScrollBar.LargeChange = 1;
			this.resultScrollBar.Location = new System.Drawing.Point(272, 16);
			this.resultScrollBar.Maximum = 8000;
			this.resultScrollBar.Minimum = -220;
			this.resultScrollBar.Name = "resultScrollBar";
			this.resultScrollBar.Size = new System.Drawing.Size(24, 328);
			this.resultScrollBar.TabIndex = 0;
			this.resultScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.resultScrollBar_Scroll);
			// 
			// butUpdateResult
			// 
			this.butUpdateResult.Location = new System.Drawing.Point(8, 352);
			this.butUpdateResult.Name = "butUpdateResult";
			this.butUpdateResult.Size = new System.Drawing.Size(288, 24);
			this.butUpdateResult.TabIndex = 1;
			this.butUpdateResult.Text = "update preview";
			this.butUpdateResult.Click += new System.EventHandler(this.butUpdateResult_Click);
			// 
			// textInput
			// 
			this.textInput.AcceptsReturn = true;
			this.textInput.AcceptsTab = true;
			this.textInput.Location = new System.Drawing.Point(256, 0);
			this.textInput.Multiline = true;
			this.textInput.Name = "textInput";
			this.textInput.Size = new System.Drawing.Size(304, 264);
			this.textInput.TabIndex = 2;
			this.textInput.Text = "enter your text here! Click on the surrounding buttons to use richText-Features" +
				", so tags will be inserted automatically. do _not_ edit these tags manually, but" +
				" delete them completely!";
			// 
			// imagesListBox
			// 
			this.imagesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.imagesListBox.ItemHeight = 25;
			this.imagesListBox.Location = new System.Drawing.Point(8, 0);
			this.imagesListBox.Name = "imagesListBox";
			this.imagesListBox.Size = new System.Drawing.Size(176, 329);
			this.imagesListBox.TabIndex = 3;
			this.imagesListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.imagesListBox_DrawItem);
			this.imagesListBox.DoubleClick += new System.EventHandler(this.imagesListBox_DoubleClick);
			// 
			// imageStyleGroup
			// 
			this.imageStyleGroup.Controls.Add(this.imageFloat);
			this.imageStyleGroup.Controls.Add(this.imageBackground);
			this.imageStyleGroup.Controls.Add(this.imageCentered);
			this.imageStyleGroup.Controls.Add(this.imageRight);
			this.imageStyleGroup.Controls.Add(this.imageLeft);
			this.imageStyleGroup.Location = new System.Drawing.Point(8, 368);
			this.imageStyleGroup.Name = "imageStyleGroup";
			this.imageStyleGroup.Size = new System.Drawing.Size(176, 160);
			this.imageStyleGroup.TabIndex = 4;
			this.imageStyleGroup.TabStop = false;
			this.imageStyleGroup.Text = "insertion-Style";
			// 
			// imageFloat
			// 
			this.imageFloat.Location = new System.Drawing.Point(24, 112);
			this.imageFloat.Name = "imageFloat";
			this.imageFloat.Size = new System.Drawing.Size(88, 24);
			this.imageFloat.TabIndex = 4;
			this.imageFloat.Text = "floating";
			// 
			// imageBackground
			// 
			this.imageBackground.Location = new System.Drawing.Point(24, 88);
			this.imageBackground.Name = "imageBackground";
			this.imageBackground.Size = new System.Drawing.Size(88, 24);
			this.imageBackground.TabIndex = 3;
			this.imageBackground.Text = "background";
			// 
			// imageCentered
			// 
			this.imageCentered.Location = new System.Drawing.Point(24, 64);
			this.imageCentered.Name = "imageCentered";
			this.imageCentered.Size = new System.Drawing.Size(88, 24);
			this.imageCentered.TabIndex = 2;
			this.imageCentered.Text = "centered";
			this.imageCentered.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imageRight
			// 
			this.imageRight.Location = new System.Drawing.Point(24, 40);
			this.imageRight.Name = "imageRight";
			this.imageRight.Size = new System.Drawing.Size(88, 24);
			this.imageRight.TabIndex = 1;
			this.imageRight.Text = "right";
			this.imageRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// imageLeft
			// 
			this.imageLeft.Checked = true;
			this.imageLeft.Location = new System.Drawing.Point(24, 16);
			this.imageLeft.Name = "imageLeft";
			this.imageLeft.Size = new System.Drawing.Size(88, 24);
			this.imageLeft.TabIndex = 0;
			this.imageLeft.TabStop = true;
			this.imageLeft.Text = "left";
			// 
			// butAddImage
			// 
			this.butAddImage.Location = new System.Drawing.Point(8, 328);
			this.butAddImage.Name = "butAddImage";
			this.butAddImage.Size = new System.Drawing.Size(176, 32);
			this.butAddImage.TabIndex = 5;
			this.butAddImage.Text = "add Image";
			this.butAddImage.Click += new System.EventHandler(this.butAddImage_Click);
			// 
			// butAddColor
			// 
			this.butAddColor.Location = new System.Drawing.Point(624, 264);
			this.butAddColor.Name = "butAddColor";
			this.butAddColor.Size = new System.Drawing.Size(176, 32);
			this.butAddColor.TabIndex = 7;
			this.butAddColor.Text = "add (animated) Colors";
			this.butAddColor.Click += new System.EventHandler(this.butAddColor_Click);
			// 
			// fontsListBox
			// 
			this.fontsListBox.Location = new System.Drawing.Point(624, 320);
			this.fontsListBox.Name = "fontsListBox";
			this.fontsListBox.Size = new System.Drawing.Size(176, 329);
			this.fontsListBox.TabIndex = 8;
			this.fontsListBox.DoubleClick += new System.EventHandler(this.fontsListBox_DoubleClick);
			// 
			// butAddFont
			// 
			this.butAddFont.Location = new System.Drawing.Point(624, 648);
			this.butAddFont.Name = "butAddFont";
			this.butAddFont.Size = new System.Drawing.Size(176, 32);
			this.butAddFont.TabIndex = 9;
			this.butAddFont.Text = "add Font";
			this.butAddFont.Click += new System.EventHandler(this.butAddFont_Click);
			// 
			// butInsertImage
			// 
			this.butInsertImage.Location = new System.Drawing.Point(184, 136);
			this.butInsertImage.Name = "butInsertImage";
			this.butInsertImage.Size = new System.Drawing.Size(72, 56);
			this.butInsertImage.TabIndex = 11;
			this.butInsertImage.Text = "insert selected image";
			this.butInsertImage.Click += new System.EventHandler(this.butInsertImage_Click);
			// 
			// butInsertColor
			// 
			this.butInsertColor.Location = new System.Drawing.Point(560, 136);
			this.butInsertColor.Name = "butInsertColor";
			this.butInsertColor.Size = new System.Drawing.Size(64, 56);
			this.butInsertColor.TabIndex = 12;
			this.butInsertColor.Text = "insert selected Color";
			this.butInsertColor.Click += new System.EventHandler(this.butInsertColor_Click);
			// 
			// butInsertFont
			// 
			this.butInsertFont.Location = new System.Drawing.Point(560, 416);
			this.butInsertFont.Name = "butInsertFont";
			this.butInsertFont.Size = new System.Drawing.Size(64, 56);
			this.butInsertFont.TabIndex = 13;
			this.butInsertFont.Text = "insert selected Font";
			this.butInsertFont.Click += new System.EventHandler(this.butInsertFont_Click);
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.ForestGreen;
			this.butDone.Location = new System.Drawing.Point(472, 712);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(192, 32);
			this.butDone.TabIndex = 14;
			this.butDone.Text = "Done!";
			this.butDone.UseVisualStyleBackColor = false;
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(264, 712);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(192, 32);
			this.butCancel.TabIndex = 15;
			this.butCancel.Text = "cancel";
			this.butCancel.UseVisualStyleBackColor = false;
			// 
			// usedSizesGroup
			// 
			this.usedSizesGroup.Controls.Add(this.butSizeBriefing);
			this.usedSizesGroup.Location = new System.Drawing.Point(80, 544);
			this.usedSizesGroup.Name = "usedSizesGroup";
			this.usedSizesGroup.Size = new System.Drawing.Size(176, 72);
			this.usedSizesGroup.TabIndex = 16;
			this.usedSizesGroup.TabStop = false;
			this.usedSizesGroup.Text = "inGame used sizes";
			// 
			// butSizeBriefing
			// 
			this.butSizeBriefing.BackColor = System.Drawing.SystemColors.Control;
			this.butSizeBriefing.Location = new System.Drawing.Point(6, 27);
			this.butSizeBriefing.Name = "butSizeBriefing";
			this.butSizeBriefing.Size = new System.Drawing.Size(160, 37);
			this.butSizeBriefing.TabIndex = 0;
			this.butSizeBriefing.Text = "briefings";
			this.butSizeBriefing.UseVisualStyleBackColor = false;
			this.butSizeBriefing.Click += new System.EventHandler(this.butSizeBriefing_Click);
			// 
			// butClear
			// 
			this.butClear.Location = new System.Drawing.Point(704, 688);
			this.butClear.Name = "butClear";
			this.butClear.Size = new System.Drawing.Size(96, 56);
			this.butClear.TabIndex = 17;
			this.butClear.Text = "clear";
			this.butClear.Click += new System.EventHandler(this.butClear_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Enabled = false;
			this.richTextBox1.Location = new System.Drawing.Point(8, 622);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(238, 116);
			this.richTextBox1.TabIndex = 18;
			this.richTextBox1.Text = @"Use the controls on the surrounding to add/edit colors, fonts and images. your new content will automatically be converted into a style tag, which will be inserted into your text. DO NOT EDIT them manually! either complete delete them, or use the respective surrounding control. To insert a style tag into your text, just click into the text window and then press the right insert button.";
			// 
			// RichTextCreator
			// 
			this.AcceptButton = this.butDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(808, 750);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.butClear);
			this.Controls.Add(this.usedSizesGroup);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.Controls.Add(this.butInsertFont);
			this.Controls.Add(this.butInsertColor);
			this.Controls.Add(this.butInsertImage);
			this.Controls.Add(this.butAddFont);
			this.Controls.Add(this.fontsListBox);
			this.Controls.Add(this.butAddColor);
			this.Controls.Add(this.butAddImage);
			this.Controls.Add(this.imageStyleGroup);
			this.Controls.Add(this.imagesListBox);
			this.Controls.Add(this.textInput);
			this.Controls.Add(this.resultGroup);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RichTextCreator";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "RichTextCreator";
			this.resultGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resultHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultWidth)).EndInit();
			this.imageStyleGroup.ResumeLayout(false);
			this.usedSizesGroup.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void butAddColor_Click(object sender, System.EventArgs e)
		{
			GAPIcolorCreator creator	=	new GAPIcolorCreator();
			if(creator.ShowDialog() == DialogResult.OK)
			{
				if (colorListBox.addColor(creator.getGAPIcolor()))
				{
					richTextSaver.colors.Add(creator.getGAPIcolor());
				}
				else
				{
					MessageBox.Show("this color was already created!");
				}
			}
		}
		private void butInsertColor_Click(object sender, System.EventArgs e)
		{
			if (colorListBox.getSelectedIndex() >= 0)
			{
				StringBuilder temp			=	new StringBuilder(textInput.Text);
				temp.Insert(textInput.SelectionStart, "<col|" + colorListBox.getSelectedIndex() + ">");
				this.textInput.Text			=	temp.ToString();
				
				this.updateResult();
			}
			else
			{
				MessageBox.Show("Select color first!");
			}
		}
		private void butInsertFont_Click(object sender, System.EventArgs e)
		{
			if (fontsListBox.SelectedIndex >= 0)
			{
				StringBuilder temp		=	new StringBuilder(textInput.Text);
				temp.Insert(textInput.SelectionStart, "<fnt|" + fontsListBox.SelectedIndex + ">");
				this.textInput.Text		=	temp.ToString();
				
				this.updateResult();
			}
			else
			{
				MessageBox.Show("Select Font first");
			}
		}
		private void butInsertImage_Click(object sender, System.EventArgs e)
		{
			string style		=	"";
			if(imageLeft.Checked)
				style			=	"lef";
			else if(imageRight.Checked)
				style			=	"rig";
			else if(imageCentered.Checked)
				style			=	"cen";
			else if(imageBackground.Checked)
				style			=	"bac";
			else if(imageFloat.Checked)
				style			=	"flo";
			
			if(style.Equals("")) return;
			
			
			if (imagesListBox.SelectedIndex >= 0)
			{
				StringBuilder temp		=	new StringBuilder(textInput.Text);
				temp.Insert(textInput.SelectionStart, "<" + style + "|" + imagesListBox.SelectedIndex + ">");
				textInput.Text			=	temp.ToString();
				
				this.updateResult();
			}
			else
			{
				MessageBox.Show("Select image first");
			}
		}
		private void butUpdateResult_Click(object sender, System.EventArgs e)
		{
			updateResult();
		}
		private void butAddFont_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog		=	new OpenFileDialog();
			dialog.Title				=	"select a font";
			dialog.Filter				=	".pft|*.pft";
			dialog.Multiselect			=	false;
			
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				if (dialog.FileName == null) return;
				
				string name				=	Path.GetFileNameWithoutExtension(dialog.FileName);
				for (int c = 0; c < fontsListBox.Items.Count; c++)
				{
					if (name.Equals((string) fontsListBox.Items[c]))
					{
						MessageBox.Show("this font is already in use!");
						return;
					}
				}
				
				this.richTextSaver.fonts.Add(new GAPIfontSaver(dialog.FileName));
				this.fontsListBox.Items.Add(name);
			}
		}
		private void butAddImage_Click(object sender, System.EventArgs e)
		{
			GAPIimageCreator creator	=	new GAPIimageCreator();
			if(creator.ShowDialog() == DialogResult.OK)
			{
				GAPIimageSaver temp		=	creator.getGAPIimageSaver();  
				for (int c = 0 ; c < imagesListBox.Items.Count; c++)
				{
					if (temp.equals((GAPIimageSaver) imagesListBox.Items[c]))
					{
						MessageBox.Show("This image was already created!");
						return;
					}
				}
				richTextSaver.images.Add(temp);
				imagesListBox.Items.Add(temp);
			}
		}
		private void updateResult()
		{
			if (richTextSaver.fonts.Count <= 0)
			{
				MessageBox.Show("please add at least one font first!");
				return;
			}
			if (richTextSaver.colors.Count <= 0)
			{
				MessageBox.Show("please add at least one color first!");
				return;
			}
			
			int width					=	(int) resultWidth.Value;
			int height					=	(int) resultHeight.Value;
			Rectangle rect				=	new Rectangle((resultPanel.Width  - width ) / 2,
															(resultPanel.Height - height) / 2,
															width,
															height 										);
			
			this.richTextSaver.taggedText	=	textInput.Text;
			
			
			Bitmap temp					=	new Bitmap (resultPanel.Width, resultPanel.Height);
			Graphics tempGraphics		=	Graphics.FromImage(temp);
			
			SolidBrush backBrush		=	new SolidBrush(this.resultPanel.BackColor);
			Pen borderPen				=	new Pen(Brushes.Black);
			tempGraphics.FillRectangle(backBrush, 0, 0, this.resultPanel.Width, this.resultPanel.Height);
			tempGraphics.DrawRectangle(borderPen, rect.X -1, rect.Y - 1, rect.Width + 2, rect.Height +2);
			backBrush.Dispose();
			borderPen.Dispose();
			
			try
			{
				this.richTextSaver.paintYourselfAt(tempGraphics, rect, yOffset);
			}
			catch
			{
				animating				=	false;
				MessageBox.Show(	"Sorry, either you or me have messed up the tags :( please try to find the mistake"+
									" and try hitting \"updateResult\" then again!");
			}
			
			tempGraphics.Dispose();
			tempGraphics				=	this.resultPanel.CreateGraphics();
			tempGraphics.DrawImageUnscaled(temp, 0,0);
			tempGraphics.Dispose();
			temp.Dispose();
		}
		private void butAnimate_Click(object sender, System.EventArgs e)
		{
			if (scroll.Checked)	yOffset			=	- resultScrollBar.Minimum;
			
			animating							=	true;
			
			
			if(animaThread.ThreadState == ThreadState.Unstarted)
			{
				animaThread.Start();
			}
			if (animaThread.ThreadState == ThreadState.Stopped)
			{
				animaThread						=	new Thread(new ThreadStart(this.animate));
				animaThread.Start();
			}
		}
		private delegate void SimpleInvokeDelegate();
		private void animate()
		{
			SimpleInvokeDelegate invokeDelegate	=	new SimpleInvokeDelegate(this.invokedScrolling);
			while(animating)
			{
				this.BeginInvoke(invokeDelegate);
				Thread.Sleep(Constants.ANIMATION_DELAY);
			}
		}
		private void invokedScrolling()
		{
			this.updateResult();
			if (scroll.Checked)
			{
				this.yOffset								--;
				if (-yOffset < resultScrollBar.Maximum)
					resultScrollBar.Value					=	-yOffset;
			}
				
			
			richTextSaver.update();
		}
		private void butStopAnimation_Click(object sender, System.EventArgs e)
		{
			animating										=	false;		
		}
		private void resultHeight_TextChanged(object sender, System.EventArgs e)
		{
			this.resultScrollBar.Minimum					=	- int.Parse(resultHeight.Text);
		}
		private void resultScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			this.yOffset									=	- resultScrollBar.Value;
			this.updateResult();
		}
		private void imagesListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			
			if (e.Index < 0)
				return;
			
			GAPIimageSaver image							= 	(GAPIimageSaver)((ListBox)sender).Items[e.Index];
			
			e.Graphics.DrawImage(new Bitmap(image.getBitmap()), e.Bounds.X, e.Bounds.Y, 24, 24);
			
			e.Graphics.DrawString(Path.GetFileName(Path.GetFileName(image.PicPaths[0])), e.Font, Brushes.Black, new Rectangle(new Point(e.Bounds.X + 27, e.Bounds.Y), e.Bounds.Size));
		}
		private void butDone_Click(object sender, System.EventArgs e)
		{
			this.richTextSaver.taggedText					=	textInput.Text;
			
			if (richTextSaver.fonts.Count <= 0)
			{
				MessageBox.Show("please add at least one font first!");
				return;
			}
			if (richTextSaver.colors.Count <= 0)
			{
				MessageBox.Show("please add at least one color first!");
				return;
			}
			if (animaThread.IsAlive)
			{
				animating									=	false;
				animaThread.Join(500);
			}
			
			this.DialogResult								=	DialogResult.OK;
			this.Close();
		}
		private void imagesListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (imagesListBox.SelectedItem == null) return;
			
			
			GAPIimageCreator creator						=	new GAPIimageCreator((GAPIimageSaver) imagesListBox.SelectedItem);
			
			if (creator.ShowDialog() == DialogResult.OK)
			{
				
				richTextSaver.images[imagesListBox.SelectedIndex]	=	creator.getGAPIimageSaver();
				imagesListBox.Items[imagesListBox.SelectedIndex]	=	creator.getGAPIimageSaver();
			}
			
		}
		private void colorListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (colorListBox.getSelected() == null) return;
			
			GAPIcolorCreator creator						=	new GAPIcolorCreator();
			
			if (creator.ShowDialog() == DialogResult.OK)
			{
				this.colorListBox.changeSelected(creator.getGAPIcolor());							
				
				richTextSaver.colors[this.colorListBox.getSelectedIndex()]	=	creator.getGAPIcolor();
			}
		}
		private void fontsListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (fontsListBox.SelectedItem == null) return;
			
			OpenFileDialog dialog							=	new OpenFileDialog();
			dialog.Title									=	"select a font";
			dialog.Filter									=	".pft|*.pft";
			dialog.Multiselect								=	false;
			
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				if (dialog.FileName == null) return;
				
				richTextSaver.fonts[fontsListBox.SelectedIndex]				=	new GAPIfontSaver(dialog.FileName); 
				fontsListBox.Items[fontsListBox.SelectedIndex]				=	Path.GetFileNameWithoutExtension(dialog.FileName);
			}
		}
		private void resultHeight_ValueChanged(object sender, System.EventArgs e)
		{
			this.resultScrollBar.Minimum					=	- (int) resultHeight.Value;
		}
		private void butClear_Click(object sender, System.EventArgs e)
		{
			this.animating									=	false;
			
			this.richTextSaver.taggedText					=	this.textInput.Text;
			this.textInput.Text								=	this.richTextSaver.getTextUntagged();
			this.richTextSaver.taggedText					=	this.richTextSaver.getTextUntagged();
			this.fontsListBox.Items.Clear();
			this.richTextSaver.fonts.Clear();
			this.imagesListBox.Items.Clear();
			this.richTextSaver.images.Clear();
			this.colorListBox.clear();
			this.richTextSaver.colors.Clear();
		}
		private void resultPanel_Click(object sender, System.EventArgs e)
		{
			if (!animating)
				updateResult();
		}
		private void butSizeBriefing_Click(object sender, System.EventArgs e)
		{
			this.resultHeight.Value	= 230;
			this.resultWidth.Value	= 200;
			
			updateResult();
		}
	}
}
