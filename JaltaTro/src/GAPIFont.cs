/*
 * Loads a bitmap font from binary data and renders strings by blending glyph pixels into a ushort
 * pixel buffer through a BlendFunction delegate. Each glyph stores one ushort per row, and the
 * high bit is the leftmost column. Characters above 255 or without a glyph take up space but draw
 * nothing. The measuring and wrapping methods add each glyph's width plus interCharSpace per
 * character. The centering and stacking draw methods use these measurements to place lines, and
 * the restruct methods insert line feeds so text fits a given pixel width.
 */
namespace JaltaTro {
	using System;
	using System.IO;
	using System.Drawing;
	
	using System.Collections;
	using System.Text;
	
	
	public class GAPIFont {
		/// <summary>
		/// These header values are read in this order from the first four bytes of the font data.
		/// spaceWidth is the advance for ' ', and when drawing it is also the advance for
		/// characters without a glyph.
		/// </summary>
		protected byte spaceWidth;
		protected byte height;
		protected byte interCharSpace;
		
		protected byte interLineSpace;
		
		/// <summary>
		/// Indexed by character code 0 to 255; a null entry means that code has no bitmap.
		/// </summary>
		protected GAPIGlyphe[] glyphes;
		
		
		#region properties
		
		public byte InterLineSpace
		{
			get {
				return interLineSpace;
			}
			set {
				interLineSpace=value;
			}
		}
		
		#endregion
		

		/// <summary>
		/// Reads four header bytes, then for each of the 256 codes one width byte. Only when that
		/// width is nonzero, height little-endian ushort rows follow it. Example: with height 8, a
		/// width of 5 consumes 1 + 16 bytes, while a width of 0 consumes 1 byte and leaves the slot
		/// null. Reading starts at the stream's current position.
		/// </summary>
		public GAPIFont(Stream sourceStream) 
		{
			BinaryReader inStream = new BinaryReader(sourceStream);
			
			
			spaceWidth = inStream.ReadByte();
			height = inStream.ReadByte();
			interCharSpace = inStream.ReadByte();
			interLineSpace = inStream.ReadByte();
			
			
			glyphes=new GAPIGlyphe[256];
			for (ushort glypheIndex=0; glypheIndex < 256; glypheIndex++) {
            
				byte letterWidth=inStream.ReadByte();
				if (letterWidth <= 0) 
				{
					glyphes[glypheIndex]=null;
				} 
				else 
				{
					ushort[] bitmap=new ushort[height];
					for (byte i=0; i < height; i++) 
					{
						bitmap[i]=inStream.ReadUInt16();
					}
					glyphes[glypheIndex]=new GAPIGlyphe();
					glyphes[glypheIndex].width=letterWidth;
					glyphes[glypheIndex].bitmap=bitmap;
				}
			}
		}
		
