using System;
using System.IO;

namespace PoRoBaEditor{
	public class GAPIFont{

		protected byte spaceWidth,height,interCharSpace,interLineSpace;
		protected Glyphe[] glyphes;
		protected string name;

		public byte InterLineSpace{
			get{
				return this.interLineSpace;
			}
			set{
				this.interLineSpace=value;
			}
		}

		/// <summary>
		/// Reads the layout that export writes: four header bytes, then 256 entries of a width byte
		/// followed, if it is nonzero, by height ushort rows.
		/// </summary>
		public GAPIFont(string filePath){

			BinaryReader reader=new BinaryReader(File.OpenRead(filePath));
			name=Path.GetFileName(filePath);

			// header
			this.spaceWidth=reader.ReadByte();
			this.height=reader.ReadByte();
			this.interCharSpace=reader.ReadByte();
			this.interLineSpace=reader.ReadByte();

			// glyphes
			this.glyphes=new Glyphe[256]; // 256 characters!
			byte glypheWidth;
			ushort[] rows;
			bool[,] bits;
			ushort bit;
			for(ushort j=0;j<256;j++){

				glypheWidth=reader.ReadByte();

				if(glypheWidth==0){ // there is no glyphe for this character

					this.glyphes[j]=null;

				}else{

					// a glyphe is stored as one bitmask per row, the leftmost pixel being the highest bit
					rows=new ushort[this.height];
					for(int y=0;y<this.height;y++){
						rows[y]=reader.ReadUInt16();
					}

					this.glyphes[j]=new Glyphe();
					this.glyphes[j].width=glypheWidth;

					bits=new bool[glypheWidth,this.height];

					for(int y=0;y<this.height;y++){
						bit=0x8000;
						for(int x=0;x<glypheWidth;x++){
							// Only the 16 highest bits exist, so glyph widths above 16 read as
							// empty columns.
							if((rows[y]&bit)!=0)
								bits[x,y]=true;
							bit>>=1;
						}
					}

					this.glyphes[j].bitmap=(bool[,])bits.Clone();

				}

			}

			reader.Close();
		}

		public GAPIFont(System.Drawing.Font systemFont){

			//creates matching gapiFont for the specified System.Drawung.Font 

			System.Drawing.Bitmap calcMap=new System.Drawing.Bitmap(1,1);
			System.Drawing.Bitmap bmp;
			System.Drawing.Graphics calcGraph=System.Drawing.Graphics.FromImage(calcMap);
			System.Drawing.Graphics graph;
			System.Drawing.Brush brush=new System.Drawing.SolidBrush(System.Drawing.Color.Red);

			int THRESHOLD=128;
			
			this.name=systemFont.Name;

			// Characters with tall ascenders and deep descenders establish a shared vertical band;
			// every glyph is cropped to these rows.
			string bounder="|Jg()fy[]}j";

			System.Drawing.SizeF strMeas=calcGraph.MeasureString(bounder,systemFont,256);
			System.Drawing.Rectangle rect=new System.Drawing.Rectangle(0,0,(int)strMeas.Width,(int)strMeas.Height+1);
			
			bmp=new System.Drawing.Bitmap(rect.Width,rect.Height);
			
			graph=System.Drawing.Graphics.FromImage(bmp);
			graph.DrawString(bounder,systemFont,brush,0,0);

			graph.Dispose();

			int firstRow,lastRow;
			firstRow=rect.Height;
			lastRow=0;

			bool ok;

			for(int y=0;y<rect.Height;y++){

				ok=false;

				for(int x=0;x<rect.Width;x++){

					System.Drawing.Color col=bmp.GetPixel(x,y);
					// Drawn in red, so only the red channel needs testing against the threshold.
					if(col.R>=THRESHOLD){
						ok=true;
						break;
					}

				}

				if(ok){
					firstRow=System.Math.Min(firstRow,y);
					lastRow=y;
				}

				
			}
			// Height spans lastRow-firstRow+1 rows, matching the glyph bitmaps below.
			this.height=(byte)(lastRow-firstRow+1);

			// ***************

			strMeas=calcGraph.MeasureString(new string(' ',1),systemFont,256);
			rect=new System.Drawing.Rectangle(0,0,(int)strMeas.Width,(int)strMeas.Height);
			this.spaceWidth=(byte)rect.Width;

			this.interLineSpace=4; // default value
			this.interCharSpace=1;

			this.glyphes=new Glyphe[256];

			bool[,] bits;

			int left,right;

			for(int index=0;index<256;index++){

				strMeas=calcGraph.MeasureString(new string((char)index,1),systemFont,256);
				rect=new System.Drawing.Rectangle(0,0,(int)strMeas.Width+1,(int)strMeas.Height+1);
				bmp=new System.Drawing.Bitmap(rect.Width,rect.Height);
			
				graph=System.Drawing.Graphics.FromImage(bmp);
				graph.DrawString(new string((char)index,1),systemFont,brush,0,0);
				graph.Dispose();

				bits=new bool[rect.Width,rect.Height];
				left=rect.Width;
				right=0;


				for(int y=0;y<rect.Height;y++){

					for(int x=0;x<rect.Width;x++){

						System.Drawing.Color col=bmp.GetPixel(x,y);

						if(col.R>=THRESHOLD){

							bits[x,y]=true;
							left=System.Math.Min(left,x);
							right=System.Math.Max(right,x);
						}

					}

				}

				////////////

				if(left<=right){

					// Glyphs are clipped to 16 columns, the width of one ushort row mask in
					// export.
					if(right-left+1>16){
						right=left+16-1;
					}

					bool[,] rearrangedBits=new bool[right-left+1,lastRow-firstRow+1];

					for(int y=firstRow;y<=lastRow;y++){
						
						for(int x=left;x<=right;x++){
						
							rearrangedBits[x-left,y-firstRow]=bits[x,y];

						}
						
					}
					
					this.glyphes[index]=new Glyphe();
					this.glyphes[index].width=(byte)rearrangedBits.GetLength(0);
					this.glyphes[index].bitmap=rearrangedBits;
					
				}
			}
		
			//cleanup
			calcGraph.Dispose();
			System.GC.Collect();

		}

