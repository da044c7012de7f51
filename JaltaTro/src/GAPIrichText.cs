/*
 * Lays out and draws text containing tags of the form <type|index> that place images, set a
 * background, or switch font or text color. buildUp cuts the text at each tag, so segment i is
 * followed by tag i and there is one more segment than tags. Each segment is wrapped against the
 * width left on the current line, and each tag's dryExecute moves the layout cursor as drawing
 * will. drawRichText replays the same cursor fields (xOffset, yOffset, nextLineStart, currentFont)
 * while drawing lines and calling executeTag, and records whether everything fit above the paint
 * rectangle's bottom.
 */
namespace JaltaTro {
    using System.Collections;
    using System;
    using System.Drawing;


    public class GAPIrichText: IAnimatable{
		protected const char START_TAG='<';
		protected const char SEPARATOR='|';
		protected const char END_TAG='>';
		protected const string CENTER_IMAGE="cen";
		protected const string LEFT_IMAGE="lef";
		protected const string RIGHT_IMAGE="rig";
		protected const string FLOAT_IMAGE="flo";
		protected const string BACKGROUND="bac";
		protected const string FONT_CHANGE="fnt";
		protected const string TEXT_COL_CHANGE="col";
		

		/// <summary>
		/// Each entry is a string[] of wrapped lines for one segment. The first line continues at
		/// the current xOffset, and the others start at x 0.
		/// </summary>
		protected ArrayList partTexts;
		
		/// <summary>
		/// Tag objects; tag i is executed right after segment i is drawn.
		/// </summary>
		protected ArrayList tags;
		
		protected BlendFunction imageBlend;
		protected bool filterImages;
		protected string originalText;
		protected int width;
		
		protected GAPIcolor startColor;
		protected GAPIFont startFont;
		
		protected int xOffset=0;
		protected int yOffset=0;
		/// <summary>
		/// Lowest y offset at which the next line may start; floating images and font changes raise
		/// it so the next line clears them.
		/// </summary>
		protected int nextLineStart=-1;
		
		/// <summary>
		/// A background tag sets this during drawing, and the next drawRichText call paints it
		/// behind the text.
		/// </summary>
		protected GAPIimage currentBackGround;
		protected GAPIcolor currentColor;
		protected GAPIFont currentFont;
		
    protected int ulX;
    protected int ulY;
    protected Rectangle paintRectangle;
		protected bool lastLineDrawn;
		
		/// erstellt einen GAPIrichText
		/// Structure of a text component:
		/// xxxxxx<IM_TYPE|IM_INDEX>xxxxxxxxx<COLOR>xxxxx<FONT>xxxxxxx...
		/// text is structured in fragments, that are either complete :D words or 
		/// commands such like images, fonts and color changes(which require spaces, too)
		/// full word fragments can be split to be fitted into a line.
		/// all fragments are concatenated at drawing time w/o any linefeeds, all line breaks
		/// are meticulously calculated!
		public GAPIrichText(string text, int width, GAPIFont[] gFonts, GAPIcolor[] textColors, GAPIimage[] images) 
		{
			// startFont must be set before buildUp, which lays out with it. The first font and
			// first color stay in effect until a tag changes them.
			originalText=text;
			this.width=width;
			startColor=textColors[0];
			startFont=gFonts[0];//simply take first font at hand
			tags=new ArrayList();
			partTexts=new ArrayList();
			buildUp(text, width, gFonts, textColors, images);
			imageBlend=BlendFunctions.solid;
			filterImages=true;
			lastLineDrawn=false;
			// Writes Delay through the caller's array, so the change outlasts this constructor.
			for(int i=0; i < textColors.Length; i++)
			{ //in richtexts dont let text colors blink
				textColors[i].Delay=1;
			}
		}
		
