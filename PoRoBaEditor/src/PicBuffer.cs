using System;
using System.Drawing;
using System.IO;
using System.Collections;

namespace PoRoBaEditor
{
	/// <summary>
	/// GAPIeditor loads all .bmp, .png and .jpg files into this
	/// to avoid memory problems when reading and using big amounts of images
	/// </summary>
	public class PicBuffer	
	{
		/// <summary>
		/// contains file paths of the Images to load
		/// (which are stored on the harddisk)
		/// </summary>
		private ArrayList paths;

		/// <summary>
		/// contains the pixel-data of the images
		/// </summary>
		private ArrayList pix;

		public PicBuffer()
		{
			this.paths = new ArrayList();
			this.pix = new ArrayList();
		}

		/// <summary>
		/// loads the image and stores it.
		/// if the file is not available, it simply adds a temporal greyscale image of the wanted size
		/// </summary>
		/// <param name="picPath">path to the image.</param>
		/// <param name="xSize">width</param>
		/// <param name="ySize">height</param>
		/// <returns>the pixel data of the loaded image</returns>
		public Bitmap getPic( String picPath, int xSize, int ySize )
		{
			if( picPath == null || picPath.Equals( "" ) )
			{
				// An empty path gets a fresh 5x5 bitmap that is not cached.
				return new Bitmap( 5, 5 );
			}

			// find the file and return its data if already loaded
			for( int i = 0; i < this.paths.Count; i++ )
			{
				// paths and pix are parallel lists, so a path's bitmap sits at the same index.
				if( picPath.Equals( this.paths[ i ] ) )
				{
					return ( Bitmap ) this.pix[ i ];
				}
			}

			// The path is cached before the file check. A missing file therefore keeps its
			// placeholder, and a later call with another size still gets the first size.
			this.paths.Add( picPath );
			if( ! File.Exists( picPath ) )
			{
				// create a temp. image for editing purpose:
				Bitmap temp = new Bitmap( xSize, ySize );
				for( int y = 0; y < ySize; y++ )
				{
					for( int x = 0; x < xSize; x++ )
					{
						// Alpha rises left to right in integer steps of 255 / xSize; xSize 100
						// gives steps of 2, up to 198.
						temp.SetPixel( x, y, Color.FromArgb( 255 / xSize * x, 50, 50, 50 ) );
					}
				}
				this.pix.Add( temp );
			}
			else
			{
				this.pix.Add( new Bitmap( new Bitmap( picPath ), new Size( xSize, ySize ) ) );
			}
			return ( Bitmap ) this.pix[ this.pix.Count - 1 ];
		}

		/// <summary>
		/// removes all paths and pixel-datas
		/// </summary>
		public void clear()
		{
			this.paths = new ArrayList();
			this.pix = new ArrayList();
			GC.Collect();
		}
	}
}
