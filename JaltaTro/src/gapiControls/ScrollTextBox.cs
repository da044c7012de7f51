using System;
using System.Drawing;

namespace JaltaTro.gapiControls
{
	/// <summary>
	/// ScrollTextBox
	/// scrolls the text ;)
	/// </summary>
	public class ScrollTextBox : GapiControl, IAnimatable, IRepaintable
	{
		/// <summary>
		/// Number of update calls that pass without scrolling before the text starts to move.
		/// </summary>
		protected ushort startWaitCycles = 5;
		/// <summary>
		/// textScroll counts down from 0 to maxTextScroll, and scroll bar values are its negation.
		/// </summary>
		protected int textScroll, maxTextScroll, allShownScroll;
		protected bool allShownMessaged = false;
		protected GAPIFont gFont;
		protected Rectangle textRectangle;
		protected GAPIimage backGround;
		protected BlendFunction textBlendFunction;
		protected bool hasScrollBar;
		protected string daText;
		protected GapiScrollBar scrollBar;

		//event scrolling finished
		public event ScrollingFinishedHandler ScrollingFinished;
		//event all text shown
		public event AllTextShownHandler AllTextShown;
		
		public bool HasScrollBar
		{
			get { return hasScrollBar; }
			set
			{
				this.hasScrollBar = value;
				// Changing the scroll bar setting changes the text width, so any non-empty text is
				// wrapped again through setText.
				if ( daText != null && !daText.Equals( "" ) )
				{
					this.setText( this.daText );
				}
			}
		}
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="bounds"></param>
		public ScrollTextBox( Rectangle bounds )
		{
			this.Bounds = bounds;
			this.absoluteBounds = bounds; 
			this.gFont = ( GAPIFont ) RessourceManager.getRessource( "Font:default" );
			this.textBlendFunction = BlendFunctions.XOR;
			daText = "";

			this.textRectangle = new Rectangle( -1, -1, -1, -1 );
		}
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="bounds"></param>
		/// <param name="scrollText"></param>
		public ScrollTextBox( Rectangle bounds, string scrollText )
		{
			this.Bounds = bounds;
			this.absoluteBounds = bounds;
			this.gFont = (GAPIFont) RessourceManager.getRessource( "Font:default" );
			this.textBlendFunction = BlendFunctions.XOR;
			this.daText = "";

			this.textRectangle = new Rectangle( -1, -1, -1, -1 );
			this.setText( scrollText );
		}

		/// <summary>
		/// startScrolling
		/// </summary>
		public void startScrolling()
		{
			//get background
            if ( ( ( IRepaintable ) this.Parent ).isStatic() )
			{
				// A dimmed copy is taken only from a static parent. Otherwise each frame repaints
				// the parent and darkens it again.
				backGround = ( ( IRepaintable ) this.Parent ).getBackgroundFor( Bounds );
				for ( int i = 0; i < backGround.Image.Length; i++ )
				{
					// Halves each colour channel of a 16-bit pixel. The mask clears the bit that
					// the shift pushes into each lower channel, so 0xFFFF becomes 0x7BCF. The
					// darker background lets the pure white text stand out.
					backGround.Image[ i ] = ( ushort ) ( ( backGround.Image[ i ] >> 1 ) & 0x7bcf ); //we'll do our text in pure white (drawing with 0xffff..)
				}
			}

			// The parent is cast without a check, so it must implement IRepaintable.
			Animator.animateMe( this, 0, true );
		}

		/// <summary>
		/// stopScrolling
		/// </summary>
		public void stopScrolling()
		{
			Animator.stopMyAnimation( this, 0 );

			this.OnScrollingFinished();
		}

