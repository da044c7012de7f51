using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// this will some day be able to store rich texts :) - make an are effect, or verry big text with images within!
	/// </summary>
	[Serializable]
	public class GAPIrichTextSaver
	{
		/// <summary>
		/// the complete text to show
		/// 
		/// uses tags in middle-bracers ("<", ">") for images, colors or fonts.
		/// 
		/// Tags of images are stored in "images" at "number", those to font at "font" accordingly.
		/// 
		/// Going back to default parameters is done via closing brackets "</>".
		/// </summary>
		public String taggedText;

		/// <summary>
		/// to host the images of this rich-text , tagging them in the text
		/// </summary>
		public ArrayList images;

		/// <summary>
		/// to host the fonts of this rich-text , tagging them in the text
		/// </summary>
		public ArrayList fonts;

		/// <summary>
		/// to host the colors of this rich-text , tagging them in the text
		/// </summary>
		public ArrayList colors;

		public GAPIrichTextSaver()
		{
			this.taggedText = "";
			this.images = new ArrayList();
			this.fonts = new ArrayList();
			this.colors = new ArrayList();
		}

		public void export( BinaryWriter writeTo )
		{
			writeTo.Write( this.taggedText );

			// Each list is written as a ushort count followed by one reference per entry. Counts
			// above 65535 wrap.
			writeTo.Write( ( ushort ) this.images.Count );
			for( int i = 0; i < this.images.Count; i++ )
			{
				writeTo.Write( DataHandler.addGapiImage( ( GAPIimageSaver ) this.images[ i ] ) );
			}
			
			writeTo.Write( ( ushort ) this.fonts.Count );
			for( int i = 0; i < this.fonts.Count; i++ )
			{
				writeTo.Write( DataHandler.addGapiFont( ( GAPIfontSaver ) this.fonts[ i ] ) );
			}
			
			writeTo.Write( ( ushort ) this.colors.Count );
			for( int i = 0; i < this.colors.Count; i++ )
			{
				writeTo.Write( DataHandler.addGapiColor( ( GAPIcolorSaver ) this.colors[ i ] ) );
			}
		}


		public GAPIrichTextSaver clone()
		{
			GAPIrichTextSaver toRet = new GAPIrichTextSaver();

			toRet.taggedText	= this.taggedText;

			for( int i = 0; i < this.images.Count; i++ )
			{
				toRet.images.Add( ( ( GAPIimageSaver ) this.images[ i ] ).clone() );
			}
			for( int i = 0; i < this.colors.Count; i++ )
			{
				toRet.colors.Add( ( ( GAPIcolorSaver ) this.colors[ i ] ).clone() );
			}
			for( int i = 0; i < this.fonts.Count; i++ )
			{
				// Fonts are shared with the copy, while images and colors are cloned.
				toRet.fonts.Add( this.fonts[ i ] );
			}
			return toRet;
		}

		/// <summary>
		/// removes all Tags and returns the pure text
		/// </summary>
		public String getTextUntagged()
		{
			int firstPos = 0;
			int secondPos = 0;
			String toRet = this.taggedText;
			while( true )
			{
				// Strips from the first "<" to the first ">", so "x<1>y</>z" becomes "xyz". It
				// stops once a ">" comes before the first "<", so "a>b<c>" is returned unchanged.
				firstPos = toRet.IndexOf( "<", 0 ); // find first opening bracket
				secondPos = toRet.IndexOf( ">", 0 ); // find closing bracket

				if( firstPos < 0 || secondPos < 0 || firstPos >= secondPos )
				{
					break;
				}
				toRet = toRet.Remove( firstPos, secondPos - firstPos + 1 );
			}

			return toRet;
		}

		public override String ToString()
		{
			return getTextUntagged();
		}

		/// <summary>
		/// updates all animated images and colors
		/// </summary>
		public void update()
		{
			for( int i = 0; i < this.images.Count; i++ )
			{
				( ( GAPIimageSaver ) this.images[ i ] ).update();
			}
			for( int i = 0; i < this.colors.Count; i++ )
			{
				( ( GAPIcolorSaver ) this.colors[ i ] ).update();
			}
		}

		/// <summary>
		/// draws yourself at that position
		/// </summary>
		public void paintYourselfAt( Graphics g, Rectangle targetRectangle, int textOffset ) 
		{
			// Locks on this instance, so callers locking the same object wait until drawing is
			// done.
			lock( this )
			{
				GAPIimageSaver[] usedImages = new GAPIimageSaver[ this.images.Count ];
				for( int i = 0; i < this.images.Count; i++ )
				{
					usedImages[ i ] = ( GAPIimageSaver ) this.images[ i ];
				}

				GAPIFont[] usedFonts = new GAPIFont[ this.fonts.Count ];
				for( int i = 0; i < this.fonts.Count; i++ )
				{
					usedFonts[ i ] = ( ( GAPIfontSaver ) this.fonts[ i ] ).Font;
				}

				GAPIcolorSaver[] usedColors = new GAPIcolorSaver[ this.colors.Count ];
				for( int i = 0; i < this.colors.Count; i++ )
				{
					usedColors[ i ] = ( GAPIcolorSaver ) this.colors[ i ];
				}

				// if one of these sets is empty, nothing can be drawn
				if( this.fonts.Count <= 0 || this.colors.Count <= 0 )
				{
					return;
				}

				// create a target sheet
				Bitmap buffer = new Bitmap( targetRectangle.Width, targetRectangle.Height );
				GAPIrichText rich = new GAPIrichText( 
					this.taggedText, targetRectangle.Width, 
					usedFonts, usedColors, 
					usedImages );
				rich.drawRichText( buffer, 0, textOffset, new Rectangle( 0, 0, targetRectangle.Width, targetRectangle.Height ) );

				// draw it twince, because of a weird bug
				rich.drawRichText( buffer, 0, textOffset, new Rectangle( 0, 0, targetRectangle.Width, targetRectangle.Height ) );

				g.DrawImage( buffer, targetRectangle.X, targetRectangle.Y );
				buffer.Dispose();
			}
		}
	}
}
