using System;
using System.IO;
using System.Drawing;
using System.Collections ;

namespace PoRoBaEditor
{
	/// <summary>
	/// This class is able to store transition-information in file.
	/// contains many transition-images for one special transition-target.
	/// </summary>
	[Serializable]
	public class TransitionSaver
	{
		/// <summary>
		/// "landscapename_transitiontype"
		/// </summary>
		public string transitsOver ;
		
		/// <summary>
		/// List of GAPIimageSaver Objects.
		/// transitionImages can only have full-size of tilesize.
		/// </summary>
		public ArrayList transitionImages ;
		
		/// <summary>
		/// sets the transition target.
		/// </summary>
		/// <param name="transitsOver">
		/// the walked over landscape and transition type.
		/// </param>
		public TransitionSaver(string transitsOver)
		{
			this.transitsOver = transitsOver ;
			transitionImages = new ArrayList();
			
		}
		
		/// <summary>
		/// export all information in final game.
		/// </summary>
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(transitsOver);
			// Count is written as one byte, so more than 255 images wrap and the count no longer
			// matches the entries written.
			writeTo.Write((byte) transitionImages.Count);

			Bitmap first ;
			byte[,] brightness ;
			Color brightnessColor ;
			for(int i = 0 ; i < transitionImages.Count ; i++) {
				// take first frame of image
				first = ((GAPIimageSaver) transitionImages[i]).getFirstFrame().getBitmap();
				
				// query bitmap for brightness on different positions
				brightness = new byte[(int) Constants.TILE_SIZE, (int) Constants.TILE_SIZE] ;
				for(int y = 0 ; y < Constants.TILE_SIZE ; y++)
					for(int x = 0 ; x < Constants.TILE_SIZE ; x++) {
						// Samples a TILE_SIZE grid evenly over the frame whatever its size, e.g.
						// x=16 of 32 on a 64 wide frame reads pixel 32.
						brightnessColor = first.GetPixel((int) ((double) x / (double) Constants.TILE_SIZE * first.Width), (int) ((double) y / (double) Constants.TILE_SIZE * first.Height));
						// Brightness is the plain mean of R, G and B, 0 to 255; alpha is ignored.
						brightness[x,y] = (byte)((brightnessColor.R + brightnessColor.G + brightnessColor.B) / 3);
					}
						
				
				// write gradient into file
				writeTo.Write(DataHandler.addGradient(brightness));
			}
		}
		
		/// <summary>
		/// returns the academic name, that is the same as returned by ToString(). 
		/// </summary>
		public override string ToString()
		{
			return transitsOver ;
		}
	}
}
