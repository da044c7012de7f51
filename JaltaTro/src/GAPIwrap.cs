using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro
{
    public class GAPIwrap
    {
	    // Datatypes

	    // GAPI uses int instead of bool
	    private const int GX_FAIL = 0;
	    private const int GX_SUCCESS = 1;
	    // GAPI-flags
	    private const UInt32 GX_FULLSCREEN = 1;
	    private const UInt32 kfLandscape = 8;
	    private const UInt32 kfPalette =    16;
	    private const UInt32 kfDirect=      32;
	    private const UInt32 kfDirect555=   64;
	    private const UInt32 kfDirect565=  128;
	    private const UInt32 kfDirect888=  256;
	    private const UInt32 kfDirect444=  512;
	    private const UInt32 kfDirectInverted= 1024;
	    // ===========

	    // fields
        private static Control control;
        private static Control paintPane;
        private static UnsafeBitmap bitmap;
	    private static unsafe UInt16* framebuffer;
	    private static unsafe UInt16* offBuffer;
	    private static unsafe UInt16* backupBuffer;
	    private static GXDisplayProperties displayProps;
	    private static UInt32 pixelCount;
	    private static Int16 fb_width;
		// ======

        protected delegate void SimpleInvokeDelegate();

	    /// <summary>
	    /// Sets up 240x320 RGB565 drawing. Magenta 0xF81F is the colour key. Both buffers are
	    /// pixelCount*2 bytes because each pixel is 16 bits. This must run before any drawing call,
	    /// since every call writes through offBuffer.
	    /// </summary>
	    public unsafe static bool initGapi(Control ctl) {
		    control = ctl;
            paintPane = new Control();
            paintPane.Bounds = new Rectangle(0, 0, 240, 320);
            control.Controls.Add(paintPane);

            bitmap = new UnsafeBitmap(240, 320);
            framebuffer = null;

		    displayProps = new GXDisplayProperties();
		    // false selects 565 coding, and the blend masks 0x7BCF and 0x39C7 used here match that
		    // layout.
		    Constants.LOCAL_CODING_IS_555 = false;
		    Constants.TRANSP_COLOR = 0xF81F; // magenta
		    Constants.COLOR_SemiTransAdd = 0x7BCF;
		    Constants.COLOR_EdgeUnseenTransAdd = 0x39C7;
		    pixelCount = 240 * 320;
		    fb_width = 240;
		    backupBuffer = (UInt16*)Memory.Alloc((int)pixelCount*2);
		    offBuffer = (UInt16*)Memory.Alloc((int)pixelCount*2);


		    return true;
	    }

	    public static bool closeGapi() {

		    return true;
	    }

	    public static GXDisplayProperties get_DisplayProperties() {
		    return displayProps;
	    }

	    public unsafe static void clearBlack() {
		    for (int i = 0; i < pixelCount; ++i) {
			    offBuffer[i] = 0;
		    }
	    }

	    /// <summary>
	    /// Saves the current frame so resetFrameBuffer can bring it back later without redrawing,
	    /// for example a static background under moving parts.
	    /// </summary>
	    public unsafe static void copyBackBuffer() {
		    for (int i = 0; i < pixelCount; ++i) {
			    backupBuffer[i] = offBuffer[i];
		    }
	    }

	    public unsafe static void resetFrameBuffer() {
		    for (int i = 0; i < pixelCount; ++i) {
			    offBuffer[i] = backupBuffer[i];
		    }
	    }
	    public unsafe static void drawParticulator(Particulator p) {
		    p.drawYourself(offBuffer);
	    }

	    public unsafe static void drawMask(UInt16 color, GAPIimage mask,  int ulX, int  ulY) {
		    int maskWidth = mask.Width;
		    UInt16[] maskImage = mask.Image;
    	
		    // clip the limits of the for-loops
		    int j;
		    // j_end is the first image row that lands on screen and i_start is the first visible
		    // column. The loops index the image from those values, so pixels cut off at the top or
		    // left are never read.
		    int j_end = Math.Max(-ulY, 0);
		    int i_end = Math.Min(320 - ulY, mask.Height);
		    int i_start = Math.Max(-ulX, 0);
		    int j_end2 = Math.Min(240 - ulX, maskWidth);
		    // the starting address of the writing-pointer
		    // could also just be framebuffer but would not take into account where we are painting the image
		    // on the framebuffer
		    UInt16* currpos = offBuffer + ulX + Math.Max(0, ulY) * 240;
		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image
		    int readpos = (j_end) * maskWidth;

		    for (int i = j_end; i < i_end; ++i) {
		    for (j = i_start; j < j_end2; ++j) {
			    if (maskImage[j+readpos] != Constants.TRANSP_COLOR) {
				    currpos[j] = color;
			    }
		    }
		    currpos += 240;
		    readpos += maskWidth;
	    	
	    }
    }

	    public static void drawMask(UInt16 color, GAPIimage mask, int ulX, int ulY, BlendFunction bf) {
		    drawMask(color, mask, ulX, ulY, bf, new Rectangle(0,0,240,320));
	    }

	    public unsafe static void drawMask(UInt16 color, GAPIimage mask,  int ulX, int ulY, BlendFunction bf, Rectangle clipRectangle) {
		    int maskWidth = mask.Width;
		    UInt16[] maskImage = mask.Image;
		    UInt16* currbitpos;
    	
		    // clip the limits of the for-loops (are clipped to the clipRectangle)
		    int j;
		    // Same as the unclipped overload, except that the bounds come from clipRectangle
		    // instead of the 240x320 screen.
		    int j_end = Math.Max(clipRectangle.Top - ulY, 0);
		    int i_end = Math.Min(clipRectangle.Bottom - ulY, mask.Height);
		    int i_start = Math.Max(clipRectangle.Left - ulX, 0);
		    int j_end2 = Math.Min(clipRectangle.Right - ulX, maskWidth);
		    
		    // the starting address of the writing-pointer
		    UInt16* currpos = offBuffer + ulX + Math.Max(clipRectangle.Top, ulY) * 240;
		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image
		    int readpos = (j_end) * maskWidth;

		    for (int i = j_end; i < i_end; ++i) {
			    for (j = i_start; j < j_end2; ++j) {
				    if (maskImage[j+readpos] != Constants.TRANSP_COLOR) {
					    currbitpos =  currpos+j;
					    *currbitpos = bf( *currbitpos, color);
				    }
			    }
			    currpos += 240;
			    readpos += maskWidth;
    	
		    }
	    }

	    /**
	     * Draw a picture at (ulX/ulY)
	     */
	    public unsafe static void drawPic(GAPIimage image, UInt16  ulX, UInt16  ulY) {
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;

		    // clip the limits of the for-loops
		    int j;
		    // ulX and ulY are unsigned here, so the Max(-u, 0) terms are always 0 and only the
		    // right and bottom edges actually clip.
		    int j_end = Math.Max(-ulY, 0);
		    int i_end = Math.Min(320 - ulY, image.Height);
		    int i_start = Math.Max(-ulX, 0);
		    int j_end2 = Math.Min(240 - ulX, imgWidth);
		    // the starting address of the writing-pointer
		    // could also just be framebuffer but would not take into account where we are painting the image
		    // on the framebuffer
		    UInt16* currpos = offBuffer + ulX + Math.Max((UInt16)0, ulY) * (240);
		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image
		    int readpos = (j_end) * imgWidth;

		    for (int i = j_end; i < i_end; ++i) {
			    for (j = i_start; j < j_end2; ++j) {
				    currpos[j] = pic[j+readpos];
			    }
			    currpos += 240;
			    readpos += imgWidth;
    	
		    }
	    }

	    /**
	     * Draws the GAPIimage and ignores all pixels that are 'colorkeyd' (if wanted).
	     * x and y need to be 16bit numbers! 
	     */
	    public unsafe static  void drawPic(GAPIimage image, UInt16  ulX, UInt16  ulY, bool drawColorKeyd) {

		    UInt16 pixel;
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;

		    // clip the limits of the for-loops
		    int j;
		    int j_end = Math.Max(-ulY, 0);
		    int i_end = Math.Min(320 - ulY, image.Height);
		    int i_start = Math.Max(-ulX, 0);
		    int j_end2 = Math.Min(240 - ulX, imgWidth);
		    // the starting address of the writing-pointer

		    UInt16* currpos = offBuffer + ulX + Math.Max((UInt16)0, ulY) * (240);

		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image

		    int readpos = (j_end) * imgWidth;


		    if (!drawColorKeyd) {
    			
			    for (int i = j_end; i < i_end; ++i) {
    				
				    for (j = i_start; j < j_end2; ++j) {
					    currpos[j] = pic[j+readpos];
						    
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
    			
		    } else {
			    for (int i = j_end; i < i_end; ++i) {
				    for (j = i_start; j < j_end2; ++j) {

					    pixel = pic[j+readpos];
					    if (pixel != Constants.TRANSP_COLOR) {
						    currpos[j] = pixel;	
					    }
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }

		    }
	    }



	    /*
	     *  Also ignore colorkeyd but superimpose all other i
	     */
	    public unsafe static void drawPic(GAPIimage image, UInt16  ulX, UInt16  ulY, bool drawColorKeyd, BlendFunction bf) {

		    UInt16 pixel;
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;
		    UInt16* currbit;

		    // clip the limits of the for-loops
		    int j;
		    // the first row of the image that is on screen
		    int j_end = Math.Max(-ulY, 0);
		    // the last row that is on-screen
		    int i_end = Math.Min(320 - ulY, image.Height);
		    // the column where the image actually starts on screen
		    int i_start = Math.Max(-ulX, 0);
		    // the column where the image ends on screen
		    int j_end2 = Math.Min(240 - ulX, imgWidth);
		    // the starting address of the writing-pointer
		    // could also just be framebuffer but would not take into account where we are painting the image
		    // on the framebuffer
		    UInt16* currpos = offBuffer + ulX + Math.Max((UInt16)0, ulY) * 240;

		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image
		    int readpos = (j_end) * imgWidth;


		    if (!drawColorKeyd) {
    			
			    for (int i = j_end; i < i_end; ++i) {
				    for (j = i_start; j < j_end2; ++j) {
					    currbit = currpos + j;
					    *currbit = bf(*currbit, pic[j + readpos]);
						    
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
    			
		    } else {
			    for (int i = j_end; i < i_end; ++i) {
				    for (j = i_start; j < j_end2; ++j) {

					    pixel = pic[j+readpos];
					    if (pixel != Constants.TRANSP_COLOR) {
						    currbit = currpos + j;
						    *currbit = bf(*currbit, pixel);
					    }
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
		    }

	    }


	    /**
	     * Draws the Image but only within the paintArea
	     */
	    public unsafe static void drawPic(GAPIimage image, int ulX, int  ulY, bool drawColorKeyd, BlendFunction bf, Rectangle paintArea) {
		    UInt16 pixel;
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;
		    UInt16* currbit;

		    // clip the limits of the for-loops
		    int j;
		    // the first row of the image that is on screen
		    int j_end = Math.Max(paintArea.Top - ulY, 0);
		    // the last row that is on-screen
		    int i_end = Math.Min(paintArea.Bottom - ulY, image.Height);
		    // the column where the image actually starts on screen
		    int i_start = Math.Max(paintArea.Left - ulX, 0);
		    // the column where the image ends on screen
		    int j_end2 = Math.Min(paintArea.Right - ulX, image.Width);
		    // the starting address of the writing-pointer
		    // could also just be framebuffer but would not take into account where we are painting the image
		    // on the framebuffer

		    UInt16* currpos = offBuffer + ulX + Math.Max(paintArea.Top, ulY) * (240);

		    // the starting reading address is the number of pixels, cut off from the beginning of the origianl image
		    int readpos = (j_end) * imgWidth;


		    if (!drawColorKeyd) {
    			
			    for (int i = j_end; i < i_end; ++i) {
    				
				    for (j = i_start; j < j_end2; ++j) {
					    currbit = currpos + j;
  					    *currbit = bf(*currbit, pic[j+readpos]);
						    
				    }
				    currpos += 240;
				    readpos += imgWidth;
    	
			    }
    			
		    } else {
			    for (int i = j_end; i < i_end; ++i) {
    				
				    for (j = i_start; j < j_end2; ++j) {

					    pixel = pic[j+readpos];
					    if (pixel != Constants.TRANSP_COLOR) {
						    currbit = currpos + j;
						    *currbit = bf(*currbit, pixel);
					    }
				    }
				    currpos += 240;
				    readpos += imgWidth;
    		
			    }

		    }
	    }

	    public unsafe static  void drawPic(GAPIimage image, int  ulX, int  ulY, bool drawColorKeyd, Rectangle paintArea) {
		    UInt16 pixel;
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;
		    // clip the limits of the for-loops
		    int j;
		    int j_end = Math.Max(paintArea.Top - ulY, 0);
		    int i_end = Math.Min(paintArea.Bottom - ulY, image.Height);
		    int i_start = Math.Max(paintArea.Left - ulX, 0);
		    int j_end2 = Math.Min(paintArea.Right - ulX, imgWidth);
    		
		    UInt16* currpos = offBuffer + ulX + Math.Max(paintArea.Top, ulY) * (240);

		    int readpos = (j_end) * imgWidth;


		    if (!drawColorKeyd) {
    			
			    for (int i = j_end; i < i_end; ++i) {
				    for (j = i_start; j < j_end2; ++j) {
					    currpos[j] = pic[j+readpos];
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
    			
		    } else {
			    for (int i = j_end; i < i_end; ++i) {
				    for (j = i_start; j < j_end2; ++j) {

					    pixel = pic[j+readpos];
					    if (pixel != Constants.TRANSP_COLOR) {
						    currpos[j] = pixel;	
					    }
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }


		    }

	    }


	    public unsafe static void drawPic(GAPIimage image, UInt16 ulX, UInt16 ulY, 
		    UInt16 maxWidth, UInt16 maxHeight, bool drawColorKeyd, BlendFunction bf) {
		    UInt16 pixel;
		    int imgWidth = image.Width;
		    UInt16[] pic = image.Image;
		    UInt16* currbit;

    		
		    // Without clipping, an image is cut only by maxWidth and maxHeight. The source stride
		    // is still the full image width, so the image is cropped, not squeezed.
		    UInt16* currpos = offBuffer + ulX + ulY * 240;

    		
		    int readpos = 0;
		    int j, i;
		    UInt16 j_end = (UInt16)Math.Min(image.Width, maxWidth);
		    UInt16 i_end = (UInt16)Math.Min(image.Height, maxHeight);
		    if (!drawColorKeyd) {
    			
			    for (i = 0; i < i_end; ++i) {
				    for (j = 0; j < j_end; ++j) {
					    currbit = currpos + j;
					    *currbit = bf(*currbit, pic[j+readpos]);
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
    			
		    } else {
			    for (i = 0; i < i_end; ++i) {
				    for (j = 0; j < j_end; ++j) {

					    pixel = pic[j+readpos];
					    if (pixel != Constants.TRANSP_COLOR) {
						    currbit = currpos + j;
						    *currbit = bf( *currbit, pixel);	
					    }
				    }
				    currpos += 240;
				    readpos += imgWidth;
			    }
		    }


	    }

	    /**
	     * Draw the UInt16*-array into the offBuffer at (ulX/ulY).
	     */
	    public unsafe static void drawPic(UInt16[] pic, UInt16  ulX, UInt16  ulY, int width, int height) {
		    // no clipping here ..
		    UInt16* currpos = offBuffer + ulX + ulY * (240);

    		
		    int readpos = 0;
		    int j, i;
    		
		    for (i = 0; i < height; ++i) {
			    for (j = 0; j < width; ++j) {
				    currpos[j] = pic[j+readpos];
			    }
			    readpos+= width;
			    currpos += 240;
		    }
	    }

	    public static void drawPicCentered(GAPIimage pic) {
		    drawPic(pic, 
			    (UInt16)((240-pic.Width)/2),
			    (UInt16)((320-pic.Height)/2));
	    }

	    /**
	     * Hint: When drawing the ____background____ drawColorKey() is ~10% faster than
	     * drawPic(). It really is worth it to use this method!!
	     */
	    public unsafe static void drawColorKey(UInt16[] pic, UInt16  ulX, UInt16  ulY) {
		    UInt16* currpos = offBuffer + ulX + ulY * (240);

		    int readpos = 0;
		    int j, i;


		    // The size is fixed to one tile, so the source must hold at least TILE_PIXELS_H *
		    // TILE_PIXELS_V pixels.
		    for (i = 0; i < Constants.TILE_PIXELS_V; ++i) {
			    for (j = 0; j < Constants.TILE_PIXELS_H; ++j) {
				    if (pic[j+readpos] != Constants.TRANSP_COLOR) {
					    currpos[j] = pic[j+readpos];	
				    }
			    }
			    readpos+= Constants.TILE_PIXELS_H;
			    currpos += 240;
		    }
	    }

	    public unsafe static void drawColorKey(UInt16[] pic, UInt16  ulX, UInt16  ulY, UInt16 width, UInt16 height) {
		    // no clipping here ..
		    UInt16* currpos = offBuffer + ulX + ulY * 240;

		    int readpos = 0;
		    int j, i;


		    for (i = 0; i < height; ++i) {
			    for (j = 0; j < width; ++j) {
				    // Here width*i equals readpos, so the test and the copy read the same pixel.
				    if (pic[j+width*i] != Constants.TRANSP_COLOR) {
					    currpos[j] = pic[j+readpos];	
				    }
			    }
			    readpos+= width;
			    currpos += 240;
		    }
	    }

	    public static void drawRectangle(UInt16 color, Rectangle rect) {
		    drawRectangle(color, (UInt16)rect.X, (UInt16)rect.Y, (UInt16)rect.Width, (UInt16)rect.Height);
	    }
	    /**
	     * draws a non-filled rectangle.
	     */
	    public unsafe static void drawRectangle(UInt16 col, UInt16  ulX, UInt16  ulY, UInt16 width, UInt16 height) {
		    // no clipping here ..
		    int i;
		    UInt16* topPos = offBuffer + ulX + ulY * 240;
		    // The bottom edge starts height-1 rows below the top, so the outline covers exactly
		    // width x height pixels. A height of 0 would point one row above the top.
		    UInt16* bottomPos = topPos + (height - 1) * 240;
		    for (i = 0; i < width; ++i) {
			    // top
			    topPos[i] = col;
			    // bottom
			    bottomPos[i] = col;


		    }
		    // left border
		    bottomPos = ((UInt16*)(topPos + width)) - 1;
		    for (i = 0; i < height; ++i) {
			    int currIndex = i * 240;
			    topPos[currIndex] = col;
			    bottomPos[currIndex] = col;
		    }
	    }

	    public unsafe static void drawRectangle(UInt16 col, Int32 ulX, Int32  ulY, int width, int height, Rectangle clipRectangle) {
		    if (ulX > clipRectangle.Right || ulY > clipRectangle.Bottom) return;

		    int i;
		    UInt16* topPos, bottomPos;
		    int temp;
		    // When the left edge is clipped, the horizontal run starts at the clip's left column
		    // and loses the part outside, keeping width + ulX - clipRectangle.Left pixels.
		    if (ulX < clipRectangle.Left) {
			    topPos = offBuffer + clipRectangle.Left + ulY * 240;
			    temp = width + ulX - clipRectangle.Left;
		    }	else {
			    topPos = offBuffer + ulX + ulY * 240;
			    temp = Math.Min(width, clipRectangle.Right - ulX);
		    }
		    bottomPos = topPos + (height - 1) * 240;
    		
		    // The top and bottom edges are drawn only when they lie inside the clip vertically.
		    // The left and right edges below use the same rule horizontally.
		    if (ulY >= clipRectangle.Top) {
			    for (i = 0; i < temp; ++i) {
				    // top
				    topPos[i] = col;

			    }
		    }
		    if (ulY + height < clipRectangle.Bottom) {
			    for (i = 0; i < temp; ++i) {
				    bottomPos[i] = col;
			    }
		    }

		    // If the top is clipped, the vertical edges start at the clip's top row and get
		    // shorter by the rows that are cut off.
		    if (ulY < clipRectangle.Top) {
			    topPos = offBuffer + ulX + clipRectangle.Top * 240;
			    temp = height + ulY - clipRectangle.Top;
		    } else {
			    topPos = offBuffer + ulX + ulY * 240;
			    temp = Math.Min(height, clipRectangle.Bottom - ulY);
		    }
		    bottomPos = ((UInt16*)(topPos + width)) - 1;
		    if (ulX >= clipRectangle.Left) {
			    for (i = 0; i < temp; ++i) {
				    *topPos = col;
				    topPos += 240;
			    }
		    }

		    if (ulX + width < clipRectangle.Right) {
			    for (i = 0; i < temp; ++i) {
				    *bottomPos = col;
				    bottomPos += 240;
			    }
		    }
	    }

	    /// <summary>
	    /// The blend receives (destination, colour) and returns the new destination pixel. There is
	    /// no clipping, so the rectangle must fit inside the buffer.
	    /// </summary>
	    public unsafe static void fillRectangle(UInt16 col, BlendFunction bf,
		    UInt16 ulX, UInt16 ulY, UInt16 width, UInt16 height) {
		    // no clipping here ..
		    int j;
		    UInt16* currpos  = offBuffer + ulX + ulY * 240;
    			
		    for (int i = 0; i < height; ++i) {
			    for (j = 0; j < width; ++j) {
				    UInt16* bitpos = currpos+j;
				    *bitpos = bf(*bitpos, col);
			    }
			    currpos += 240;
		    }

	    }

	    public static void fillRectangle(UInt16 col, BlendFunction bf, Rectangle ra) {
		    fillRectangle(col, bf, (UInt16)ra.X, (UInt16)ra.Y, (UInt16)ra.Width, (UInt16)ra.Height);
	    }
	    public static void fillRectangle(UInt16 color, Rectangle ra) {
		    fillRectangle(color, (UInt16)ra.X, (UInt16)ra.Y, (UInt16)ra.Width, (UInt16)ra.Height);
	    }

	    public unsafe static void fillRectangle(UInt16 col, UInt16  ulX, UInt16  ulY, UInt16 width, UInt16 height) {
		    // no clipping here ..
		    UInt16* currpos = offBuffer + ulX + ulY * 240;

		    int j;

		    for (int i = 0; i < height; ++i) {
			    for (j = 0; j < width; ++j) {
				    currpos[j] = col;
			    }
			    currpos += 240;
		    }

	    }

	    /**
	     * Superimposes the specified color on a rectangle.
	     * Does NOT mean that each pixel is floating-average.
	     **/
	    public unsafe static void fillRectangleTransAdd(UInt16 col, UInt16  ulX, UInt16  ulY, UInt16 width, UInt16 height) {
		    // no clipping here ..
		    UInt16* currpos = offBuffer + ulX + ulY * 240;
		    int j;

		    for (int i = 0; i < height; ++i) {
			    for (j = 0; j < width; ++j) {
				    UInt16* bitpos = currpos+j;
				    *bitpos = (UInt16)((0x7BCF&col >> 1) 
				    + (0x7BCF&*bitpos >> 1));
			    }
			    currpos += 240;
		    }


	    }

	    public static void fillRectangleTransAdd(UInt16 color, Rectangle r) {
		    fillRectangleTransAdd(color, (UInt16)r.X, (UInt16)r.Y, (UInt16)r.Width, (UInt16)r.Height);
	    }

	    public static void drawLine(UInt16 col, UInt16 ulX, UInt16 ulY, Int16 tX, Int16 tY) {
		    // The target point is turned into signed deltas, so a target left of or above the
		    // start gives a negative width or height.
		    drawLine(col, ulX, ulY, (int)tX-ulX, (int)tY-ulY);
	    }
	    /**
	     * Draws a line on the framebuffer (unsigned 16 bit) by adding width to ulX and height to ulY. 
	     */
	    public unsafe static void drawLine(UInt16 col, UInt16 ulX, UInt16 ulY, int width, int height) {
		    // no clipping here ..


		    int error = 0;
		    int xInc;
		    if (width < 0) {
			    width = -width;
			    xInc = -1;
		    } else {
			    xInc = 1;
		    }
		    int yInc;
		    if (height < 0) {
			    height = -height;
			    yInc = -fb_width;
		    } else {
			    yInc = fb_width;
		    }
		    // The position is a linear index into offBuffer, so a step in y is a whole row of
		    // fb_width pixels and a step in x is one pixel.
		    int currPosition = ulX + ulY*fb_width;

		    // This is Bresenham stepping along the longer axis. The error term collects the
		    // shorter delta and moves one step on the other axis each time it reaches the longer
		    // one. The loop runs delta+1 times, so both endpoints are drawn, and a zero-length
		    // line draws one pixel.
		    if (width > height) {
			    for (int i = 0; i < width + 1; ++i) {
				    offBuffer[currPosition] = col;
				    error += height;
				    currPosition += xInc;
				    if (error >= width) {
					    error -= width;
					    currPosition += yInc;
				    }
			    }
    			
		    } else {
			    for (int i = 0; i < height+1; ++i) {
				    offBuffer[currPosition] = col;
				    error += width;
				    currPosition += yInc;
				    if (error >= height) {
					    error -= height;
					    currPosition += xInc;
				    }
			    }
    			
		    }
	    }

	    /**
	     * Draws a line on the framebuffer (unsigned 16 bit) by adding width to ulX and height to ulY. 
	     */
	    public unsafe static void drawLine(UInt16 col, BlendFunction bf, UInt16 ulX, UInt16 ulY, int width, int height) {
		    // no clipping here ..


		    int error = 0;
		    int xInc;
		    if (width < 0) {
			    width = -width;
			    xInc = -1;
		    } else {
			    xInc = 1;
		    }
		    int yInc;
		    if (height < 0) {
			    height = -height;
			    yInc = -fb_width;
		    } else {
			    yInc = fb_width;
		    }
		    int currPosition = ulX + ulY*fb_width;

		    // Same Bresenham walk as the plain overload, but each pixel goes through the blend.
		    // Endpoints are blended once each.
		    if (width > height) {
			    for (int i = 0; i < width + 1; ++i) {
				    offBuffer[currPosition] = bf(offBuffer[currPosition], col);
				    error += height;
				    currPosition += xInc;
				    if (error >= width) {
					    error -= width;
					    currPosition += yInc;
				    }
			    }
    			
		    } else {
			    for (int i = 0; i < height+1; ++i) {
				    offBuffer[currPosition] = bf(offBuffer[currPosition], col);
				    error += width;
				    currPosition += yInc;
				    if (error >= height) {
					    error -= height;
					    currPosition += xInc;
				    }
			    }
    			
		    }
	    }

	    public unsafe static void drawString(String text, GAPIFont font, UInt16 color, BlendFunction bf, 
		    UInt16 xPos, UInt16 yPos, UInt16 maxWidth, UInt16 maxHeight) {
		    font.drawString(text, color, bf, xPos, yPos, maxWidth, maxHeight, offBuffer);
	    }

	    public unsafe static void drawString(String text, GAPIFont font, UInt16 color, BlendFunction bf, int xPos, int yPos, Rectangle paintRectangle) {
		    font.drawString(text, color, bf, xPos, yPos, paintRectangle, offBuffer);
	    }

	    public unsafe static void drawStringReliefed(String text, GAPIFont font, int xPos, int yPos, Rectangle paintRectangle) {
		    // Three darkened copies are drawn first, offset by one pixel, as the relief shadow.
		    // The inverted text is drawn last so that it sits on top. Swapping the order would
		    // cover the text with its own shadow.
		    font.drawString(text, (UInt16)0xffff, BlendFunctions.darker, xPos + 1, yPos - 1, paintRectangle, offBuffer);
		    font.drawString(text, (UInt16)0xffff, BlendFunctions.darker, xPos - 1, yPos + 1, paintRectangle, offBuffer);
		    font.drawString(text, (UInt16)0xffff, BlendFunctions.darker, xPos, yPos + 1, paintRectangle, offBuffer);

		    font.drawString(text, (UInt16)0xffff, BlendFunctions.invert, xPos, yPos, paintRectangle, offBuffer);
	    }

	    public unsafe static void drawStringCentered(String text, GAPIFont font, UInt16 color, BlendFunction bf, Rectangle paintRectangle) {
		    font.drawStringCentered(text, color, bf, paintRectangle, offBuffer);
	    }
	    public unsafe static void drawStringCentered(String text, GAPIFont font, UInt16 color, BlendFunction bf, int ulY, Rectangle paintRectangle) {
		    font.drawStringCentered(text, color, bf, ulY, paintRectangle, offBuffer);
	    }
	    public unsafe static void drawStringCentered(String text, GAPIFont font, GAPIcolor color, BlendFunction bf, Rectangle paintRectangle) {
		    font.drawStringCentered(text, color.Color, bf, paintRectangle, offBuffer);
	    }
	    public unsafe static void drawStringCentered(String text, GAPIFont font, GAPIcolor color, BlendFunction bf, int ulY, Rectangle paintRectangle) {
		    font.drawStringCentered(text, color.Color, bf, ulY, paintRectangle, offBuffer);
	    }
	    public unsafe static void drawStrings(String[] strings, GAPIFont font, UInt16 color, BlendFunction bf, int xPos, int yPos, Rectangle paintRectangle) {
		    font.drawStrings(strings, color, bf, xPos, yPos, paintRectangle, offBuffer);
	    }

	    public unsafe static void drawUnseenTile(int ulX, int ulY) {
		    UInt16 i, j;
		    UInt16* currpos, investPos;
		    Int16 width = Constants.TILE_PIXELS_H;
		    Int16 height = Constants.TILE_PIXELS_V;
		    if (ulX < 0) {
			    width += (Int16)ulX;
			    ulX = 0;
		    } else if (ulX + width >= 240) {
			    width = (Int16)(240 - ulX);
		    }
		    if (ulY < 0) {
			    height += (Int16)ulY;
			    ulY = 0;
		    } else if (ulY + height >= 240) {
			    height = (Int16)(240 - ulY);
		    }
		    if (width <= 0 || height <= 0) {
			    return;
		    }

		    UInt16* startOfRow = offBuffer + ulX + ulY * 240;
		    // This is the offset from the tile's top row to its bottom row.
		    int yOffset = (height - 1) * 240;
		    for (i = 0; i < width; ++i) {
			    currpos = startOfRow + i;
			    *currpos = (UInt16)(Constants.COLOR_EdgeUnseenTransAdd&*(currpos) >> 2);
			    currpos += yOffset;
			    *currpos = (UInt16)(Constants.COLOR_EdgeUnseenTransAdd&*(currpos) >> 2);


		    }
		    // Interior pixels are only halved, so the middle of the tile stays brighter than its
		    // one-pixel border, which is quartered.
		    for (j = 1; j < height - 1; ++j) {
			    currpos = startOfRow + j * 240;

			    investPos = currpos;
			    *currpos = (UInt16)(Constants.COLOR_EdgeUnseenTransAdd&*(currpos) >> 2);
			    currpos += (width - 1);
			    *currpos = (UInt16)(Constants.COLOR_EdgeUnseenTransAdd&*(currpos) >> 2);
    			
			    for (i = 1; i < width - 1; ++i) {
				    currpos = investPos + i;
				    *currpos = (UInt16)(Constants.COLOR_SemiTransAdd&*(currpos) >> 1);
			    }


		    }
	    }

	    public unsafe static void drawGlow(GAPIimage glowImage, int ulX, int ulY) {
		    UInt16* currpos;

		    int glowHeight = glowImage.Height;
		    int glowWidth = glowImage.Width;

		    int j, i, j_end, i_end, i_start, j_end2;
		    UInt16[] image = glowImage.Image;
    		
		    j_end = Math.Max(-ulY, 0);
		    i_end = Math.Min(240 - ulY, glowHeight);
		    i_start = Math.Max(-ulX, 0);
		    j_end2 = Math.Min(240 - ulX, glowWidth);
    		
    		
		    currpos = offBuffer + (ulX+(ulY+j_end)*240);

		    int readpos = (j_end) * glowWidth;
		    UInt16 nextPixelValue;
    		
		    for (i = j_end; i < i_end; ++i) {
			    for (j = i_start; j < j_end2; ++j) {
				    nextPixelValue = image[j+readpos];
				    if (nextPixelValue != Constants.TRANSP_COLOR) {
					    UInt16* target = currpos + j;
					    *target = (UInt16)((0x7BCF &*target >> 1) 
							    + (0x7BCF&nextPixelValue >> 1));
				    }
			    }
			    currpos += 240;
			    readpos += glowWidth;
    			
		    }
	    }

	    public unsafe static void darkenScreen(byte level) {

		    // In RGB565 one red step is 2048 (bits 11-15), one green step is 32 (bits 5-10) and
		    // one blue step is 1 (bits 0-4). Green is lowered by 64, two steps, so its 6-bit range
		    // fades at the same pace as the 5-bit channels. For example, level 1 takes red 31 to
		    // 30, green 63 to 61 and blue 31 to 30. A level of 32 or more wraps "bigger" modulo
		    // 65536.
		    UInt16 bigger = (UInt16)(2048 * level);
		    UInt16 smaller = (UInt16)(64 * level);
		    UInt16 lessSmaller = level;
		    // Das waere wuenschenswert: fading to black
		    UInt16* ptr;
    		
		    for (int i = 0; i<pixelCount; ++i)	{
			    ptr = offBuffer + i;

			    // Each channel is compared on its own field, so subtracting never borrows from the
			    // next channel. A channel too small to lower is cleared to zero, which keeps it
			    // from going negative.
			    if ((*ptr & 0xF800) >= bigger) {
				    *ptr -= bigger;
			    } else {
				    // automatisch (*ptr)&0xF800
				    *ptr = (UInt16)((*ptr) & 2047);
			    }
			    if ((*ptr & 0x7C0) >= smaller) {
				    *ptr -= smaller;
			    } else {
				    *ptr = (UInt16)((*ptr) & 63519);	
			    }
			    if ((*ptr&0x1F) >= lessSmaller) {
				    *ptr -= lessSmaller;
			    } else {
				    *ptr = (UInt16)((*ptr) & 65472);	
			    }
		    }
	    }

	    /**
	     * Update the screen with the changes done! Performs "double-buffering".
	     * You should use the by-method for all public games/progams
	     */
	    public static bool drawingDone() {
		    // Pushes the whole frame.
		    drawingDone(new Rectangle(0, 0, Constants.FB_WIDTH, Constants.FB_HEIGHT));
		    return true;
	    }


        /**
        * functor to invoke the update of the framebuffer in the Ui-Thread
        * which is the only thread allowed to access the pixels on screen.
        */
        private static void invokeDrawingDone() {
            paintPane.BringToFront();

            Graphics ug = paintPane.CreateGraphics();
            lock (typeof(GAPIwrap)) {
                ug.DrawImageUnscaled(bitmap.Bitmap, 0, 0);
            }
            ug.Dispose();

            paintPane.Invalidate();

            paintPane.SendToBack();
        }

        /// <summary>
        /// The lock keeps the bitmap from being filled while the UI thread is drawing it in
        /// invokeDrawingDone. Only the dirty rectangle is converted, row by row, from offBuffer
        /// into the bitmap. The result is false when there is no bitmap or the host control is
        /// being disposed.
        /// </summary>
        public unsafe static bool drawingDone(Rectangle dirtyArea) {
            if (bitmap == null || control.Disposing)
                return false;

            lock (typeof(GAPIwrap)) {

                bitmap.LockBitmap();

                UInt16 j, currx, rightx ;
                int i ;
                UInt16 bottomy;
                UInt16* arrbit;
                currx = (UInt16)dirtyArea.X;
                bottomy = (UInt16)dirtyArea.Y;
                rightx = (UInt16)dirtyArea.Right;
                UInt16 topy = (UInt16)dirtyArea.Bottom;
                // Each row is converted from RGB565 to the bitmap's pixel format.
                arrbit = offBuffer + bottomy*Constants.FB_WIDTH;
                for (i = bottomy; i < topy; ++i) {
                    for (j = currx; j < rightx; ++j) {
                        bitmap.SetPixel(j, i, GAPIcolor.getPixelData(arrbit[j]));
                    }
                    arrbit += Constants.FB_WIDTH;
                }

                bitmap.UnlockBitmap();
            }
            SimpleInvokeDelegate sid = new SimpleInvokeDelegate(GAPIwrap.invokeDrawingDone);

            try {
                // Invoke blocks until the UI thread has drawn the frame, so the next frame cannot
                // overwrite the bitmap halfway through.
                paintPane.Invoke(sid);
            }
            catch (System.InvalidOperationException) {
                Console.WriteLine("shit, cross-thread exception!");
            }
            return true;
        } // drawingDone

	    /**
	     * Get the Image of the current framebuffer. May
	     * be useful for saving it to a bitmap or similar.
	     */
	    public static UInt16[] grabFrame() {
		    UInt16[] ret = new UInt16[Constants.FB_WIDTH*Constants.FB_HEIGHT];
		    lock(typeof(GAPIwrap)) {
		    }
		    return ret;
	    }

	    public static GAPIimage grabFrame(Rectangle rect) {
		    int width = Math.Min(Constants.FB_WIDTH-rect.X, rect.Width);
		    int height = Math.Min(Constants.FB_HEIGHT-rect.Y, rect.Height);
		    UInt16[] ret = new UInt16[width*height];
		    lock(typeof(GAPIwrap)) {
		    }
		    return new GAPIimage(rect.Width, rect.Height, ret);
	    }

	    // added on PC to quickly store the display and fix bugs..
	    public static void screenShot() {
		    GAPIimage frame = grabFrame(new Rectangle(0, 0, Constants.FB_WIDTH, Constants.FB_HEIGHT));
		    String fileName = "screenshot1.bmp";
		    int fileIterator = 1;
		    // Picks the first screenshotN.bmp name not yet on disk, so earlier shots are never
		    // overwritten.
		    while (System.IO.File.Exists(fileName)) {
			    ++fileIterator;
			    fileName = "screenshot"+fileIterator+".bmp";
		    }
		    frame.export(fileName);
	    }

	    public static void shockPsych() {
		    // not possible to screenShake with GDI Api - should be extended in C#
	    }

	    public static void whiteFlash() {
		    // again, not with GXLib, will again bee possible with C#
	    }

	    /**
	     * Cross-fading from start to end in the given time
	     */
	    public static void crossFade(UInt16[] end, bool fast) {
		    // not doable with PC
		    drawPic(end, 0, 0, Constants.FB_WIDTH, Constants.FB_HEIGHT);
	    }
	    
	    public static void crossFade(UInt16[] start, UInt16 [] end, bool fast) {
		    // not doable with PC
		    drawPic(end, 0, 0, Constants.FB_WIDTH, Constants.FB_HEIGHT);

	    }

	    public static bool fastFadeFromBlack(UInt16[] endOfFadePic) {
		    // not possible with PC
		    drawPic(endOfFadePic, 0, 0, Constants.FB_WIDTH, Constants.FB_HEIGHT);
		    return true;
	    }

	    /// <summary>
	    /// Does nothing and reports success, so callers go on as if the fade had finished.
	    /// </summary>
	    public static bool fadeToBlack() {

		    return true;
	    }

	    public static bool fastFadeToBlack() {

		    return true;
	    }
    }

    public class GXDisplayProperties
    {
	    // typedefs to 16/32-bit integers
	    public UInt32 cxWidth;
	    public UInt32 cyHeight;
	    public int cbxPitch;
	    public int cbyPitch;
	    public int cBPP;
	    public UInt32 ffFormat;
    }
}
