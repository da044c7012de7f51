/*
 * Holds a 16-bit-per-pixel image with one or more frames and derives new images from it by
 * cropping, rotating, resizing and cloning. Each frame is a row-major ushort array of width*height
 * entries. Instances come from raw arrays, from System.Drawing bitmaps, or from a stream laid out
 * as the header comment shows, converting between the 555 and 565 codings when the loaded and
 * local settings differ. The Image property picks the frame to draw: from Animator's tick count
 * while animated, otherwise from an index that proceedAnimation and rewind move. Cropping and both
 * rotations read only the current frame and return a single-frame image, while resizing,
 * overlaying and conversion touch every frame.
 */
using System;
using System.Drawing;
using System.IO;

using JaltaTro;

namespace JaltaTro
{
	/*
	 * 	shape of one bitmap:
	 * 
	 * 	ushort	width
	 *  ushort	height
	 *  ushort	frame_cnt
	 *  
	 *  ushort	pixel[frame_cnt][width*height]
	 */
	
	/*
	 * this class represents (animated) bitmap images
	 */
	public class GAPIimage
	{
	    /// <summary>
	    /// Defaults to true, so even a single-frame image takes its frame from Animator; with one
	    /// frame the modulo in Image always yields 0.
	    /// </summary>
	    private bool animated = true;
		private int width;
		private int height;
		/// <summary>
		/// Frame shown by Image while animated is false; proceedAnimation keeps it in 0..frame
		/// count-1.
		/// </summary>
		private int currentIndex;
		/// <summary>
		/// One array per frame, each of width*height pixels; null when a constructor's size check
		/// fails.
		/// </summary>
		private ushort[][] imageData;
		private ushort delay;
		/// <summary>
		/// Offset added to the tick before the modulo, so images sharing a delay can show different
		/// frames at the same moment.
		/// </summary>
		private ushort startDelay;
		private ushort extractorIndex;
		
		public ushort ExtractorIndex {
			get { return this.extractorIndex; }
			set { this.extractorIndex = value; }
		}
		
		public int Width {
			get {
				return this.width;
			}
		}
		
		public int Height {
			get {
				return this.height;
			}
		}
		
		public ushort[] Image {
			get {
				if(this.animated) {
					// Example: with 4 frames, a tick of 9 and startDelay 2, (9+2)%4 picks frame 3.
					return this.imageData[(Animator.getTix(this.delay)+this.startDelay)%imageData.Length];
				}
				else {
					return this.imageData[this.currentIndex];
				}
			}
		}
		
		public GAPIimage FirstImage {
			get {
				// The new image wraps the frame-0 array itself, because the one-array constructor
				// stores it without copying, so pixel edits on either image show in both.
				return new GAPIimage(this.width, this.height, this.imageData[0]);
			}
		}
		
		public bool Animated {
			get {
				return this.animated;
			}
			set {
				this.animated = value;
			}
		}
		
		public ushort Delay {
			get {
				return this.delay;
			}
			set {
				this.delay = value;
			}
		}
		
		public ushort AnimationSteps {
			// Frame count, cast to ushort.
			get { return (ushort)(this.imageData.GetLength(0)); }
		}
		
		public ushort StartDelay {
			get { return this.startDelay; }
			set { this.startDelay = value; }
		}
		
		public void proceedAnimation() {
			// Wraps to frame 0 after the last; it changes only what Image returns while animated
			// is false.
			this.currentIndex = (this.currentIndex + 1) % this.imageData.Length;
		}
		
		public void rewind() {
			this.currentIndex = 0;
		}
		
		public GAPIimage(int width, int height, ushort[] imageData)
		{
			// A length that doesn't match width*height gives a 0x0 image with null data instead of
			// an exception.
			if(width * height != imageData.Length) {
				this.width = 0;
				this.height = 0;
				this.currentIndex = 0;
				this.imageData = null;
				return;
			}
			
			this.width = width;
			this.height = height;
			this.currentIndex = 0;
			// Wraps the single frame in a one-element frame array so every other member can treat
			// it like an animation.
			this.imageData = new ushort[1][];
			this.imageData[0] = imageData;
			this.delay = 0;
		}
		
		public GAPIimage(int width, int height, ushort[][] imageData)
		{
			// Every frame must have width*height pixels, and one mismatch rejects the whole set;
			// the outer array is stored as given, not copied.
			for(int i = 0; i < imageData.Length; ++i) {
				if(width * height != imageData[i].Length) {
					this.width = 0;
					this.height = 0;
					this.imageData = null;
					this.currentIndex = 0;
					return;
				}
			}
			
			this.width = width;
			this.height = height;
			this.currentIndex = 0;
			this.imageData = imageData;
			this.delay = 0;
		}
		