		/// <summary>
		/// this constructor was asigned to be used for the GAPIFontCreator
		/// </summary>
		public GAPIFont(){

			this.height=8;
			this.spaceWidth=5;
			this.interCharSpace=2;
			this.interLineSpace=4;

			this.glyphes=new Glyphe[256];

		}




		public void export(BinaryWriter writer){

			byte zero=0; // for the 'whereismyglypheequalzeroepycaseorsomewhat'

			try{
				writer.Write(this.spaceWidth);
				writer.Write(this.height);
				writer.Write(this.interCharSpace);
				writer.Write(this.interLineSpace);

				ushort bitmask,bit; 


				for(int i=0;i<256;i++){
					// A zero width marks a missing glyph, so a real glyph must have width 1 or
					// more.
					if(this.glyphes[i]==null){ // write a zero-width to indicate that there's no glyphe for this character
						writer.Write(zero);
					}else{
						writer.Write(this.glyphes[i].width);
						for(int j=0;j<this.height;j++){ // loop over the bitset-array

							bitmask=0;
							bit=0x8000;

							for(int k=0;k<this.glyphes[i].width;k++){

								if(this.glyphes[i].bitmap[k,j]){

									bitmask+=bit;

								}

								bit>>=1;

							}

							writer.Write(bitmask);
						}
					}
				}
			}catch{
				Console.WriteLine(" DAMN DAMN DAMN DAMN exporting of font failed!!");
				throw;
			}
		}

		/// <summary>
		/// this method will reformat the passed string so that no line is longer than the pixel-width defined by maxWidth parameter. the
		/// line-feed '\n' will be added at the last position of the last word which fits  on one line. If the string contains the keepLineFeed-character then
		/// the text is cut // into several lines starting after this character. So both line-calculations are treated independantly, but the lines-feeded
		/// text is added the proper-length-lines are added
		/// </summary>
		/// <param name="toRestruct"></param>
		/// <param name="maxWidth"></param>
		/// <returns></returns>
		public string restructText(string toRestruct, int maxWidth,bool keepLineFeeds){

			bool correct=false;

			System.Text.StringBuilder builder=new System.Text.StringBuilder(toRestruct.Length);
			
			if(toRestruct.Length==0)
				return ""; // return quick exit if the passed string is empty

			// clear the string for whitespace abnormalities: after jump() the next character won't be a whitespace, and also some control codes
			bool firstChar=true;
			// Collapses runs of spaces and drops leading spaces, so every gap becomes a single
			// space.
			for(int i=0;i<toRestruct.Length;i++){

				if(toRestruct[i]=='\n'){ // if its a new line ->keep it or not depending on forceLineFeeds
					if(keepLineFeeds)
						builder.Append('\n');
					else if(!firstChar)
						builder.Append(' ');

					firstChar=true;
				}else if(toRestruct[i]==' '){ // if its just a space add it if its not the first space after a lineChange or another space
					if(!firstChar){ // the ! is ok: we want to ad a space if there is no space afte a '\n' was added
						builder.Append(' ');
						firstChar=true;
					}// otherwise skip: don't add spaces without any word before!
				}else{ // any normal char: just add it!
					builder.Append(toRestruct[i]);
					firstChar=false;
				}
			}

			// now its assured that the text only contains 'equal-defined' words

			int currentWidth;
			
			// Repeats full passes, breaking one line per pass, until a pass finds no overflow.
			while(!correct){
				// there will be maximal toReturn.length tries to restructure the text without
				// any whitespace after a jump-point..
				
				currentWidth=0;
				
				correct=true;
				
				for(int i=0;i<builder.Length;i++){
					if(builder[i]==' '){
						currentWidth+=this.spaceWidth;
					
					}else if(builder[i]=='\n'){
						currentWidth=0;

					}else{

						if(builder[i]>255||this.glyphes[builder[i]]==null)
							currentWidth+=this.interCharSpace;
						else
							currentWidth+=this.glyphes[builder[i]].width+this.interCharSpace;

					}
					
					if(currentWidth>=maxWidth){
						// Requires a glyph for 'W'; if maxWidth is narrower than that, the text is
						// emptied to avoid looping forever.
						if(maxWidth<this.glyphes['W'].width+this.interCharSpace)
						{ // if no char fits into the line don't do any formating in this case!
							builder=new System.Text.StringBuilder();
							break; // or edit textarea has an error :/
						}

						// a character that alone fills the line stays on it
						if(i==0||builder[i-1]=='\n')
							continue;
					
					
						correct=false;
						bool foundChar=false;
						
						// Looks back for the last space in the current line and turns it into a
						// line break. The loop stops before index 0.
						for(int j=i-1;j>0;j--){
					
							if(builder[j]==' '){ // take here the previous word
								builder[j]='\n';
								foundChar=true;
								break;
							}else if(builder[j]=='\n'){
								// was defined previously
								break;
							}
						}
						
						// If no space is found, the break is inserted just before the overflowing
						// character, cutting the word.
						if(!foundChar){
							string toAdd="\n";
							builder.Insert(i,toAdd);
							
						}
						
						break;
						
					}
					
				}
				
			}

			return builder.ToString();
		}

