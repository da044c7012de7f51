using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PoRoBaEditor;

namespace PoRoBaEditor.widgets
{
	/// <summary>
	/// Summary description for ImagePanel.
	/// </summary>
	class ImagePanel : System.Windows.Forms.Control
	{
		/// <summary>
		/// Holds the images in the same order as imageBorders, so index i in one list always
		/// matches index i in the other.
		/// </summary>
		ArrayList images;		// List with GAPIimageSaver
		ArrayList imageBorders;	// List with Rectangle objects describing the border of the corrensponding image on the display
		Bitmap buffer;
		int	highLightIndex = -1;
		int selectIndex = -1;

		public ImagePanel()
		{
			this.images			= new ArrayList();
			this.imageBorders	= new ArrayList();
			this.BackColor = Color.AntiqueWhite;
			this.AllowDrop = true;
			this.DragOver += new DragEventHandler(ImagePanel_DragOver);
		}

		/// <summary>
		/// Rebuilds the layout from scratch and clears highlight and selection, because old indices
		/// would point at the wrong images. Returns early on an empty list, which also keeps the
		/// averages below from dividing by zero.
		/// </summary>
		public void setImages(ArrayList gapiImages)
		{
			this.images.Clear();
			this.imageBorders.Clear();
			this.highLightIndex = -1;
			this.selectIndex	= -1;
			if(gapiImages.Count<=0)
				return;

			// Calculate with which distances the images have to be positioned by
			// calculating the average extends of all the images
			int cumulWidth = 0;		// Sum of the widths of all images
			int cumulHeight = 0;	// Sum of the heigths of all images
			for(int i=0; i<gapiImages.Count; i++)
			{
				cumulWidth += ((GAPIimageSaver)gapiImages[i]).Width;
				cumulHeight+= ((GAPIimageSaver)gapiImages[i]).Height;
			}
			// The grid spacing is the average size, not the largest size, so bigger images can
			// overlap their neighbours. Example: widths 32 and 64 give xDist 48.
			int xDist	= (int)((float)cumulWidth / (float)gapiImages.Count);	// Average width
			int yDist	= (int)((float)cumulHeight/ (float)gapiImages.Count);	// Average height

			// Caluculate how many images can be displayed in horizontal and vertical direction
			int maxImPerRow	= this.Bounds.Height / yDist;					// Maximum number of images in vertical direction
			if(maxImPerRow<=0)maxImPerRow=1;
			// maxImPerRow is really the number of rows that fit in the height. maxImPerCol is the
			// number of images needed per row. Example: height 200 and yDist 50 give 4 rows; 10
			// images then give 10/4 rounded up = 3 per row.
			int maxImPerCol	= (gapiImages.Count + maxImPerRow - 1) / maxImPerRow;	// Maximum number of images in horizontal direction
			if(maxImPerCol<=0)maxImPerCol=2;					// there will arrou an overflow if all images will be displayed in one row

			// Place the images at their position
			int yPos		= 0;	// current y-position
			int imCounter	= 0;

			// The maxImPerRow * maxImPerCol slots are enough to hold every image.
			for(int y=0; y<maxImPerRow; y++)				// for all rows of images to display
			{
				int xPos= 0;								// Start in left corner of the display

				for(int x=0; x<maxImPerCol; x++)			// for all images in horizontal direction
				{
					if(imCounter >= gapiImages.Count)break;	// stop if all images are displayed

					this.images.Add((GAPIimageSaver) gapiImages[imCounter]);
					this.imageBorders.Add(new Rectangle(xPos, yPos,
						(int)((GAPIimageSaver)gapiImages[imCounter]).Width,
						(int)((GAPIimageSaver)gapiImages[imCounter]).Height));

					xPos += xDist;
					imCounter++;
				}

				yPos += yDist;		// Get to the next row
			}

			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The back buffer is recreated only when the control's size has changed, so the same
			// bitmap is reused from frame to frame.
			if(this.buffer==null || this.buffer.Width != this.Width || this.buffer.Height != this.Height)
				this.buffer= new Bitmap(this.Width, this.Height);

			Graphics g = Graphics.FromImage(this.buffer);
			g.FillRectangle(Brushes.DarkGray, 0,0, this.Width, this.Height);

			// Paint the current display of images
			for(int i=0; i<this.images.Count; i++)
			{
	                g.DrawImage(((GAPIimageSaver)this.images[i]).getBitmap(), (Rectangle)this.imageBorders[i]);
			}

			// Paint selected and highlighted images if they are paintable
			if(this.selectIndex>=0 && this.selectIndex<this.images.Count)
			{
				// The selected image and then the highlighted image are drawn again after all the
				// others, so they appear on top of any overlap. The highlighted one is drawn last
				// and wins.
				g.DrawImage(((GAPIimageSaver)this.images[this.selectIndex]).getBitmap(),
					(Rectangle)this.imageBorders[this.selectIndex]);
				g.DrawRectangle(Pens.AliceBlue, (Rectangle)this.imageBorders[this.selectIndex]);
			}
			if(this.highLightIndex>=0 && this.highLightIndex<this.images.Count)
			{
				g.DrawImage(((GAPIimageSaver)this.images[this.highLightIndex]).getBitmap(),
					(Rectangle)this.imageBorders[this.highLightIndex]);
				g.DrawRectangle(Pens.Yellow, (Rectangle)this.imageBorders[this.highLightIndex]);
			}

			g.DrawRectangle(Pens.Black, 0, 0, this.Width, this.Height);
			
			// End of paint process
			g.Dispose();

			// Do paint on the display
			g = this.CreateGraphics();
			// Painting goes through CreateGraphics instead of e.Graphics. The whole buffer is
			// copied at once to avoid flicker.
			g.DrawImageUnscaled(this.buffer, 0,0);
			g.Dispose();
		}