		public GAPIimage(params Bitmap[] bitmaps)
		{
			// Size comes from the first bitmap, and every other bitmap is read with that same
			// width and height.
			this.width = bitmaps[0].Width;
			this.height = bitmaps[0].Height;
			this.currentIndex = 0;
			this.imageData = new ushort[bitmaps.Length][];
			Color temp;
			int i, j, ji;
			for(int k = 0; k < bitmaps.Length; ++k) {
				this.imageData[k] = new ushort[width * height];
				i = 0;
				for(ji = 0; ji < height; ++ji) {
					for(j = 0; j < width; ++j) {
						temp = bitmaps[k].GetPixel(j, ji);
						// Pixels whose alpha is at or below TRANSP_THRESHOLD become TRANSP_COLOR,
						// the rest go through GAPIcolor.colorToRaw; i runs row by row, so pixel
						// (x, y) lands at y*width+x.
						if(temp.A > Constants.TRANSP_THRESHOLD)
							this.imageData[k][i] = GAPIcolor.colorToRaw(temp);
						else
							this.imageData[k][i] = Constants.TRANSP_COLOR;
						++i;
					}
				}
			}
			this.delay = 0;
		}
		
		public GAPIimage(BinaryReader reader)
		{			
			// Reads the header in the order width, height, frame count, then every frame's pixels
			// in row-major order.
			this.width = (int)(reader.ReadUInt16());
			this.height = (int)(reader.ReadUInt16());
			this.currentIndex = 0;
			this.imageData = new ushort[(int)(reader.ReadUInt16())][];
			int i;
			int imgLength = this.width * this.height;
			// True when both flags agree, so the stored coding already matches the local one and
			// pixels are copied unchanged; otherwise each pixel is converted toward the local
			// coding.
			if((Constants.LOADED_CODING_IS_555 && Constants.LOCAL_CODING_IS_555) ||
				(!Constants.LOADED_CODING_IS_555 && !Constants.LOCAL_CODING_IS_555)) {
				
				for(int j = 0; j < this.imageData.Length; ++j) {
					this.imageData[j] = new ushort[imgLength];
					i = 0;
					for(; i < imgLength; ++i) {
						this.imageData[j][i] = reader.ReadUInt16();
					}
				}
			}
			else if(Constants.LOCAL_CODING_IS_555) {
				// Stream holds 565 pixels while the local coding is 555.
				for(int j = 0; j < this.imageData.Length; ++j) {
					this.imageData[j] = new ushort[imgLength];
					i = 0;
					for(; i < imgLength; ++i) {
						this.imageData[j][i] = GAPIcolor.conv565to555(reader.ReadUInt16());
					}
				}
			}
			else {
				// Stream holds 555 pixels while the local coding is 565.
				for(int j = 0; j < this.imageData.Length; ++j) {
					this.imageData[j] = new ushort[imgLength];
					i = 0;
					for(; i < imgLength; ++i) {
						this.imageData[j][i] = GAPIcolor.conv555to565(reader.ReadUInt16());
					}
				}
			}
			this.delay = 0;
		}
		
		public GAPIimage clone() {
			ushort[][] data = new ushort[this.imageData.Length][];
			for(int i = 0; i < this.imageData.Length; ++i) {
				// Each frame array is cloned, so edits such as overlayWith on the copy leave this
				// image's pixels alone.
				data[i] = (ushort[])this.imageData[i].Clone();
			}
			GAPIimage temp = new GAPIimage(this.width, this.height, data);
			// Animation state is copied after construction because the constructor resets the
			// index and delay.
			temp.animated = this.animated;
			temp.currentIndex = this.currentIndex;
			temp.delay = this.delay;
			temp.startDelay = this.startDelay;
			return temp;
		}
		
		public static GAPIimage getEmptyPic() {
			// (-1)*(-1) equals the one-element array's length, so the size check passes and the
			// result is a single transparent pixel with width and height stored as -1.
			return new GAPIimage(-1, -1, new ushort[1] { Constants.TRANSP_COLOR });
		}
		