		/// <summary>
		/// update
		/// </summary>
		public void update()
		{
			// Five frames of delay by default before the first scroll step.
			if ( this.startWaitCycles > 0 )
			{
				this.startWaitCycles--;
				return;
			}

			// Once the end is reached, this fires the finished event on every further update until
			// stopScrolling or Dispose stops the animation.
			if ( textScroll <= maxTextScroll )
			{
				this.OnScrollingFinished();
				return;
			}
			textScroll--;
			
			
			if ( hasScrollBar )
			{
				//calculate where the scoller is..
				this.scrollBar.CurrentValue = -this.textScroll;
				// Leaves out the 25-pixel column on the right that the scroll bar covers.
				Rectangle r = new Rectangle( absoluteBounds.X, Bounds.Y, absoluteBounds.Width - 25, absoluteBounds.Height );
				//paint a bit background ( text ) - and the text ..
				if ( backGround == null )
				{
					//get backGround..
					( ( IRepaintable ) Parent ).repaint( r );
                    GAPIwrap.fillRectangleTransAdd( ( ushort ) 0, r );
				}
				else
				{
					GAPIwrap.drawPic( backGround, ( int ) ( ushort ) absoluteBounds.X, ( int ) ( ushort ) absoluteBounds.Y, false, r );
				}
			}
			else
			{
				if ( backGround == null )
				{
					//get backGround..
					( ( IRepaintable ) Parent ).repaint( Bounds );
                    GAPIwrap.fillRectangleTransAdd( ( ushort ) 0, Bounds );
				}
				else
				{
					GAPIwrap.drawPic( backGround, ( ushort ) absoluteBounds.X, ( ushort ) absoluteBounds.Y );
				}
			}

			lock ( daText )
			{
				// The text starts at textScroll pixels relative to the bottom of the text
				// rectangle, so it enters from below and moves up one pixel per frame.
				GAPIwrap.drawStringCentered( daText, gFont, (ushort)0xffff, textBlendFunction, textScroll + textRectangle.Bottom, textRectangle );
			}
			//paint it !
			this.display();

			//if the text is all visible - shot the event.. (once for each text)
			if ( !allShownMessaged && textScroll <= allShownScroll )
			{
				allShownMessaged = true;
				this.OnAllTextShown();
			}
		}

		/// <summary>
		/// calculates where the scroll bar is now
		/// </summary>
		private void scrollBar_Scrolled()
		{
			// Lets the user drag the text. The next update keeps scrolling from the new position.
			textScroll = -scrollBar.CurrentValue;
		}

		/// <summary>
		/// setText
		/// </summary>
		/// <param name="nuText"></param>
		public void setText( string nuText )
		{
			lock ( daText )
			{
				//set everything up (bounds, text is required.. ) ((images are created only with having all dims..))
				if ( hasScrollBar )
				{
					//create a scrollbar at most overlaying right corner
					scrollBar = new GapiScrollBar( new Rectangle( this.Bounds.Width - 25, 0, 25, this.Bounds.Height ),
													new Rectangle( this.Bounds.Right - 25, this.Bounds.Y, 25, this.Bounds.Height ) );
					scrollBar.Scrolled += new JaltaTro.gapiControls.ScrolledHandler( scrollBar_Scrolled );
					//add the scrollBar to the control.
					Controls.Add( scrollBar );

					//adjust text rectangle..
					textRectangle = new Rectangle( this.Bounds.X + 5, this.Bounds.Y + 2, this.Bounds.Width - 35, this.Bounds.Height - 4 );
				}
				else
				{
					// Without a scroll bar, the text reclaims the 25-pixel column, which leaves 10
					// pixels of margin in total.
					if ( this.scrollBar != null )
					{
						this.scrollBar.Dispose();
						this.Controls.Remove( this.scrollBar );
						this.scrollBar = null;
					}
					//adjust text rectangle..
					textRectangle = new Rectangle( this.Bounds.X + 5, this.Bounds.Y + 2, this.Bounds.Width - 10, this.Bounds.Height - 4 );
				}
				daText = this.gFont.restructText( nuText, textRectangle.Width, true );
				int textLength = gFont.measureString( daText ).Height;
				// The text scrolls until it has fully left the top. For a 100-pixel box and 300
				// pixels of text, the end is -400 and all text is shown at -300.
				maxTextScroll = -textRectangle.Height - textLength;
				allShownScroll = -textLength;// that's when the text begins to go brighter (static text is brighter)
				// Each setText call restarts the scroll from the bottom. The wait cycles are not
				// reset, though.
				textScroll = 0;
				allShownMessaged = false;

				if ( hasScrollBar )
				{
					this.scrollBar.MinValue = 0;
					// Bar range 0 to 400 in the example above, matching textScroll 0 to -400.
					this.scrollBar.MaxValue = -maxTextScroll;
				}
			}
		}