		/// <summary>
		/// Reads the same format as the Stream constructor, but from a reader the caller keeps, so
		/// the font can be one record inside a larger file.
		/// </summary>
		public GAPIFont(BinaryReader reader)
		{
			spaceWidth=reader.ReadByte();
			height=reader.ReadByte();
			interCharSpace=reader.ReadByte();
			interLineSpace=reader.ReadByte();
			glyphes=new GAPIGlyphe[256];
			
			for (ushort glypheIndex=0; glypheIndex < 256; glypheIndex++) {
				byte letterWidth=reader.ReadByte();
				if (letterWidth <= 0)
				{
					glyphes[glypheIndex]=null;
				}
				else 
				{
					ushort[] bitmap=new ushort[height];
					for (byte i=0; i < height; i++) 
					{
						bitmap[i]=reader.ReadUInt16();
					}
					glyphes[glypheIndex]=new GAPIGlyphe();
					glyphes[glypheIndex].width=letterWidth;
					glyphes[glypheIndex].bitmap=bitmap;
				}
			}

			
		}
		

/// <summary>
/// Every string starts at the same left edge. Each one moves down by its measured height plus
/// interLineSpace, so a string containing line feeds fills all its lines before the next begins.
/// </summary>
unsafe public void drawStrings(string[] strings, ushort color, BlendFunction bf, int ulX, int ulY, Rectangle paintArea, ushort* buffer)
{
	int yOffset = 0;
	for(int i=0; i<strings.Length; i++)
	{
		drawString(strings[i], color,bf, ulX, ulY+yOffset, paintArea, buffer);
		yOffset+=measureString(strings[i]).Height+interLineSpace;
	}
}

/// <summary>
/// Centers the block vertically with top = Y + (Height − measured height) / 2; for example Y 10,
/// Height 100 and text height 20 give 50. The overload below centers each line horizontally.
/// </summary>
unsafe public void drawStringCentered(string text, ushort color, BlendFunction bf, Rectangle paintArea, ushort* buffer)
{
	drawStringCentered(text, color,bf, (ushort)(paintArea.Y + ((paintArea.Height-measureString(text).Height)>>1)), paintArea, buffer);
}

/// <summary>
/// Splits the text at each '\n' and centers every line on its own at X + (Width − line width) / 2,
/// moving down by line height plus interLineSpace. The loop ends when no further '\n' is found, and
/// the final call draws the text after the last one, which may be empty.
/// </summary>
unsafe public void drawStringCentered(string text, ushort color, BlendFunction bf, int ulY, Rectangle paintArea, ushort* buffer)
{
	StringBuilder singleLine;
	bool foundLineEnd;
	int lastLineEnd=0;
	int i;
	int yOffset=ulY;
	do
	{
		foundLineEnd=false;
		singleLine = new StringBuilder();
		for(i=lastLineEnd; i < text.Length; i++)
		{
			if (text[i]=='\n')
			{
				foundLineEnd=true;
				Size line = measureString(singleLine.ToString());
				drawString(singleLine.ToString(), color,bf, (ushort)(paintArea.X + ((paintArea.Width-line.Width)>>1)),yOffset, paintArea, buffer);
				yOffset+=line.Height+interLineSpace;
				lastLineEnd=i+1;
				break;
			}
			else
			{
				singleLine.Append(text[i]);
			}
		}
		
	}while(foundLineEnd);
	
	Size finalLine=measureString(singleLine.ToString());
	
	
	
	drawString(singleLine.ToString(), (ushort)color, bf, (ushort)(paintArea.X+((paintArea.Width-finalLine.Width)>>1)), yOffset, paintArea, buffer);
}
		

/// <summary>
/// Clips against maxWidth and maxHeight measured from the text origin rather than against a
/// rectangle. Once tX reaches maxWidth, every following character is skipped, line feeds included;
/// once tY reaches maxHeight, the string ends.
/// </summary>
unsafe public void drawString(string text, ushort color, BlendFunction bf, ushort ulX, ushort ulY, ushort maxWidth, ushort maxHeight, ushort* buffer)
{
	ushort tX=0;
	ushort tY=0;
	for (ushort i = 0; i < text.Length; ++i) {
	    //Behandlung für Space:
	    if (!(tX < maxWidth)) {
		continue;
	    } else if (tY >= maxHeight) {
		break;
	    } else if (text[i]==' '){
		tX+=spaceWidth;
	    } else if (text[i]=='\n')
	    { //lineFeed
	    	tX=0;
	    	tY+=(ushort)(height+interLineSpace);
	    } else {
		// ah, die Bitmap is ja in ushorts geschrieben, das hilft!
		if (text[i] <= 255 && glyphes[text[i]] != null) {
		    for (byte j = 0; j < height; ++j) {
			// Bordertest 
			if (tY+j >= maxHeight) {
			    break;
			};
			// Mask for the leftmost column, shifted right once per column. For example, a row
			// value of 0xC000 with width 3 lights columns 0 and 1.
			ushort cWord = 0x8000;//binär 1000 0000 0000 0000
			for (byte k = 0; k < glyphes[text[i]].width; ++k) {
			    // WordTest 
			    if (tX+k > maxWidth) {
				continue;
			    }
			    if ((glyphes[text[i]].bitmap[j]&cWord) != 0) {   // Logik, um was auf dem Screen zu zeichnen...
				// The buffer is addressed as x + y * 240, so its rows must be 240 ushorts apart.
				int puffer = ulX+tX+k + (ulY+tY+j)*240;
				buffer[puffer] = bf(buffer[puffer], color);
			    }
			    cWord >>= 1;    // endlich mal was sinnvolles mit einem Shift machen!
			}
		    }
		    tX+=(ushort)(glyphes[text[i]].width+interCharSpace);
		} else
		    tX+=spaceWidth;
	    }
	}
}



unsafe public void drawString(string text, ushort color, BlendFunction bf, int ulX, int ulY, Rectangle paintArea, ushort* buffer)
{
	ushort tX=0;
	ushort tY=0;

	for (int i = 0; i < text.Length; ++i) {
	    //Behandlung für Space:
	    if (text[i]==' '){
		tX += spaceWidth;
	    } else if (text[i]=='\n') { //lineFeed
	    	tX=0;
	    	tY+=(ushort)(height+interLineSpace);
	    } else if (text[i] > 255 || glyphes[text[i]] == null) {
	    	tX+=spaceWidth;
	    } else {

			int yOffset, yEnd, xOffset, xEnd;
			
			// yOffset to yEnd is the range of glyph rows inside paintArea, so a glyph partly above
			// the top starts at a later row. A glyph wholly below the bottom (yEnd < 0) ends the
			// whole string, because tY never decreases.
			yOffset=Math.Max(paintArea.Top-(ulY+tY),0);
			yEnd=Math.Min(paintArea.Bottom-(ulY+tY),height);
			if (yEnd < 0)
			{
				return;
			}

			xOffset=Math.Max(paintArea.Left-(ulX+tX),0);
			xEnd=Math.Min(paintArea.Right-(ulX+tX),glyphes[text[i]].width);
			
			for (int j = yOffset; j < yEnd; j++) {
				// The mask is pre-shifted by the number of columns clipped on the left so it
				// matches column k. For example, Left 5 and glyph x 3 give xOffset 2 and mask
				// 0x2000.
				ushort cWord = (ushort)(0x8000 >> xOffset);//binär 1000 0000 0000 0000
				for (int k = xOffset; k < xEnd; ++k) {
					if ((glyphes[text[i]].bitmap[j]&cWord) != 0) {   // Logik, um was auf dem Screen zu zeichnen...
					int puffer = ulX+tX+k + (ulY+tY+j)*240;
		
					buffer[puffer] = bf(buffer[puffer], color);
					}
					cWord >>= 1;    // endlich mal was sinnvolles mit einem Shift machen!
				}

			}
			tX+=(ushort)(glyphes[text[i]].width+interCharSpace);
	
	    }
	}	
}


/// <summary>
/// Width is the widest line; height is one font height plus height + interLineSpace per '\n'. Each
/// glyph adds width + interCharSpace, so trailing spacing is included, and a character without a
/// glyph adds only interCharSpace. Example with height 8 and interLineSpace 2: "ab\ncd" is 18 high.
/// </summary>
public Size measureString(string text)
{
	int x=0;
	int xTemp=0;
	int yTemp=height;
	
	for (int i = 0; i < text.Length; ++i) {
	    //Behandlung für Space:
	    if (text[i]==' '){
		x+=spaceWidth;
	    } else if (text[i]=='\n') { //lineFeed
	    	xTemp=Math.Max(xTemp, x);
	    	x=0;
	    	yTemp+=height+interLineSpace;
	    } else if (text[i] > 255 || glyphes[text[i]] == null) {
	    	x+=interCharSpace;
	    } else {
		x+=glyphes[text[i]].width+interCharSpace;
	    }
	}
	
	return new Size(Math.Max(x, xTemp), yTemp);
}


/// <summary>
/// The first pass drops leading spaces and collapses runs of spaces to one. It keeps each '\n', or
/// with keepLineFeeds false turns it into a single space. The second pass rescans from the start
/// until a full scan finds no line whose width reaches maxWidth.
/// </summary>
public string restructText(string toRestruct, int maxWidth, bool keepLineFeeds)
{
	bool allIsRead=false;
	
	bool foundSpace;
	int x;
	int k;
	StringBuilder wip=new StringBuilder(toRestruct.Length);
	if (toRestruct.Length==0)
	{
		return "";
	}

	bool lastCharIsSpace=true;
	for(int i=0; i < toRestruct.Length; i ++)
	{
		if (toRestruct[i]=='\n')
		{
			if (keepLineFeeds)
			{
				wip.Append('\n');
			}
			else if (!lastCharIsSpace)
			{
				wip.Append(' ');
			}
			lastCharIsSpace=true;
			
			continue;
		}
		else if (toRestruct[i]== ' ')
		{
			if (lastCharIsSpace)
			{
				continue;
			}
			else
			{
				wip.Append(' ');
				lastCharIsSpace=true;
				continue;
			}
		}

		wip.Append(toRestruct[i]);
		lastCharIsSpace=false;
		
		
	}
	
	while(!allIsRead)
	{
		x=0;
		allIsRead=true;
		for(int j=0; j<wip.Length; j++)
		{
			if (wip[j]==' ')
			{
				x+=spaceWidth;
			}
			else if (wip[j]=='\n')
			{
				x=0;
			}
			else if (wip[j] > 255 || glyphes[wip[j]]==null)
			{
				x+=interCharSpace;
			}
			else
			{
				x+=glyphes[wip[j]].width+interCharSpace;
			}
			

			// On overflow at j, the nearest earlier space on the same line becomes '\n'; if there
			// is none, '\n' is inserted before j, and the scan restarts. Example with char advance
			// 5, spaceWidth 3 and maxWidth 20: "ab cd" reaches 23 at 'd', so the space at index 2
			// is replaced, giving "ab\ncd".
			if (x>= maxWidth)
			{
				// If the glyph at index 87 plus interCharSpace is wider than maxWidth, the result
				// is empty.
				if (maxWidth < glyphes[87].width+interCharSpace)
				{//maximale Länge ist zu klein damit irgendwelche Buchstaben draufpassen
					wip=new StringBuilder();
					break;
				}
				// A character that overflows while first on its line is left in place. Inserting a
				// line feed before it would trigger the same overflow again on every rescan.
				if (j == 0 || wip[j-1] == '\n')
				{
					continue;
				}
				allIsRead=false;
				foundSpace=false;
				k=j-1;
				
				// k stops at 1, so index 0 is never split. A space cannot be at index 0, because
				// the first pass drops leading spaces.
				while(k>0)
				{
					
					if (wip[k]=='\n')
					{
						break;
					}
					if (wip[k]==' ' )
					{
						foundSpace = true;
						break;
					}
					
					k--;
				}
				
				if (foundSpace)
				{
					wip[k]='\n';
				}
				else
				{
					wip.Insert(j,"\n");
				}
				break;
			}
			
			
		}//for j
		
	}//while(!allIsRead)
	
	return wip.ToString();
}

/// <summary>
/// Wraps with line feeds kept, then splits at each '\n'. The result has at least one entry, and a
/// trailing '\n' yields an empty last entry; for example "ab\ncd" gives ["ab", "cd"].
/// </summary>
public string[] restructToSingleLines(string text, int maxWidth)
{
	string restructed=restructText(text, maxWidth, true);
	
	ArrayList foundLines=new ArrayList();
	
	int start=-1;
	int i;
	
	for(i=0; i < restructed.Length; i++)
	{
		if (restructed[i] == '\n')
		{
			foundLines.Add(restructed.Substring(start+1, i-start-1));
			start=i;
		}
	}
	if (start < 0)
	{
		foundLines.Add(restructed);
	}
	else
	{
		foundLines.Add(restructed.Substring(start+1, restructed.Length-start-1));
	}
	
	string[] retrn=new string[foundLines.Count];
	for (i=0; i < foundLines.Count; i++)
	{
		retrn[i]=(string)foundLines[i];
	}
	
	return retrn;
}

/// <summary>
/// Joins the lines with a space before each; restructText then drops the leading space and
/// collapses doubled spaces, so the lines flow as one paragraph.
/// </summary>
public string[] restructToSingleLines(string[] lines, int nuMaxWidth)
{
	StringBuilder builder=new StringBuilder();
	for(int i=0; i < lines.Length; i++)
	{
		builder.Append(' ');
		builder.Append(lines[i]);
	}
	return restructToSingleLines(builder.ToString(), nuMaxWidth);
}

/// <summary>
/// Returns the whole text if it fits and has no '\n'. Otherwise it returns everything up to and
/// including the last space, or the '\n', seen before the width was exceeded. Overflow is strict (x
/// &gt; maxWidth). If no space came first, lastSpaceIndex stays 0 and only the first character is
/// returned.
/// </summary>
public string getFullWordsInLine(string text, int maxWidth)
{
	if (text.Length == 0)
	{
		return "";
	}
	
	int x=0;
	int lastSpaceIndex=0;
	bool allIsRead=true;
	for (int i=0; i< text.Length; i++)
	{
		if (text[i]==' ')
		{
			lastSpaceIndex=i;
			x+=spaceWidth;
		}
		else if (text[i]=='\n')
		{
			allIsRead=false;
			lastSpaceIndex=i;
			break;
		}
		else if (text[i] > 255 || glyphes[text[i]]==null)
		{
			x+=interCharSpace;
		}
		else
		{
			x+=glyphes[text[i]].width+interCharSpace;
		}
		
		if (x > maxWidth)
		{
			allIsRead=false;
			break;
		}
	}
	if (allIsRead)
	{
		return text;
	}
	return text.Substring(0, lastSpaceIndex+1);
}

public byte getHeight()
{
	return height;
}
/// <summary>
/// Holds a width in columns and one ushort per row with bit 15 as the leftmost column, so only the
/// first 16 columns can carry pixels.
/// </summary>
protected class GAPIGlyphe {
    public byte width;
    public ushort[] bitmap; // die Bitmap besteht aus ushorts, damit hat man die WordSize des W100es und weniger probleme!

	public GAPIGlyphe()
	{
	}
}
	
	}

}