		public void export(string path)
		{
			// Only frame 0 is written, whatever frame is current, each pixel decoded with
			// GAPIcolor.rawToColor.
			Bitmap bit = new Bitmap(this.width, this.height);
			int index = 0;
			for(int i = 0; i < this.height; ++i) {
				for(int j = 0; j < this.width; ++j) {
					bit.SetPixel(j, i, GAPIcolor.rawToColor(this.imageData[0][index]));
					++index;
				}
			}
			bit.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
		}
		
		public Bitmap getBitmap() {
			// Same conversion as export, but the Bitmap is returned instead of saved.
			Bitmap bit = new Bitmap(this.width, this.height);
			int index = 0;
			for(int i = 0; i < this.height; ++i) {
				for(int j = 0; j < this.width; ++j) {
					bit.SetPixel(j, i, GAPIcolor.rawToColor(this.imageData[0][index]));
					++index;
				}
			}
			return bit;
		}
		
		public GAPIimage getPartPic(Rectangle rec) {
			ushort[] img = this.imageData[this.currentIndex];
			// The rectangle is clamped to the image. Example: on a 10-wide image, X=-2 with width
			// 5 (Right 3) keeps columns 0..2, a 3-pixel-wide result.
			int tLeft = Math.Max(0, rec.X);
			int tRight = Math.Min(this.width, rec.Right);
			int tTop = Math.Max(0, rec.Y);
			int tBottom = Math.Min(this.height, rec.Bottom);
			ushort[] data = new ushort[(tRight - tLeft) * (tBottom - tTop)];
			int i;
			// Offset of row j's first pixel in the source, advanced by one row width per row.
			int index = tTop * this.width;
			int k = 0;
			for(int j = tTop; j < tBottom; ++j) {
				for(i = tLeft; i < tRight; ++i) {
					data[k] = img[i + index];
					++k;
				}
				index += this.width;
			}
			return new GAPIimage(tRight - tLeft, tBottom - tTop, data);
		}
		
		public GAPIimage getRotatedPic(float radAngle) {
			// Converts the angle to FPint and uses the fixed-point overload.
			return this.getRotatedPic((FPint)radAngle);
		}
		
		public GAPIimage getRotatedPic(FPint radAngle) {
			// Maps backwards: for each destination pixel it finds the source pixel by rotating by
			// -radAngle around the center (width/2, height/2), so the result has no holes and
			// keeps the source size.
			ushort[] img = this.imageData[this.currentIndex];
			ushort[] data = new ushort[this.width * this.height];
			FPint sin = FPint.sin(-radAngle);
			FPint cos = FPint.cos(-radAngle);
			// Expanding the rotation gives newX = w/2 + (x-w/2)cos - (y-h/2)sin and newY = h/2 +
			// (x-w/2)sin + (y-h/2)cos; these two hold the terms that depend on neither x nor y.
			FPint distToLeft = (FPint)(this.width) / (FPint)2 * ( (FPint)1 - cos ) + (FPint)(this.height) / (FPint)2 * sin;
			FPint distToTop = (FPint)(this.height) / (FPint)2 * ( (FPint)1 - cos ) - (FPint)(this.width) / (FPint)2 * sin;
			int newX, newY, i;
			FPint distToLeftY, distToTopY;
			int index = 0;
			for(int j = 0; j < this.height; ++j) {
				// Row terms are added once per row, so the inner loop adds only the column terms.
				distToLeftY = distToLeft - (FPint)j * sin;
				distToTopY = distToTop + (FPint)j * cos;
				for(i = 0; i < this.width; ++i) {
					newX = (int)((FPint)i * cos + distToLeftY);
					newY = (int)((FPint)i * sin + distToTopY);
					// Source positions outside the image, such as the corners the turn uncovers,
					// become transparent.
					if(newX < 0 || newX >= this.width || newY < 0 || newY >= this.height)
						data[i + index] = Constants.TRANSP_COLOR;
					else
						data[i + index] = img[newX + newY * this.width];
				}
				index += this.width;
			}
			return new GAPIimage(this.width, this.height, data);
		}
		