		public void update()
		{
		} //wegen IAnimatables
		
		
		/// <summary>
		/// Reports false when the last draw stopped because the cursor passed the paint rectangle's
		/// bottom, and also before any draw.
		/// </summary>
		public bool WasFullyDrawn
		{
			get { return lastLineDrawn; }
		}
		
		public ushort Width{
			get { return (ushort)width; }
		}
		
    
		public void drawRichText(int upperLeftX, int upperLeftY, Rectangle paintRectangle)
		{
			// Resetting the font, color and cursor to their start values makes every call draw the
			// same layout.
			currentColor=startColor;
			currentFont=startFont;
			ulX=upperLeftX;
			ulY=upperLeftY;
      
      this.paintRectangle = paintRectangle;
      
			xOffset=0;
			yOffset=0;
			nextLineStart=0;
			
			if (currentBackGround!=null)
			{
				// The background is centered in the paint rectangle and drawn before any text so
				// text lands on top of it.
				GAPIwrap.drawPic(currentBackGround, paintRectangle.X+(paintRectangle.Width-currentBackGround.Width)/2, paintRectangle.Y+(paintRectangle.Height-currentBackGround.Height)/2, filterImages, imageBlend, paintRectangle);
			}
			
			bool success=true;
			
			for (int i=0; i < partTexts.Count; i++)
			{
				
				// Drawing stops once the cursor is past the bottom, and WasFullyDrawn then reports
				// false.
				if (ulY+yOffset>paintRectangle.Bottom)
				{
					success=false;
					break;
				}

        
				for(int j=0; j < ((string[])partTexts[i]).Length-1; j++)
				{
					string line=((string[])partTexts[i])[j];
					
					GAPIwrap.drawString(line, currentFont, currentColor.Color, imageBlend, ulX+xOffset, ulY+yOffset, paintRectangle);
					xOffset=0;
					// Each line break moves down by the current font's line height but never above
					// nextLineStart, so lines clear floating images and taller fonts.
					yOffset=Math.Max(nextLineStart,yOffset+currentFont.getHeight()+currentFont.InterLineSpace);
					if (nextLineStart>yOffset)
					{
						yOffset=nextLineStart;
					}
				}
				
				string lastLine=((string[])partTexts[i])[((string[])partTexts[i]).Length-1];
				
				GAPIwrap.drawString(lastLine, currentFont, currentColor.Color, imageBlend, ulX+xOffset, ulY+yOffset, paintRectangle);
				// Uses the font in effect before the following tag can change it, so the current
				// line's height counts toward where the next line begins. xOffset then advances by
				// the last line's width so the next segment continues on that line.
				nextLineStart=Math.Max(nextLineStart, yOffset+currentFont.getHeight()+currentFont.InterLineSpace);//erst den nächsten Font angeben ;)
				xOffset+=currentFont.measureString(lastLine).Width;
				
				if (ulY+yOffset > paintRectangle.Bottom)
				{
					success=false;
					break;
				}
				// The final segment has no tag after it.
				if (i < tags.Count)
				{
					((Tag)tags[i]).executeTag(this);
				}
			}
			lastLineDrawn=success;
		}
    
    
		/// <summary>
		/// Concatenates every wrapped line followed by a space, leaving out the tags.
		/// </summary>
		public string getPureText()
		{
			string ret="";
			for(int i=0;i<partTexts.Count; i++)
			{
				string[] texts=(string[])partTexts[i];
				for (int j=0; j < texts.Length; j++)
				{
					ret+=texts[j]+" ";
				}
			}
			
			return ret;
		}
		

