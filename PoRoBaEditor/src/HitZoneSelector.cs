using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace PoRoBaEditor
{
	/// <summary>
	/// Zusammenfassung für HitZoneSelector.
	/// </summary>
	public class HitZoneSelector : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// how many rows of checkboxes?
		/// </summary>
		private static short BUTTON_COUNT = 11; 

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Indexed as [x, y].
		/// </summary>
		private CheckBox [,] buttons = null;

		/// <summary>
		/// dimension of one box in pixels
		/// </summary>
		private short buttonSize = 16;

		public HitZoneSelector()
		{
			InitializeComponent();

            // Size is the default control size at this point, so buttonSize follows it and the 16
            // above is overwritten. A 150-pixel width gives 13-pixel boxes.
            buttonSize = (short) (Size.Width / BUTTON_COUNT);
			
			this.buttons = new CheckBox[ BUTTON_COUNT, BUTTON_COUNT ];

			for( int y = 0; y < BUTTON_COUNT; y++ )
			{
				for( int x = 0; x < BUTTON_COUNT; x++ )
				{
					this.buttons[ x, y ] = new CheckBox();
					this.buttons[ x, y ].Appearance = System.Windows.Forms.Appearance.Button;
					this.buttons[ x, y ].Location = new System.Drawing.Point( x * buttonSize, y * buttonSize );
					this.buttons[ x, y ].Size = new System.Drawing.Size( buttonSize , buttonSize );
					this.buttons[ x, y ].TabStop = false;
					this.buttons[ x, y ].BackColor = Color.DarkGray;
					this.buttons[ x, y ].Click += new System.EventHandler( this.HitZoneSelector_Click );
					this.Controls.Add( buttons[ x, y ] );
				}
			}

			this.buttons[ toIn( (short) 0 ), toIn( (short) 0 ) ].BackColor = Color.Brown;
			this.buttons[ toIn( (short) 0 ), toIn( (short) 0 ) ].Checked = true;
			// The Tag marks the center, and the click handler tells it apart by Tag != null.
			this.buttons[ toIn( (short) 0 ), toIn( (short) 0 ) ].Tag = "this is the center!";
		}

		public event HitZoneChangedHandler HitZoneChanged;
		public virtual void OnHitZoneChanged()
		{
			if ( this.HitZoneChanged != null )
				this.HitZoneChanged();
		}



		/// <summary>
		/// set all buttons according to the coordinates found in
		/// the given coordinates - all others are turned off.
		/// </summary>
		/// <param name="coords"></param>
		public void setSelection( CoordinateSaver[] coords )
		{
			// first off all all buttons
			for( int y = 0; y < BUTTON_COUNT; y++ )
			{
				for( int x = 0; x < BUTTON_COUNT; x++ )
				{
					this.buttons[ x, y ].Checked = false;
					this.buttons[ x, y ].BackColor = Color.DarkGray;
				}
			}

			// now check buttons, that are wanted:
			for( int i = 0; i < coords.Length; i++ )
			{
				// Offsets must lie within -5 to +5, or the array index throws.
				this.buttons[ toIn( coords[ i ].x ), toIn( coords[ i ].y ) ].Checked = true;
				this.buttons[ toIn( coords[ i ].x ), toIn( coords[ i ].y ) ].BackColor = Color.ForestGreen;
			}
			// The center only turns brown when it is listed in coords; otherwise it stays dark
			// gray.
			if( buttons[ toIn( (short) 0 ), toIn( (short) 0 ) ].Checked )
			{
				this.buttons[ toIn( (short) 0 ), toIn( (short) 0 ) ].BackColor = Color.Brown;
			}
			// This is raised for programmatic changes as well as clicks.
			OnHitZoneChanged();
		}

		/// <summary>
		/// returns those coordinates that were checked
		/// 
		/// offests are due to the button-metal-level: [  0 ][ 11 ] buttons lay at -5 to +5
		/// </summary>
		public CoordinateSaver[] getSelection()
		{
			ArrayList toRet = new ArrayList();

			// Rows form the outer loop, so results come ordered by y, then x.
			for( short y = 0; y < BUTTON_COUNT; y++ )
			{
				for( short x = 0; x < BUTTON_COUNT; x++ )
				{
					if( this.buttons[ x, y ].Checked )
					{
						toRet.Add( new CoordinateSaver( toOut( x ), toOut( y ) ) );
					}
				}
			}

			CoordinateSaver[] told = new CoordinateSaver[ toRet.Count ];
			for( int i = 0; i < toRet.Count; i++ )
			{
				told[ i ] = ( CoordinateSaver ) toRet[ i ];
			}

			return told;
		}

		/// <summary>
		/// transform computing level to drawing level
		/// </summary>
		/// <param name="z"></param>
		/// <returns></returns>
		private short toOut( short z )
		{
			return ( short ) ( z - BUTTON_COUNT / 2 );
		}

		/// <summary>
		/// transform drawing level to computing level
		/// </summary>
		/// <param name="z"></param>
		/// <returns></returns>
		private short toIn( short z )
		{
			// Index 5 is the center of 11, so offset 0 maps to 5, -5 to 0 and +5 to 10.
			return ( short ) ( z + BUTTON_COUNT / 2 );
		}


		/// <summary>
		/// Die nach der Verwendung verwendeten Ressourcen bereinigen.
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



		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// HitZoneSelector
			// 
			this.Name = "HitZoneSelector";
		}
		#endregion

		private void HitZoneSelector_Click(object sender, System.EventArgs e)
		{
			CheckBox toHandle = ( CheckBox ) sender;

			if( toHandle.Checked )
			{
				// The center shows brown when on and red when off; other boxes show green or dark
				// gray.
				if( toHandle.Tag != null )
				{
					toHandle.BackColor = Color.Brown;
				}
				else
				{
					toHandle.BackColor = Color.ForestGreen;
				}
			}
			else
			{
				if( toHandle.Tag != null )
				{
					toHandle.BackColor = Color.Red;
				}
				else
				{
					toHandle.BackColor = Color.DarkGray;
				}
			}
			OnHitZoneChanged();
		}
	}
}