		/// <summary>
		/// Clockwise: row x of the result is column x of the source read bottom to top. Otherwise
		/// row x is column width-1-x read top to bottom. Width and height swap.
		/// </summary>
		public GAPIimage getRotatedBy90(bool clockWise) {
			ushort[] oldImg = this.imageData[this.currentIndex];
			ushort[] newImg = new ushort[oldImg.Length];
			int index = 0;
			int indexInOld;
			for(int x = 0; x < this.width; ++x) {
				// Example: width 2, height 3, clockwise, x=0 starts at index 4 (bottom-left) and
				// steps by -2 through 4, 2, 0; counter-clockwise, x=0 starts at index 1
				// (top-right) and steps by +2.
				indexInOld = clockWise ? (this.height - 1) * this.width + x : this.width - 1 - x;
				for(int y = 0; y < this.height; ++y) {
					newImg[index] = oldImg[indexInOld];
					++index;
					indexInOld += clockWise ? -this.width : this.width;
				}
			}
			// Height and width are passed swapped because the result's rows are the source's
			// columns.
			return new GAPIimage(this.height, this.width, newImg);
		}
		
		public GAPIimage getResizedImage(ushort nuWidth, ushort nuHeight) {
			ushort[][] data = new ushort[this.imageData.Length][];
			ushort[] img;
			// Nearest-neighbour sampling: destination column i reads source column i*scaleX, cast
			// to int. Example: width 4 resized to 2 gives scaleX 2 and source columns 0 and 2.
			FPint  scaleX = (FPint)this.width / (FPint)(int)nuWidth;
			FPint scaleY = (FPint)this.height / (FPint)(int)nuHeight;
			int i, j, inowY;
			// Column offsets are computed once and reused for every row of every frame.
			int[] indexXCalc = new int[(int)nuWidth];
			for(i = 0; i < nuWidth; ++i) {
				indexXCalc[i] = (int)((FPint)i * scaleX);
			}
			for(int k = 0; k < this.imageData.Length; ++k) {
				data[k] = new ushort[nuWidth * nuHeight];
				img = this.imageData[k];
				int index = 0;
				for(j = 0; j < nuHeight; ++j) {
					// Source row for destination row j, already multiplied by the source width.
					inowY = (int)((FPint)j*scaleY) * this.width;
					for(i = 0; i < nuWidth; ++i) {
						data[k][index] = img[indexXCalc[i] + inowY];
						++index;
					}
				}
			}
			return new GAPIimage((int)nuWidth, (int)nuHeight, data);
		}
		
		/// <summary>
		/// Blends every frame channel by channel: opacityMap[x, y] of 0 keeps this pixel and 255
		/// takes the overlay's. Example: r1=31, r2=0, opacity 128 gives (31*127)/255 = 15. The
		/// overlay frames and the map must cover at least width by height.
		/// </summary>
		public void overlayWith(GAPIimage overlay, byte[,] opacityMap) {
			ushort r1, g1, b1, r2, g2, b2;
			ushort tr, tg, tb;
			byte rshft = 10;
			byte gshft = 5;
			
			ushort msk = 0x1f;
			
			// Channel shifts follow the local coding: 10 and 5 for 555, 11 and 6 otherwise.
			if(Constants.LOCAL_CODING_IS_555 == false) {
				rshft = 11;
				gshft = 6;
			}
			
			for(int k = 0; k < this.imageData.Length; ++k) {
				// Frame k uses overlay frame k mod the overlay's frame count, so a shorter overlay
				// repeats.
				ushort[] oly = overlay.imageData[k%overlay.imageData.Length];
				int index = 0;
				for(int y = 0; y < this.height; ++y) {
					for(int x = 0; x < this.width; ++x) {
						r1 = (ushort)((this.imageData[k][index] >> rshft) & msk);
						r2 = (ushort)((oly[index] >> rshft) & msk);
						g1 = (ushort)((this.imageData[k][index] >> gshft) & msk);
						g2 = (ushort)((oly[index] >> gshft) & msk);
						b1 = (ushort)((this.imageData[k][index]) & msk);
						b2 = (ushort)((oly[index]) & msk);
						tr = (ushort)((r1 * (255 - opacityMap[x, y]) + r2 * opacityMap[x, y])/255);
						tg = (ushort)((g1 * (255 - opacityMap[x, y]) + g2 * opacityMap[x, y])/255);
						tb = (ushort)((b1 * (255 - opacityMap[x, y]) + b2 * opacityMap[x, y])/255);
						this.imageData[k][index] = (ushort)((tr << rshft) | (tg << gshft) | (tb));
						
						++index;
					}
				}
			}
		}
		
		public void convertTo555() {
			for(int k = 0; k < this.imageData.Length; ++k) {
				for(int i = 0; i < this.imageData[k].Length; ++i) {
					// Converts in place without checking the current coding, so the data must be
					// 565 beforehand.
					this.imageData[k][i] = GAPIcolor.conv565to555(this.imageData[k][i]);
				}
			}
		}
	}
}