		/// <summary>
		/// Replaces *HERO_NAME* first, then parses tags; for "&lt;flo|2&gt;" tagType is "flo" and
		/// index is 2, which gives a floating PicTag for images[2]. A '&lt;' must be followed by
		/// '|' and then '&gt;', and the index must parse as an int, or Substring or int.Parse
		/// throws.
		/// </summary>
		protected void buildUp(string text, int width, GAPIFont[] gFonts, GAPIcolor[] textColors, GAPIimage[] images)
		{
			int lastTagEnd=0;
					//erstmal alles Tagzeug extrahieren
			text=text.Replace("*HERO_NAME*", Constants.HERO_NAME);
			
			ArrayList tempTexts=new ArrayList();
      
			for (int i=0 ;i < text.Length; i++)
			{
				if (text[i]==START_TAG)
				{
					tempTexts.Add(text.Substring(lastTagEnd, i-lastTagEnd));
					//jetzt kommt der Tag dran
					string tagType=text.Substring(i+1, text.IndexOf(SEPARATOR, i+1)-i-1);//plötzlich waren zu viele zeichen da => jetzt -i-1
					// Moves i to the first index character after '|'.
					i=text.IndexOf(SEPARATOR, i+1)+1;
					int index=int.Parse(text.Substring(i,text.IndexOf(END_TAG, i+1)-i));
					//jetzt noch die Identifizierung vornehmen
					
					if (tagType.Equals(CENTER_IMAGE))
					{
						tags.Add(new PicTag(drawingStyle.centered, images[index]));
					}
					else if (tagType.Equals(LEFT_IMAGE))
					{
						tags.Add(new PicTag(drawingStyle.left, images[index]));
					}
					else if (tagType.Equals(RIGHT_IMAGE))
					{
						tags.Add(new PicTag(drawingStyle.right, images[index]));
					}
					else if (tagType.Equals(FLOAT_IMAGE))
					{
						tags.Add(new PicTag(drawingStyle.floating, images[index]));
					}
					else if (tagType.Equals(BACKGROUND))
					{
						// An out-of-range background index gives a null image, so executing that
						// tag clears the background.
						if (index >=0 && index < images.Length)
						{
							tags.Add(new PicTag(drawingStyle.background, images[index]));
						}
						else
						{
							tags.Add(new PicTag(drawingStyle.background, null));
						}
					}
					else if (tagType.Equals(FONT_CHANGE))
					{
						tags.Add(new FontTag(gFonts[index]));
					}
					else if (tagType.Equals(TEXT_COL_CHANGE))
					{
						tags.Add(new ColorTag(textColors[index]));
					}
					else
					{ //unbekanntes Tag
						// An unknown type falls back to the first color and still fills a tag
						// slot, which keeps tags aligned with segments.
						tags.Add(new ColorTag(textColors[0]));
					}
					// Resumes after '>'; i is set one back because the for loop increments it.
					lastTagEnd=text.IndexOf(END_TAG, i)+1;
					i=lastTagEnd-1;
				}
			}
			tempTexts.Add(text.Substring(lastTagEnd,text.Length-lastTagEnd));
			
			// The layout pass uses the same cursor fields as drawing, starting from startFont at x
			// 0.
			currentFont=startFont;
			xOffset=0;
			string fullWords;
			for (int i=0; i < tempTexts.Count; i++)
			{
				//zuerst die ganzen Wörter holen und dann herausfinden obs passt
				string currText = (string)tempTexts[i];
				// Takes the words that fit in the width left on this line; for example, width 100
				// and xOffset 60 leave 40.
				fullWords=currentFont.getFullWordsInLine(currText, width-xOffset);
				string[] parts;
				// If the whole segment fits, it stays on this line and xOffset advances. Otherwise
				// the rest is wrapped at the full width, and xOffset becomes the width of the last
				// wrapped line.
				if (fullWords.Equals(currText))
				{
					parts=new String[1];
					parts[0]=fullWords;
					xOffset+=currentFont.measureString(fullWords).Width;
				}
				else
				{
					string[] remainder=currentFont.restructToSingleLines(currText.Substring(fullWords.Length), width);
					parts=new string[remainder.Length+1];
					parts[0]=fullWords;
					for (int a=0; a < remainder.Length; a++)
					{
						parts[a+1]=remainder[a];
					}
					xOffset=currentFont.measureString(parts[parts.Length-1]).Width;
				}
				partTexts.Add(parts);
				// Applies the tag's cursor moves so the next segment is wrapped from where drawing
				// will continue.
				if (i < tags.Count)
				{
					((Tag)(tags[i])).dryExecute(this);//performiert die nötigen lineFeeds
				}
			}
		}

		
		/// ich wusste nicht wie ich die tags aufbauen sollte..auf die Schnelle nichts
		/// schlaues gefunden..also mach ich nun meine eigene ketten logik ^^
		protected abstract class Tag
		{
			public abstract void executeTag(GAPIrichText affected);
			public abstract void dryExecute(GAPIrichText affected);
		}
		