		public void setSpaceWidth(byte nuWidth){
			this.spaceWidth=nuWidth;
		}
		/// <summary>
		/// Growing the height pads with blank rows; shrinking it drops the bottom rows.
		/// </summary>
		public void setHeight(byte nuHeight){

			/*
			 * if the glyphe-height is bigger than passed height the glyphes will still be drawn as they were defined, so this should not change the way
			 * the glyphes are designed but only 'hide' some rows of them
			 */

			int minHeight=System.Math.Min(this.height,nuHeight);

			this.height=nuHeight;

			bool[,] toSet;

			for(int i=0;i<glyphes.Length;i++){

				if(this.glyphes[i]!=null){

					toSet=new bool[this.glyphes[i].width,nuHeight];

					for(int j=0;j<minHeight;j++){
						for(int k=0;k<this.glyphes[i].width;k++){
							toSet[k,j]=this.glyphes[i].bitmap[k,j];
						}
					}

					this.glyphes[i].bitmap=(bool[,])toSet.Clone();

				}

			}

			// clean the heap when returning from this big stupid method
			System.GC.Collect();
			
		}
		public void setGlyphe(char character,bool[,] nuGlyphe,byte width){
			
			// The glyph must already exist, otherwise this throws on null.
			this.glyphes[character].bitmap=nuGlyphe;
			this.glyphes[character].width=width;
		}
		public void setGlyphe(char character,Glyphe nuGlyphe){
			this.glyphes[character]=nuGlyphe;
		}
		
		public void setInterCharSpace(byte nuWidth){
			this.interCharSpace=nuWidth;
		}
		public void setInterLineSpace(byte nuSpace){
			this.interLineSpace=nuSpace;
		}
		
		public Glyphe getGlyphe(char character){
			// Returns a copy, so edits to the result never change the font.
			if(this.glyphes[character]==null)
				return null;
			else
				return this.glyphes[character].Clone();
		}

		public byte getHeight(){
			return this.height;
		}
		public byte getSpaceWidth(){
			return this.spaceWidth;
		}
		public byte getInterCharSpace(){
			return this.interCharSpace;
		}
		public byte getInterLinespace(){
			return this.interLineSpace;
		}



