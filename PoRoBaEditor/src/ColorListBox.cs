using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Threading;

namespace PoRoBaEditor
{
	/// <summary>
	/// a special list, with special colors!
	/// </summary>
	public class ColorListBox : Control
	{
		/// <summary>
		/// how many lines can the listbox display?
		/// </summary>
		private static int MAX_ROWS_NUMBER = 40;

		/// <summary>
		/// how many pixels will each row have?
		/// </summary>
		private static int LINE_HEIGHT = 20;

		/// <summary>
		/// items are added at the end.
		/// </summary>
		private ArrayList colors;

		/// <summary>
		/// current selection (index)
		/// -1 = nothing selected
		/// else the index
		/// </summary>
		private int selected;

		private VScrollBar scrollBar;

		/// <summary>
		/// need to set size while constructing!!
		/// </summary>
		public ColorListBox( int width, int height ) : base()
		{
			this.BackColor = Color.White;
			this.MouseUp += new MouseEventHandler( this.ColorListBox_MouseUp );
			this.Width = width;
			this.Height = height;
			this.scrollBar = new VScrollBar();
			this.scrollBar.Size = new Size( 20, height );
			this.scrollBar.Location = new Point( width - 20, 0 );
			this.scrollBar.SmallChange = 1;
			this.scrollBar.LargeChange = 1;
			this.scrollBar.Minimum = 0;
			// With LargeChange 1 the value runs from 0 to 40, which can start the view past the
			// last item. Repaint then draws only the white background.
			this.scrollBar.Maximum = MAX_ROWS_NUMBER;
			this.scrollBar.ValueChanged += new EventHandler( this.scrollBar_ValueChanged );
			this.Controls.Add( scrollBar );
			this.colors = new ArrayList();
			this.selected = -1;
		}

		/// <summary>
		/// remove all items
		/// </summary>
		public void clear()
		{
			this.colors.Clear();
			this.repaint();
		}

		/// <summary>
		/// adds this colors to the end of the list
		/// </summary>
		/// <returns>true if added, if already there or if to many elements - nothing is added</returns>
		public bool addColor( GAPIcolorSaver toAdd )
		{
			// Items are capped at 40 rows, and duplicates are rejected by equals().
			if( this.colors.Count >= MAX_ROWS_NUMBER ) 
			{
				return false;
			}
			for( int i = 0; i < this.colors.Count; i++ )
			{
				if( toAdd.equals( ( GAPIcolorSaver ) this.colors[ i ] ) )
				{
					return false;
				}
			}
			this.colors.Add( toAdd );
			this.repaint();
			return true;
		}

		/// <summary>
		/// returns the selected item or null, if none is selected
		/// </summary>
		public GAPIcolorSaver getSelected()
		{
			// The range check also turns an index left over after clear() into null.
			if( this.selected < 0 || this.selected >= this.colors.Count ) 
			{
				return null;
			}
			return ( GAPIcolorSaver ) this.colors[ this.selected ];
		}

		public void changeSelected( GAPIcolorSaver nuColor )
		{
			if( this.selected < 0 || this.selected >= this.colors.Count ) 
			{
				return;
			}
			// There is no duplicate check and no redraw here, so the new color shows on the next
			// repaint.
			this.colors[ this.selected ] = nuColor;
		}

		public int getSelectedIndex()
		{
			return this.selected;
		}

		/// <summary>
		/// needs to be redrawn
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			this.repaint();
		}


		/// <summary>
		/// repaints line for line
		/// </summary>
		private void repaint()
		{
			int startLine = this.scrollBar.Value;
			Graphics g = this.CreateGraphics();
			g.FillRectangle( Brushes.White, 0, 0, this.Width - 20, this.Height );
			// Visible rows are Height / 20, e.g. 10 for a height of 200. The rightmost 20 pixels
			// are left to the scroll bar.
			for( int i = 0; i < this.Height / LINE_HEIGHT; i++ )
			{
				if( startLine + i >= this.colors.Count )
				{
					break;
				}

				// fill the line with its color:
				g.FillRectangle( new SolidBrush( ( ( GAPIcolorSaver ) this.colors[ startLine + i ] ).Color )
					, 0, i * LINE_HEIGHT
					, this.Width - 20,  LINE_HEIGHT );

				// draw a border
				if( ( startLine + i ) == this.selected )
				{
					g.DrawRectangle( new Pen( Brushes.Gold, 2.0f ), 1, i * LINE_HEIGHT + 1, this.Width - 22, LINE_HEIGHT - 2 );
				}
				else
				{
					g.DrawRectangle( new Pen( Brushes.Black, 1.0f ), 0, i * LINE_HEIGHT, this.Width - 20, LINE_HEIGHT - 1 );
				}
			}
			g.Dispose();
		}

		private void scrollBar_ValueChanged(object sender, EventArgs e)
		{
			this.repaint();
		}

		/// <summary>
		/// select the selected element and update it
		/// </summary>
		private void ColorListBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Rows map to items by the scroll offset plus Y / 20. For example, scroll value 3 and
			// a click at Y 45 pick item 5.
			int clickedRow = this.scrollBar.Value + e.Y / LINE_HEIGHT;

			// A click below the last item selects the last one, or leaves -1 when the list is
			// empty. The animation only plays for a click on an item.
			if( clickedRow >= this.colors.Count ) 
			{
				this.selected = this.colors.Count - 1;
			}
			else
			{
				this.selected = clickedRow;

				// play the updating animation once
				for( int i = 0; i < ((GAPIcolorSaver) this.colors[ this.selected ]).Colors.Length; i++ )
				{
					((GAPIcolorSaver) this.colors[ this.selected ]).update();
					this.repaint();
					Thread.Sleep(20);
				}
			}
			this.repaint();
		}
	}
}
