using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace PoRoBaEditor
{
	/// <summary>
	/// window to compute a rainbow-like color, recognitsible by its hue
	/// </summary>
	public class GAPIcolorCreator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Label resultShower;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button[] colorButts;

		/// <summary>
		/// define new colors for this animated color
		/// </summary>
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butGradient;

		/// <summary>
		/// will contain the list of all colors after updateColors() was called
		/// </summary>
		private ArrayList colors;


		public GAPIcolorCreator()
		{
			InitializeComponent();
            colors = new ArrayList( 5 );
			this.colorDialog = new ColorDialog();
			this.colorDialog.AllowFullOpen = true;
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;

			// The grid is 7 rows of 13 buttons, 30 px apart starting at (8, 8). Text "na" marks an
			// unset button, and empty text marks a chosen color.
			this.colorButts = new Button[ 91 ];
			int count = 0;
			for( int y = 0; y < 7; y++ )
			{
				for( int x = 0; x < 13; x++ )
				{
					this.colorButts[ count ] = new Button();
					this.colorButts[ count ].BackColor = Color.White;
					this.colorButts[ count ].Size = new Size( 30, 30 );
					this.colorButts[ count ].Location = new Point( 8 + x * 30, 8 + y * 30 );
					this.colorButts[ count ].FlatStyle = FlatStyle.Flat;
					this.colorButts[ count ].Click += new System.EventHandler( this.ImageButton_Click );
					this.colorButts[ count ].Text = "na";

					this.Controls.Add( this.colorButts[ count ] );
					count++;
				}
			}
			
			this.AcceptButton = this.butDone;
			this.CancelButton = this.butCancel;

		}


		/// <summary>
		/// scans all buttons and stores their colors in an array called "colors"
		/// </summary>
		public void updateColors()
		{
			this.colors.Clear();
			for( int i = 0; i < this.colorButts.Length; i++ )
			{
				// Only chosen buttons count, taken in button order, row by row.
				if( this.colorButts[ i ].Text.Equals( "" ) )
				{
					this.colors.Add( this.colorButts[ i ].BackColor );
				}
			}
		}

		/// <summary>
		/// shows an animation of all colors
		/// </summary>
		/// <param name="fast">if false, each frame is shown for Constants.ANIMATION_DELAY</param>
		public void preview( bool fast )
		{
			Graphics g;
			for( int count = 0; count < this.colors.Count; count++ )
			{
				// color it
				g = this.resultShower.CreateGraphics();
				g.FillRectangle( new SolidBrush( ( Color ) this.colors[ count ] ), 0, 0, this.resultShower.Width, this.resultShower.Height );
				g.Dispose();
				// Fast frames last 15 ms, while the slow animation waits Constants.ANIMATION_DELAY
				// per color.
				if( fast )
				{
					Thread.Sleep(15);
				}
				else
				{
					Thread.Sleep(Constants.ANIMATION_DELAY);
				}
			}
		}

		public GAPIcolorSaver getGAPIcolor()
		{
			// Refreshes the colors first, so the result matches the buttons.
			this.updateColors();
			return  new GAPIcolorSaver( this.colors );
		}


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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.butDone = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.resultShower = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.butGradient = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.Green;
			this.butDone.Location = new System.Drawing.Point(216, 336);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(120, 32);
			this.butDone.TabIndex = 0;
			this.butDone.Text = "done";
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.Location = new System.Drawing.Point(48, 336);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(120, 32);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "cancel";
			// 
			// resultShower
			// 
			this.resultShower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.resultShower.Location = new System.Drawing.Point(304, 232);
			this.resultShower.Name = "resultShower";
			this.resultShower.Size = new System.Drawing.Size(96, 72);
			this.resultShower.TabIndex = 2;
			this.resultShower.Click += new System.EventHandler(this.resultShower_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(224, 256);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "preview:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butGradient
			// 
			this.butGradient.Location = new System.Drawing.Point(8, 232);
			this.butGradient.Name = "butGradient";
			this.butGradient.Size = new System.Drawing.Size(128, 64);
			this.butGradient.TabIndex = 4;
			this.butGradient.Text = "fill gaps to gradient";
			this.butGradient.Click += new System.EventHandler(this.butGradient_Click);
			// 
			// GAPIcolorCreator
			// 
			this.AcceptButton = this.butDone;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 374);
			this.Controls.Add(this.butGradient);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.resultShower);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "GAPIcolorCreator";
			this.Text = "Choose (animated) color by clicking on the buttons (empty buttons allowed!)";
			this.ResumeLayout(false);

		}
		#endregion

		private void ImageButton_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog resets the button to unset rather than keeping its previous
			// color.
			if( this.colorDialog.ShowDialog() == DialogResult.OK )
			{
				((Button) sender).BackColor = this.colorDialog.Color;
				((Button) sender).Text = "";
			}
			else
			{
				((Button) sender).BackColor = Color.White;
				((Button) sender).Text = "na";
			}
			this.updateColors();
			this.preview( true );

		}

		private void butDone_Click(object sender, System.EventArgs e)
		{
			// With no chosen color the dialog closes as Cancel.
			if( this.colors.Count <= 0 )
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			else
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			this.Close();
		}

		private void resultShower_Click(object sender, System.EventArgs e)
		{
			// start animation
			this.preview( false );
		}


		/// <summary>
		/// find those buttons that are not filled, and build a gradient between the previous and next button, if these are filled
		/// </summary>
		private void butGradient_Click(object sender, System.EventArgs e)
		{
			this.updateColors();
			if( this.colors.Count < 2 )
			{
				// need at least two colors to calculate a gradient
				return;
			}
			double steps;
			double redStep, greenStep, blueStep;
			int start = 0;
			int red;
			int green;
			int blue;

			// first find first filled color-button
			int i;
			bool found = false;
			for( i = 0; i < this.colorButts.Length; i++ )
			{
				if( this.colorButts[ i ].Text.Equals( "" ) )
				{
					start = i;
					found = true;
					break;
				}
			}
			if( ! found )
			{
				// should not be called, since we have already
				// checked, that there are filled buttons!
				MessageBox.Show( "GAPIcolorCreator: Sorry, something bad happened :(" );
			}
			else
			{
				// One pass per gap between consecutive chosen buttons. Buttons before the first or
				// after the last chosen one stay unset.
				for( int colorCounter = 0; colorCounter < this.colors.Count - 1; colorCounter++ )
				{
					// find next filled button
					i++;
					for( ; i < this.colorButts.Length; i++ )
					{
						// found ?
						if( this.colorButts[ i ].Text.Equals( "" ) )
						{
							// start- and stop-color of gradient
							red		= this.colorButts[ start ].BackColor.R;
							green	= this.colorButts[ start ].BackColor.G;
							blue	= this.colorButts[ start ].BackColor.B;

							// stepping of color-spreading
							steps = i - start;
							redStep		= (double)(this.colorButts[ i ].BackColor.R - this.colorButts[ start ].BackColor.R) / steps;
							greenStep	= (double)(this.colorButts[ i ].BackColor.G - this.colorButts[ start ].BackColor.G) / steps;
							blueStep	= (double)(this.colorButts[ i ].BackColor.B - this.colorButts[ start ].BackColor.B) / steps;

							for( int j = 1; j < (int) steps; j++ )
							{
								this.colorButts[ start + j ].BackColor = Color.FromArgb( 
									red		+ (int) ( ( double ) j * redStep ),
									green	+ (int) ( ( double ) j * greenStep ),
									blue	+ (int) ( ( double ) j * blueStep ) );
								// Filled buttons count as chosen for the next updateColors.
								this.colorButts[ start + j ].Text = "";
							}

							// set this button as start for a new step
							start = i;
							
							// stop this search to create the next gradient
							break; 
						}
					}
				}
			}

			this.updateColors();
			this.preview( true );
		}
	}
}
