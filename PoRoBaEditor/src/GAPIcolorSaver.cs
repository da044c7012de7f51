/*
 * Holds one or more colors packed into 16-bit values and converts them to and from System.Drawing
 * colors, using the 555 or 565 bit layout that Constants.CODING_555 selects. The constructors pack
 * their input through colorToRaw. update cycles currentIndex through the list, Color unpacks the
 * current entry, and export writes all entries to a binary stream.
 */
using System;
using System.Drawing;


using System.Collections;
using System.IO;

namespace PoRoBaEditor
{
	[Serializable]
	public class GAPIcolorSaver
	{
		protected ushort[] colors;
		/// <summary>
		/// A byte that update advances and wraps back to 0 at the array length.
		/// </summary>
		protected byte currentIndex;

		/// <summary>
		/// Stores the caller's array without copying it; clone copies first so the two objects
		/// don't share one array.
		/// </summary>
		public GAPIcolorSaver( params ushort[] colors )
		{
			this.colors = colors;
			currentIndex = 0;
		}

		public GAPIcolorSaver( ArrayList systemColors )
		{
			colors = new ushort[systemColors.Count];
			for( int i = 0; i < systemColors.Count; i++ )
				colors[i] = GAPIcolorSaver.colorToRaw( ((Color)systemColors[i]) );
			currentIndex = 0;
		}

		public GAPIcolorSaver( params Color[] colors )
		{
			this.colors = new ushort[colors.Length];
			for( int i = 0; i < colors.Length; i++ )
				this.colors[i] = GAPIcolorSaver.colorToRaw( colors[i] );
			currentIndex = 0;
		}

		public GAPIcolorSaver( int r, int g, int b )
		{
			colors = new ushort[1];
			colors[0] = GAPIcolorSaver.colorToRaw( Color.FromArgb( r, g, b ) );
			currentIndex = 0;
		}

		public GAPIcolorSaver clone()
		{
			ushort[] c = new ushort[colors.Length];
			for( int i = colors.Length - 1; i >= 0; i-- )
				c[i] = colors[i];
			
			return new GAPIcolorSaver( c );
		}
		
		public void update( )
		{	
			currentIndex++;
			if( currentIndex >= colors.Length )
				currentIndex = 0;
		}

		public Color Color
		{
            get
            {
                return GAPIcolorSaver.rawToColor(colors[currentIndex]);
            }
		}

		public Color[] Colors
		{
			get
			{
				Color[] c = new Color[colors.Length];
				for( int i = 0; i < colors.Length; i++ )
					c[i] = GAPIcolorSaver.rawToColor( colors[i] );
				return c;
			}
		}

		public static ushort conv555to565( ushort so )
		{
			ushort des = 0;

			// Moves bits 5-14 up by one, putting green in bits 6-10 and red in bits 11-15, the
			// layout colorToRaw uses when CODING_555 is off; bit 5 ends up 0.
			des = (ushort)( ( so & 0x7FE0 ) << 1 );
			des |= (ushort)( so & 31 );

			return des;
		}

		public static ushort conv565to555( ushort so )
		{
			ushort des = 0;
			
			// Drops bit 5 and shifts red and green back down into bits 5-14.
			des = (ushort)( ( so & 0xFFC0 ) >> 1 );
			des |= (ushort)( so & 31 );

			return des;
		}


		public static Color rawToColor( ushort rawColor )
		{
			// Scales a 5-bit channel to 0-255: 31 gives 255, and 16 gives 131 because the cast
			// truncates 131.6.
			double faktor = (double)255 / 31;	

			if( Constants.CODING_555 )
				return Color.FromArgb(
					(int)( ( ( rawColor & ( 31 << 10 ) ) >> 10 ) * faktor ),
					(int)( ( ( rawColor & ( 31 << 5 ) ) >> 5 ) * faktor ),
					(int)( ( rawColor & 31 ) * faktor ) );
			else
				return Color.FromArgb(
					(int)( ( ( rawColor & ( 31 << 11 ) ) >> 11 ) * faktor ),
					(int)( ( ( rawColor & ( 31 << 6 ) ) >> 6 ) * faktor ),
					(int)( ( rawColor & 31 ) * faktor ) );
		}

		public static ushort colorToRaw( Color col )
		{
			// Keeps the top 5 bits of each channel, so 128 becomes 16 and white packs to 0x7FFF in
			// 555 mode.
			if( Constants.CODING_555 )
				return (ushort)( ( ( col.R >> 3 ) << 10 ) | ( ( col.G >> 3 ) << 5 ) | ( ( col.B >> 3 ) ) );
			else
				return (ushort)( ( ( col.R >> 3 ) << 11 ) | ( ( col.G >> 3 ) << 6 ) | ( ( col.B >> 3 ) ) );
		}

		public bool equals( GAPIcolorSaver toCompare )
		{
			if( colors.Length != toCompare.colors.Length )
				return false;

			for( int i = 0; i < colors.Length; i++ )
				if( colors[i] != toCompare.colors[i] )
					return false;

			return true;
		}

		/// <summary>
		/// Writes the count as a ushort before the raw colors; currentIndex is not saved.
		/// </summary>
		public void export( BinaryWriter writer )
		{
			// soviele Farben, wie der Rest des Arrays haben will
			writer.Write( (ushort)( colors.Length ) );
			for( int i = 0; i < colors.Length; i++ )
				writer.Write( colors[i] );
		}
	}
}