		public override string Text
		{
			// The content lives in daText and is set through setText, so the control's Text
			// property is ignored.
			get { return ""; }
			set  { }
		}

		#region animatable impl

		public bool isStatic()
		{
			return false;
		}

		#endregion

		#region repaintable impl

		/// <summary>
		/// repaint
		/// </summary>
		/// <param name="toRepaint"></param>
		public void repaint( Rectangle toRepaint )
		{
			// Without a saved background, the parent is redrawn and then darkened by a fill, just
			// as update does.
			if ( backGround == null )
			{
				( ( IRepaintable ) Parent ).repaint( toRepaint );
                GAPIwrap.fillRectangleTransAdd( ( ushort ) 0, toRepaint );
				return;
			}
			GAPIwrap.drawPic( backGround, ( int ) ( ushort ) Bounds.X, ( int ) ( ushort ) Bounds.Y, false, toRepaint );
		}

		public GAPIimage getBackgroundFor( Rectangle r )
		{
			return null;
		}

		#endregion

		#region Event Trigger

		/// <summary>
		/// OnScrollingFinished
		/// </summary>
		public virtual void OnScrollingFinished()
		{
			if ( this.ScrollingFinished != null )
			{
				this.ScrollingFinished();
			}
		}

		public virtual void OnAllTextShown()
		{
			if ( this.AllTextShown != null )
			{
				this.AllTextShown();
			}
		}

		#endregion

        #region gapiImplementation

        /// <summary>
        /// The same background logic as update, but using Bounds instead of absoluteBounds.
        /// </summary>
        protected override void paintMe()
		{
			if ( hasScrollBar )
			{
				//paint a bit background ( text ) - and the text ..
				if ( backGround == null )
				{
					//get backGround..
					( ( IRepaintable ) Parent ).repaint( new Rectangle( Bounds.X, Bounds.Y, Bounds.Width - 25, Bounds.Height ) );
                    GAPIwrap.fillRectangleTransAdd( ( ushort ) 0, new Rectangle( Bounds.X, Bounds.Y, Bounds.Width - 25, Bounds.Height ) );
				}
				else
				{
					GAPIwrap.drawPic( backGround, ( int ) ( ushort ) Bounds.X, ( int ) ( ushort ) Bounds.Y, false, new Rectangle( Bounds.X, Bounds.Y, Bounds.Width - 25, Bounds.Height ) );
				}
			}
			else
			{
				if ( backGround == null )
				{
					//get backGround..
					( ( IRepaintable ) Parent ).repaint( Bounds );
                    GAPIwrap.fillRectangleTransAdd( ( ushort ) 0, Bounds );
				}
				else
				{
					GAPIwrap.drawPic( backGround, ( ushort ) Bounds.X, ( ushort ) Bounds.Y );
				}
			}

            GAPIwrap.drawStringCentered( daText, gFont, (ushort)0xffff, textBlendFunction, ( int ) ( ushort ) ( textScroll + textRectangle.Bottom ), textRectangle );

		}

		protected override void Dispose( bool disposing )
		{
			// Stops the animation so Animator no longer calls update on a disposed control.
			Animator.stopMyAnimation( this, 0 );
			base.Dispose( disposing );
		}

		/// <summary>
		/// All painting goes through paintMe and GAPIwrap, so the Windows Forms paint steps are
		/// left empty.
		/// </summary>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{}

		protected override void OnPaintBackground( System.Windows.Forms.PaintEventArgs e )
		{}

		#endregion
	}
}