		/// <summary>
		/// Centered, left and right images take their own rows below the current line. A floating
		/// image sits inline or starts a new line, and a background image only sets the backdrop.
		/// </summary>
		protected class PicTag : Tag
		{
			private drawingStyle drawingStyle;
			private GAPIimage image;
			
			public PicTag(drawingStyle drawingStyle, GAPIimage image)
			{
				this.drawingStyle=drawingStyle;
				this.image=image;
			}
			
			/// <summary>
			/// Applies cursor moves close to executeTag's without drawing, so layout wraps the next
			/// segment against the same xOffset.
			/// </summary>
			public override void dryExecute(GAPIrichText affected)
			{
				switch (drawingStyle)
				{
					case(GAPIrichText.drawingStyle.centered):
					case(GAPIrichText.drawingStyle.left):
					case(GAPIrichText.drawingStyle.right):
						affected.xOffset = 0;
						affected.yOffset += image.Height+affected.currentFont.getHeight();
						break;
					case(GAPIrichText.drawingStyle.floating):
						if (image.Width >= affected.width)
						{
							affected.yOffset+= affected.currentFont.getHeight()+affected.currentFont.InterLineSpace+image.Height;
							affected.xOffset=0;
						}
						else if (affected.xOffset+image.Width>=affected.width)
						{
							affected.yOffset+= affected.currentFont.getHeight()+affected.currentFont.InterLineSpace+image.Height;
							affected.xOffset=image.Width;
							affected.nextLineStart=Math.Max(affected.nextLineStart, affected.yOffset+image.Height);
						}
						else
						{
							affected.xOffset+=image.Width;
							affected.nextLineStart=Math.Max(affected.nextLineStart, affected.yOffset+image.Height);
						}
						break;
					case(GAPIrichText.drawingStyle.background):
						break;//tue hier nichts! <- ist auch ein lineFeed ;)
					default:
						Console.WriteLine("unrecognized drawingStyle!!");
						break;
				}
			}
			
