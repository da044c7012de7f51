/*
 * Lays out and paints text containing markup of the form <tag|index>. The tag chooses an image
 * placement, a background, a font change or a color change, and the index picks an entry from the
 * images, fonts or colors passed to the constructor. The constructor runs buildUp once, which
 * splits the text at each tag, wraps each part into lines against the width, and dry-runs each tag
 * so the next part is wrapped from the right x position. drawRichText repeats the walk for real:
 * it draws each part's lines, then executes the tag that followed that part. Both passes keep
 * their position in the same offset, font and next-line fields, which drawRichText resets on
 * entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PoRoBaEditor
{
	/// <summary>
	/// unlike and unlikely to textField, this class aims for the ability to draw colored text and place images inside
	/// the text ... 
	/// it has it's own focus for a paintRectangle and doesn't change abit when the paintFocus get's other coordinates
	/// </summary>
	public class GAPIrichText
	{
		protected const char START_TAG = '<';
		protected const char SEPARATOR = '|';
		protected const char END_TAG = '>';
		protected const string CENTER_IMAGE = "cen";
		protected const string LEFT_IMAGE = "lef";
		protected const string RIGHT_IMAGE = "rig";
		protected const string FLOAT_IMAGE = "flo";
		protected const string BACKGROUND = "bac";
		protected const string FONT_CHANGE = "fnt";
		protected const string TEXT_COL_CHANGE = "col";
		/// <summary>
		/// Each entry is a string[] of wrapped lines for one part of the text. There is always one
		/// more part than there are tags, because the text after the last tag forms the final part.
		/// </summary>
		protected ArrayList partTexts;  //Strings
		/// <summary>
		/// Entry i applies after part i, both during layout and during painting.
		/// </summary>
		protected ArrayList tags;       /*Tags containing infos
									   of how to draw the next stringPart (e.g. draw as image instead ...) */
		protected bool filterImages = false;//should all colorkeyed images be filtered
													//												to text-color? (statusbar)
		protected int width;
		protected GAPIcolorSaver startColor;
		protected GAPIFont startFont;
		protected int xOffset;
		protected int yOffset;
		/// <summary>
		/// Lowest y offset, measured from the top, at which the next line may start. Floating
		/// images and font changes raise it so that text does not overlap them.
		/// </summary>
		protected int nextLineStart = -1;
		protected enum drawingStyle {centered, left, right, floating, background}

		/// <summary>
		/// Set only when a background tag runs during drawing, and kept afterwards, so it is
		/// painted at the start of the following drawRichText call, centered in paintRectangle. A
		/// background tag with an out-of-range index sets it to null, which removes the background.
		/// </summary>
		protected GAPIimageSaver currentBackGround = null;
		protected GAPIcolorSaver currentColor;
		protected GAPIFont currentFont;
		protected int ulX;
		protected int ulY;
		protected Rectangle paintRectangle;
		private Bitmap targetBitmap;
		private Graphics g;
		
		/// <summary>
		/// Index 0 of textColors and gFonts is the starting color and font for every draw, so both
		/// arrays must be non-empty.
		/// </summary>
		public GAPIrichText(string text, int width, GAPIFont[] gFonts,GAPIcolorSaver[] textColors,GAPIimageSaver[] images)
		{
			this.width = width; 
			this.startColor = textColors[0];
			this.startFont = gFonts[0];
			this.tags = new ArrayList();
			this.partTexts = new ArrayList();
			this.buildUp(text,width, gFonts, textColors, images);
			this.filterImages = true;
		}

		public void update()
		{
		}

		/// <summary>
		/// upperLeftX and upperLeftY place the text, while paintRectangle limits how far down
		/// painting goes and is used to center images and the background. A Graphics is created on
		/// targetBitmap for this call and disposed at its end, so tags can draw through g only
		/// during this call.
		/// </summary>
		public void drawRichText(Bitmap targetBitmap, int upperLeftX, int upperLeftY, Rectangle paintRectangle)
		{
			this.targetBitmap = targetBitmap;
			this.g = Graphics.FromImage(targetBitmap);
			this.currentColor = this.startColor;
			this.currentFont = this.startFont;
			this.ulX = upperLeftX;
			this.ulY = upperLeftY;
			this.paintRectangle = paintRectangle;
			this.xOffset = 0;
			this.yOffset = 0;
			this.nextLineStart = 0;
			if (this.currentBackGround != null)
			{
				g.DrawImage(this.currentBackGround.getBitmap(),
					paintRectangle.X + (paintRectangle.Width - this.currentBackGround.Width)/2,
					paintRectangle.Y + (paintRectangle.Height - this.currentBackGround.Height)/2);
			}
			for (int i=0; i<this.partTexts.Count; i++)
			{ 
				// Painting stops once the current line starts below paintRectangle.Bottom, and the
				// remaining parts and their tags are skipped.
				if (this.ulY + this.yOffset > paintRectangle.Bottom)
				{
					//text now out of display_region, stop painting
					break;
				}
				// Every line except the last ends with a line break. The next line starts at x 0,
				// one font height plus line spacing further down, or at nextLineStart if that is
				// lower.
				for (int j=0; j<((string[])this.partTexts[i]).Length-1;j++)
				{
					string next = ((string[])this.partTexts[i])[j];
					this.currentFont.drawString(next,this.currentColor.Color,this.ulX+this.xOffset,this.ulY + this.yOffset, targetBitmap);
					this.xOffset = 0;
					this.yOffset = Math.Max(this.nextLineStart, this.yOffset + this.currentFont.getHeight() +this.currentFont.InterLineSpace);
					if (this.nextLineStart > this.yOffset)
					{
						//set us after last line to go after the latest image for example
						this.yOffset = this.nextLineStart;
					}
				}
				// The last line of a part has no break after it, so x advances by its width and
				// the following tag or part continues on the same line.
				string lastLine = ((string[])this.partTexts[i])[((string[])this.partTexts[i]).Length-1];
				this.currentFont.drawString(lastLine,this.currentColor.Color,this.ulX+this.xOffset,this.ulY+this.yOffset, targetBitmap);
				this.nextLineStart = Math.Max(this.nextLineStart, this.yOffset + this.currentFont.getHeight() +this.currentFont.InterLineSpace);
				this.xOffset += this.currentFont.measureString(lastLine).Width;
				if (this.ulY + this.yOffset > paintRectangle.Bottom)
				{
					//text now out of display_region, stop painting
					break;
				}
				// The final part has no tag after it, hence this bound.
				if (i < this.tags.Count)
				{
					((Tag)this.tags[i]).executeTag(this);
				}
			}
			this.g.Dispose();
		}

		/// <summary>
		/// Example: "Hi &lt;col|1&gt;there" gives the parts "Hi " and "there" and one ColorTag
		/// holding textColors[1]. The tag name is the text between '&lt;' and '|' and the index is
		/// the integer between '|' and '&gt;'. A tag without '|' or '&gt;' makes Substring throw,
		/// and an index that is not a number makes int.Parse throw.
		/// </summary>
		protected void buildUp(string text, int width, GAPIFont[] gFonts, GAPIcolorSaver[] textColors,GAPIimageSaver[] images)
		{
			//find all tags:
			int lastStringLimit=0;
			ArrayList preTexts = new ArrayList();
			for (int i=0;i<text.Length; i++)
			{
				if (text[i] == START_TAG)
				{
					preTexts.Add(text.Substring(lastStringLimit,i-lastStringLimit));
					string tagType = text.Substring(i+1,text.IndexOf(SEPARATOR,i+1)-i-1);
					// i now points at the first character of the index.
					i = text.IndexOf(SEPARATOR,i+1)+1;
					int refParam = int.Parse(text.Substring(i,text.IndexOf(END_TAG,i+1)-i));
					if (tagType.Equals(CENTER_IMAGE))
					{
						this.tags.Add(new PicTag(drawingStyle.centered,images[refParam]));
					}
					else if (tagType.Equals(LEFT_IMAGE))
					{
						this.tags.Add(new PicTag(drawingStyle.left,images[refParam]));
					}
					else if (tagType.Equals(RIGHT_IMAGE))
					{
						this.tags.Add(new PicTag(drawingStyle.right,images[refParam]));
					}
					else if (tagType.Equals(FLOAT_IMAGE))
					{
						this.tags.Add(new PicTag(drawingStyle.floating,images[refParam]));
					}
					else if (tagType.Equals(BACKGROUND))
					{
						// Only the background tag checks its index; for any other tag an index
						// outside its array throws IndexOutOfRangeException.
						if (refParam >= 0 && refParam < images.Length)
						{
							this.tags.Add(new PicTag(drawingStyle.background,images[refParam]));
						}
						else
						{
							this.tags.Add(new PicTag(drawingStyle.background, null));
						}
					}
					else if (tagType.Equals(FONT_CHANGE))
					{
						this.tags.Add(new FontTag(gFonts[refParam]));
					}
					else if (tagType.Equals(TEXT_COL_CHANGE))
					{
						this.tags.Add(new ColorTag(textColors[refParam]));
                    }
					else
					{
						//unexpected type -> fallBackColor
						this.tags.Add(new ColorTag(textColors[0]));
					}
					lastStringLimit = text.IndexOf(END_TAG,i) + 1;
					// lastStringLimit points just past '>', and setting i one before it lets the
					// loop's i++ resume scanning there.
					i = lastStringLimit-1;
				}
			}
			preTexts.Add(text.Substring(lastStringLimit,text.Length-lastStringLimit));
			//format stringParts for line_break
			this.currentFont = this.startFont;
			this.xOffset = 0;
			for (int i=0; i<preTexts.Count; i++)
			{
				string nextWords = (string)preTexts[i];
				// The first line of a part only gets the room left after the previous part, which
				// is width minus xOffset. If all the words fit, the part stays one line and x
				// moves right by its width. Otherwise the rest is wrapped at the full width and x
				// becomes the width of the last line.
				string wordsInCurrentLine = this.currentFont.getFullWordsInLine(nextWords,width-this.xOffset);
				string[] restOfText;
				string[] totalTexts;
				if (wordsInCurrentLine.Equals(nextWords))
				{
					totalTexts = new String[1];
					totalTexts[0] = wordsInCurrentLine;
					this.xOffset += this.currentFont.measureString(wordsInCurrentLine).Width;
				}
				else
				{
					restOfText = this.currentFont.restructToSingleLines(nextWords.Substring(wordsInCurrentLine.Length),width);
					totalTexts = new String[restOfText.Length+1];
					totalTexts[0] = wordsInCurrentLine;
					for (int j=0; j<restOfText.Length; j++)
					{
						totalTexts[j+1] = restOfText[j];
					}
					this.xOffset = this.currentFont.measureString(totalTexts[totalTexts.Length-1]).Width;
				}
				this.partTexts.Add(totalTexts);
				// The dry run updates xOffset, yOffset and the font without drawing, so the next
				// part is wrapped from where the tag leaves the position.
				if (i < this.tags.Count)
				{
					((Tag)this.tags[i]).dryExecute(this);
				}
			}
		}

		/// <summary>
		/// Each tag acts twice: dryExecute during buildUp moves the layout position, and executeTag
		/// during drawRichText draws or changes state.
		/// </summary>
		protected abstract class Tag
		{
			
            public abstract void executeTag(GAPIrichText affected);
			public abstract void dryExecute(GAPIrichText affected);
			protected Tag()
			{
			}
		}
		//inner classes:
		protected class PicTag: Tag
		{
			private drawingStyle drawingStyle;
			private GAPIimageSaver image;
			public PicTag(drawingStyle drawingStyle, GAPIimageSaver image)
			{
				this.drawingStyle = drawingStyle;
				this.image = image;
			}

            /// <summary>
            /// The centered, left and right styles put the image on its own line, so the text after
            /// it starts at x 0 below the image.
            /// </summary>
            public override void dryExecute(GAPIrichText affected)
			{
                switch (this.drawingStyle)
                {
                    case GAPIrichText.drawingStyle.centered:
                        affected.xOffset = 0;
                        affected.yOffset += this.image.Height + affected.currentFont.getHeight();
                        break;
                    case GAPIrichText.drawingStyle.left:
                        affected.xOffset = 0;
                        affected.yOffset += this.image.Height + affected.currentFont.getHeight();
                        break;
                    case GAPIrichText.drawingStyle.right:
                        affected.xOffset = 0;
                        affected.yOffset += this.image.Height + affected.currentFont.getHeight();
                        break;
                    // A floating image at least as wide as the whole text goes on a line of its
                    // own. One that does not fit in the rest of the line wraps to a new line, with
                    // the text continuing to its right, and otherwise it sits inline. With width
                    // 200, xOffset 150 and an image 60 wide, 210 >= 200, so the image wraps and
                    // xOffset becomes 60.
                    case GAPIrichText.drawingStyle.floating:
                        if (this.image.Width >= affected.width)
                        {
                            affected.yOffset += affected.currentFont.getHeight() + affected.currentFont.InterLineSpace + this.image.Height;
                            affected.xOffset = 0;
                            return;
                        }
                        if (affected.xOffset + this.image.Width >= affected.width)
                        {
                            affected.yOffset += affected.currentFont.getHeight() + affected.currentFont.InterLineSpace + this.image.Height;
                            affected.xOffset = this.image.Width;
                            // nextLineStart rises to the image's bottom so that later lines are
                            // pushed below it.
                            affected.nextLineStart = Math.Max(affected.nextLineStart, affected.yOffset + this.image.Height);
                            return;

                        }
                        affected.xOffset += this.image.Width;
                        affected.nextLineStart = Math.Max(affected.nextLineStart, affected.yOffset + this.image.Height);
                        break;
                    case GAPIrichText.drawingStyle.background:
                        //don't set xOffset, because background is already drawn!
                        break;
                    default:
                        Console.WriteLine("unrecognized drawingStyle!!");
                        break;
                }
			}

            /// <summary>
            /// The three block styles draw the image below the current line, either centered, at
            /// the left edge, or flush with the right side of paintRectangle, then move y past the
            /// image and reset x to 0.
            /// </summary>
            public override void executeTag(GAPIrichText affected)
			{
				switch (this.drawingStyle)
				{
					case GAPIrichText.drawingStyle.centered:
						affected.g.DrawImage(image.getBitmap(),
							affected.ulX + (affected.paintRectangle.Width - this.image.Width)/2,
							affected.ulY + affected.yOffset + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace);
						affected.xOffset = 0;
						affected.yOffset += this.image.Height + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace;
						break;
					case GAPIrichText.drawingStyle.left:
						affected.g.DrawImage(image.getBitmap(),
							affected.ulX,
							affected.ulY + affected.yOffset + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace);
						affected.xOffset = 0;
						affected.yOffset += this.image.Height + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace;
						break;
					case GAPIrichText.drawingStyle.right:
						affected.g.DrawImage(image.getBitmap(),
							affected.ulX + (affected.paintRectangle.Width - this.image.Width),
							affected.ulY + affected.yOffset + affected.currentFont.getHeight());
						affected.xOffset = 0;
						affected.yOffset += this.image.Height + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace;
						break;
					case GAPIrichText.drawingStyle.floating:
						if (this.image.Width >= affected.width)
						{
							affected.yOffset = Math.Max(affected.nextLineStart,
								affected.yOffset + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace);
							affected.g.DrawImage(image.getBitmap(),
								affected.ulX + (affected.paintRectangle.Width - this.image.Width)/2,
								affected.ulY + affected.yOffset);
							affected.yOffset += affected.currentFont.InterLineSpace + this.image.Height;
							affected.xOffset = 0;
							return;
						}
						// This is the same wrap test as in dryExecute, but here the image is also
						// drawn at the chosen spot.
						if (affected.xOffset + this.image.Width >= affected.width)
						{
							affected.yOffset = Math.Max(affected.nextLineStart, 
								affected.yOffset + affected.currentFont.getHeight() + affected.currentFont.InterLineSpace);
							affected.g.DrawImage(image.getBitmap(),
								affected.ulX,
								affected.ulY + affected.yOffset);
							affected.xOffset = this.image.Width;
							affected.nextLineStart = Math.Max(affected.nextLineStart, 
								affected.yOffset + this.image.Height);
							return;

						}
						else
						{
							affected.g.DrawImage(image.getBitmap(),
								affected.ulX + affected.xOffset,
								affected.ulY + affected.yOffset);
							affected.xOffset += this.image.Width;
							affected.nextLineStart = Math.Max(affected.nextLineStart, 
								affected.yOffset + this.image.Height);
						}
						break;
					case GAPIrichText.drawingStyle.background:
						// Nothing is drawn here; the image is only remembered and painted at the
						// start of the next drawRichText call.
						affected.currentBackGround = this.image;
						break;
					default:
						Console.WriteLine("unrecognized drawingStyle!!");
						break;
				}
			}
		}

		protected class FontTag: Tag
		{
			GAPIFont font;

			public FontTag(GAPIFont nuFont)
			{
				this.font = nuFont;
			}

			/// <summary>
			/// Only the dry run raises nextLineStart by the new font's height from the current y
			/// offset; executeTag just swaps the font that later parts are drawn with.
			/// </summary>
			public override void dryExecute(GAPIrichText affected)
			{
				affected.nextLineStart = Math.Max(affected.nextLineStart, affected.yOffset + font.getHeight());
				affected.currentFont = this.font;
			}

			public override void executeTag(GAPIrichText affected)
			{
				affected.currentFont = this.font;
			}
		}

		protected class ColorTag: Tag
		{
			GAPIcolorSaver color;

			public ColorTag(GAPIcolorSaver nuColor)
			{
				this.color = nuColor;
			}

			/// <summary>
			/// Colors do not affect the layout, so the dry run does nothing.
			/// </summary>
			public override void dryExecute(GAPIrichText affected)
			{
			}

			public override void executeTag(GAPIrichText affected)
			{
				affected.currentColor = this.color;
			}
		}
	}
}