		/// <summary>
		/// draws the passed text into the bitmap. Pixels outside the bitmap are skipped.
		/// fonts are always rendered in two colors: paper and ink. The text will start drawing at pixel position X,Y and the coordinate-origin is the upper-left corner of the bitmap
		/// </summary>
		/// <param name="text"></param>
		/// <param name="color"></param>
		/// <param name="ulX"></param>
		/// <param name="ulY"></param>
		/// <param name="bitmap"></param>
		public void drawString(string text,System.Drawing.Color color,int ulX, int ulY,System.Drawing.Bitmap bitmap){
			
			int xPos=0,yPos=0;
			int actualponitX,actualPointY;

			for(int i=0;i<text.Length;i++){ // loop over the whole text

				if(text[i]==' '){
					xPos+=this.spaceWidth;
					continue;
				}
				if(text[i]=='\n'){

					xPos=0;
					yPos+=this.height+this.interLineSpace;
					continue;
				}

				// here goes the drawing implementation, drawing the glyphe of the actual character
				
				if(text[i]>255||this.glyphes[text[i]]==null){ // drop - no such glyphe
					// Missing glyphs advance by the space width here, but measureString adds only
					// interCharSpace, so measurement and drawing differ for these.
					xPos+=this.spaceWidth; // and move!
					continue;
				}

				for(byte row=0;row<this.glyphes[text[i]].bitmap.GetLength(1);row++){

					actualPointY=ulY+yPos+row;
					// Rows above the bitmap are skipped; columns left of it are not checked, so a
					// negative x reaches SetPixel.
					if(actualPointY<0) // allow some negative bounds to come twhile drawing
						continue;
					if(bitmap.Height<=actualPointY){
						break;
					}

					for(byte width=0;width<this.glyphes[text[i]].width;width++){

						actualponitX=ulX+xPos+width;

						if(bitmap.Width<=actualponitX)
							break;

						if(this.glyphes[text[i]].bitmap[width,row]){ // if the current pixel is marked as on
							bitmap.SetPixel(actualponitX,actualPointY,color);
						}	

					}

				}

				xPos+=this.glyphes[text[i]].width+this.interCharSpace; // move forward
			}


		}

		/// <summary>
		/// This method measures the passed text.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public System.Drawing.Rectangle measureString(string text){

			// this method measures the string
			//returns: a rectangle with X,Y coordinates zero, and in the width/height the calculated size of the string in general - including possible CR

			int maxWidth=0,currentWidth=0;
			// A single line measures height; each newline adds height+interLineSpace.
			int maxY=this.height;

			for(int i=0;i<text.Length;i++){

				if(text[i]==' '){
					currentWidth+=this.spaceWidth;

				}else if(text[i]=='\n'){
					
					maxWidth=System.Math.Max(maxWidth,currentWidth);
					currentWidth=0;
					maxY+=this.height+this.interLineSpace;
				}else{
					if(text[i]>255||this.glyphes[text[i]]==null)
						currentWidth+=this.interCharSpace;
					else
						currentWidth+=this.glyphes[text[i]].width+this.interCharSpace;
				}

			}

			return new System.Drawing.Rectangle(0,0,System.Math.Max(currentWidth,maxWidth),maxY);
		}

		/// <summary>
		/// this method resrtucts the pased text's words into single lines whcih fit into one line along the char stream
		/// </summary>
		/// <param name="text"></param>
		/// <param name="maxWidth"></param>
		/// <returns></returns>
		public string[] restructToSingleLines(string text,int maxWidth){

			string[] toReturn=restructText(text,maxWidth,true).Split('\n');

			return toReturn;

		}
	
		public string[] restructToSingleLines(string[] lines,int nuMaxWidth){

			System.Text.StringBuilder builder=new System.Text.StringBuilder();

			for(int i=0;i<lines.Length;i++){
				// Joins the lines with spaces; restructText then drops the leading space.
				builder.Append(' ');
				builder.Append(lines[i]);
			}

			return this.restructToSingleLines(builder.ToString(),nuMaxWidth);

		}

		public string getFullWordsInLine(string text,int maxWidth){
			// returns only the chars wich occupie nor more then the passed textuuber length: it cuts complete words only!

			if(text.Length==0) 
				return "";

			int currentWidth=0;

			bool addThis=true;
			int lastCount=0;

			for(int j=0;j<text.Length;j++){

				if(text[j]==' '){
					lastCount=j;
					currentWidth+=this.spaceWidth;
				}else if (text[j]=='\n'){addThis=false;lastCount=j; break;}
				else{

					if(text[j]>255||glyphes[text[j]]==null)
						currentWidth+=this.interCharSpace;
					else
						currentWidth+=this.glyphes[text[j]].width+this.interCharSpace;
				}
				if(currentWidth>maxWidth){addThis=false;break;}

			}

			if(addThis) // there was no char that was too wid to fit in
				return text;

			// Cuts after the last space or newline seen; with no earlier break this leaves only
			// the first character.
			return text.Substring(0,lastCount+1);
		}

		public override string ToString(){
			return this.name;
		}
		
		[Serializable]
		public class Glyphe{
			
			public byte width;
			public bool[,] bitmap;
			
			public Glyphe Clone(){
				
				Glyphe toReturn=new Glyphe();
				
				toReturn.width=width;
				
				// Copies the array itself; the bools are values, so the clone is independent.
				toReturn.bitmap=(bool[,])bitmap.Clone();
				
				return toReturn;
				
			}
		}

	}

}