			/// <summary>
			/// Draws each image one line below the current text line, then moves the cursor below
			/// the image.
			/// </summary>
			public override void executeTag(GAPIrichText affected)
			{
				switch (drawingStyle)
				{
					case(GAPIrichText.drawingStyle.centered):
						// Places the image at ulX plus half the difference between the paint
						// rectangle's width and the image width.
						GAPIwrap.drawPic(image,affected.ulX+(affected.paintRectangle.Width-image.Width)/2,
							affected.ulY+affected.yOffset+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace, 
							affected.filterImages, 
							affected.imageBlend,
							affected.paintRectangle);
						affected.xOffset = 0;
						affected.yOffset += image.Height+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace;
						break;
					case(GAPIrichText.drawingStyle.left):
						GAPIwrap.drawPic(image,affected.ulX,
							affected.ulY+affected.yOffset+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace, 
							affected.filterImages, 
							affected.imageBlend,
							affected.paintRectangle);
						affected.xOffset = 0;
						affected.yOffset += image.Height+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace;
						break;
					case(GAPIrichText.drawingStyle.right):
						// Aligns the image to ulX plus the paint rectangle's width; its y adds the
						// font height without InterLineSpace.
						GAPIwrap.drawPic(image,affected.ulX+(affected.paintRectangle.Width-image.Width),
							affected.ulY+affected.yOffset+affected.currentFont.getHeight(), 
							affected.filterImages, 
							affected.imageBlend,
							affected.paintRectangle);
						affected.xOffset = 0;
						affected.yOffset += image.Height+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace;
						break;
					case(GAPIrichText.drawingStyle.floating):
						// Example with width 200, xOffset 150 and a 60-wide image: 210 ≥ 200, so
						// the image moves to the next line at x 0 and text continues to its right
						// at 60. If it fits, it is drawn at xOffset and nextLineStart is pushed
						// below it.
						if (image.Width >= affected.width)
						{
							affected.yOffset = Math.Max(affected.nextLineStart, affected.yOffset+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace);
							GAPIwrap.drawPic(image,affected.ulX+(affected.paintRectangle.Width-image.Width)/2,affected.ulY+affected.yOffset,
								affected.filterImages, 
								affected.imageBlend,
								affected.paintRectangle);
							affected.yOffset+=affected.currentFont.InterLineSpace+image.Height;
							affected.xOffset=0;
						}
						else if(affected.xOffset+image.Width>=affected.width)
						{
							affected.yOffset = Math.Max(affected.nextLineStart, affected.yOffset+affected.currentFont.getHeight()+affected.currentFont.InterLineSpace);
							GAPIwrap.drawPic(image,affected.ulX,affected.ulY+affected.yOffset, 
								affected.filterImages, 
								affected.imageBlend,
								affected.paintRectangle);
							affected.xOffset=image.Width;
							affected.nextLineStart=Math.Max(affected.nextLineStart, affected.yOffset+image.Height);
						}
						else
						{
							GAPIwrap.drawPic(image,affected.ulX+affected.xOffset,affected.ulY+affected.yOffset, 
								true, 
								affected.imageBlend,
								affected.paintRectangle);
							affected.xOffset+=image.Width;
							affected.nextLineStart=Math.Max(affected.nextLineStart, affected.yOffset+image.Height);
						}
						break;
					case(GAPIrichText.drawingStyle.background):
						// The image is only stored here; drawRichText paints it on its next call.
						affected.currentBackGround = image;
						break;
					default:
						Console.WriteLine("unrecognized drawingStyle!!");
						break;
				}
			}
		}
		
		/// <summary>
		/// Changes only the draw color; layout ignores it because color does not affect widths.
		/// </summary>
		protected class ColorTag : Tag
		{
			private GAPIcolor color;
			
			public ColorTag(GAPIcolor nuColor)
			{
				color=nuColor;
			}
			
			public override void dryExecute(GAPIrichText affected)
			{//tut bei Farben nix!
			}
			
			public override void executeTag(GAPIrichText affected)
			{
				affected.currentColor = color;
			}
		}
		
		protected class FontTag: Tag
		{
			private GAPIFont font;
			
			public FontTag(GAPIFont nuFont)
			{
				font=nuFont;
			}
			/// <summary>
			/// Raises nextLineStart so the current line is tall enough for the new font, then
			/// switches font so later segments are wrapped with its widths.
			/// </summary>
			public override void dryExecute(GAPIrichText affected)
			{
				affected.nextLineStart=Math.Max(affected.nextLineStart, affected.yOffset+font.getHeight());
				affected.currentFont=font;
			}
			/// <summary>
			/// At draw time only the font is swapped, and drawRichText derives line spacing from
			/// it.
			/// </summary>
			public override void executeTag(GAPIrichText affected)
			{
				affected.currentFont = font;
			}
		}
		
		/// <summary>
		/// Placement of a PicTag; background sets the backdrop instead of drawing the image at the
		/// cursor.
		/// </summary>
		public enum drawingStyle {centered, left, right, floating, background}
	}
}