		/// <summary>
		/// Left empty so the background is not erased before OnPaint draws the full buffer.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{

		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			this.highLightIndex = this.getImageIndex(e.X, e.Y);	// Get the index of the Image how is moved by over
			this.Invalidate();
		}

		/// <summary>
		/// Only drags that started in this panel are accepted. While a drag is active, the selected
		/// image follows the mouse, centred on the cursor and clamped inside the control.
		/// </summary>
		private void ImagePanel_DragOver(object sender, DragEventArgs e)
		{
			if(sender != this){
				e.Effect = DragDropEffects.None;
				return;
			}

			if(this.selectIndex>=0)
			{
				// DragEventArgs gives screen coordinates, so they are converted to client
				// coordinates first.
				Point p = this.PointToClient(new Point(e.X, e.Y));			// the current mouse position relative to this control
				int xPos= p.X-((Rectangle)this.imageBorders[this.selectIndex]).Width/2 ;		// Put the Image centered to this point
				int yPos= p.Y-((Rectangle)this.imageBorders[this.selectIndex]).Height/2;

				// Check horizontal borders
				if(xPos<0)xPos=0;
				else if(xPos+((Rectangle)this.imageBorders[this.selectIndex]).Width>this.ClientSize.Width)
					xPos=this.ClientSize.Width - ((Rectangle)this.imageBorders[this.selectIndex]).Width;
				// Check vertical borders
				if(yPos<0)yPos=0;
				else if(yPos+((Rectangle)this.imageBorders[this.selectIndex]).Height>this.ClientSize.Height)
					yPos=this.ClientSize.Height - ((Rectangle)this.imageBorders[this.selectIndex]).Height;

				this.imageBorders[this.selectIndex] = new Rectangle(xPos,yPos,
					((Rectangle)this.imageBorders[this.selectIndex]).Width,
					((Rectangle)this.imageBorders[this.selectIndex]).Height);
				this.Invalidate();
			}

			e.Effect = DragDropEffects.Move;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick (e);
			this.selectIndex =  this.getImageIndex(e.X, e.Y);		// Get the image that was selected for showing
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			int oldIndex = this.highLightIndex;
			this.highLightIndex = -1;
			if(oldIndex>=0 && oldIndex<this.imageBorders.Count)
				this.Invalidate((Rectangle)this.imageBorders[oldIndex]);
		}

		/// <summary>
		/// The image under the cursor becomes selected and starts a drag. Its position then changes
		/// through DragOver events.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			this.selectIndex =  this.getImageIndex(e.X, e.Y);		// Get the image where the drag was started on to let the image be dragged around
			if(this.selectIndex >=0)
				DoDragDrop(images[this.selectIndex], DragDropEffects.All);
		}

		/// <summary>
		/// Returns the index of the image which border rectangle contains the given 
		/// coordinates
		/// </summary>
		/// <returns>
		/// index of the image or -1 if no image contains the given coordinates
		/// </returns>
		/// <param name="pixelX">
		/// X-coordinate
		/// </param>
		/// <param name="pixelY">
		/// Y-coordinate
		/// </param>

		int getImageIndex(int pixelX, int pixelY)
		{
			int index = -1;
			// The loop does not stop at the first hit, so when rectangles overlap the one with the
			// highest index is returned. That is also the one painted last.
			for(int i=0; i<this.imageBorders.Count; i++)
			{
				if(((Rectangle)this.imageBorders[i]).Contains(pixelX,pixelY))
					index =i;
			}
			return index;
		}
	}
}
