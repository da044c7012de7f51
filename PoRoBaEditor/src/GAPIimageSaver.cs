using System;
using System.IO;
using System.Drawing;

namespace PoRoBaEditor{
	
	[Serializable]
	public class GAPIimageSaver {

		private string[] picPaths; // atm always length==1, but to support animated pics latera
		private ushort width,height;

		[NonSerialized]
		private int currentIndex;
		[NonSerialized]
		private PicBuffer buffer;

		public ushort Width {
			get{ return this.width;}
			set{
				if(value<1)
					this.width=1;
				else
					this.width=value;
			}
		}
		public ushort Height {
			get{ return this.height;}
			set{
				if(value<1)
					this.height=1;
				else
					this.height=value;
			}
		}

		public string[] PicPaths{
			get{
				return this.picPaths;
			}
		}

		public Bitmap getBitmap(){

			if(buffer==null)
				buffer=new PicBuffer();

			// Requires picPaths to be non-null and currentIndex to be within range.
			return buffer.getPic(this.picPaths[this.currentIndex],this.width,this.height);

		}

		/// <summary>
		/// gets a splice whose contained picpaths only contain the first frame of the actual picpahts of this GAPIimageSaver
		/// </summary>
		/// <returns></returns>
		public GAPIimageSaver getFirstFrame(){
			return new GAPIimageSaver((int)width,(int)height,this.picPaths[0]);
		}

		public GAPIimageSaver(int width, int height, string fullPicPath){
			this.width=(ushort)width;
			this.height=(ushort)height;
			this.picPaths=new string[1]{fullPicPath};
			this.currentIndex=0;
		}
		public GAPIimageSaver(int width, int height, string[] fullPicPaths){
			this.width=(ushort)width;
			this.height=(ushort)height;
			this.picPaths=fullPicPaths;
			this.currentIndex=0;
		}

		public GAPIimageSaver clone(){
			
			string[] nuStrings=new string[this.picPaths.Length];

			for(int i=0;i<nuStrings.Length;i++){
				nuStrings[i]=this.picPaths[i];
			}

			return new GAPIimageSaver((int)this.width,(int)this.height,nuStrings);
		}

		/// <summary>
		/// returns true if the passed compare image is just the same
		/// </summary>
		/// <param name="toCompare"></param>
		/// <returns></returns>
		public bool equals(GAPIimageSaver toCompare){
			if(picPaths==null && toCompare.picPaths==null)return true;

			if((this.picPaths==null && toCompare.picPaths!=null) || (this.picPaths!=null && toCompare.picPaths==null))return false;

			// Requires toCompare to be non-null; paths compare case-sensitively.
			if(this.picPaths.Length!=toCompare.PicPaths.Length || this.width!=toCompare.width || this.height!=toCompare.height)
				return false;

			for(int i=0;i<this.picPaths.Length;i++){
				if(!this.picPaths[i].Equals(toCompare.PicPaths[i]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// So far there isn't any animated picture supported, but if there will be one some day
		/// the currentIndex will allow for calls of getPic(currentIndex);
		/// </summary>
		public void update(){

			this.currentIndex++;
			// Wraps the frame index; for example, with 3 frames it cycles 0,1,2,0.
			this.currentIndex%=picPaths.Length;

		}

		/// <summary>
		/// returns a copy of this GAPIimageSaver
		/// </summary>
		/// <returns></returns>
		public GAPIimageSaver Clone()
		{
			return new GAPIimageSaver(width, height,(string[])this.picPaths.Clone());
		}

		/// <summary>
		/// writes all frames of the animation to the exporter
		/// adapted from PRBE 02:
		/// 16 bit encoded including alpha threshold via color-key
		/// </summary>
		/// <param name="writer"></param>
		public void export(BinaryWriter writer){

			writer.Write(this.width);
			writer.Write(this.height);

			writer.Write((ushort)this.picPaths.Length);
			

			int x,y;
			Bitmap pic;


			for(int i=0;i<this.picPaths.Length;i++){

				// Each frame is rescaled to width by height, so exported data always has
				// width*height pixels per frame.
				pic=new Bitmap(new Bitmap(this.picPaths[i]),new Size(this.width,this.height));

				for(y=0;y<height;y++){
					for(x=0;x<width;x++){
						if(Constants.CODING_555){
							Color color=pic.GetPixel(x,y);
							// Pixels whose alpha falls below the threshold become the colour key
							// instead of a colour.
							if(color.A<Constants.TRANSPARENCY_THRESHOLD){
								writer.Write(Constants.TRANSPARENT_COLOR_555);
							}else{
								writer.Write(colorToPixel555(pic.GetPixel(x,y)));
							}
						}else{
							if(pic.GetPixel(x,y).A<Constants.TRANSPARENCY_THRESHOLD){
								writer.Write(Constants.TRANSPARENT_COLOR_565);
							}else{
								writer.Write(colorToPixel565(pic.GetPixel(x,y)));
							}
						}
					}
				}

			}
			
		}

		public static ushort colorToPixel565(System.Drawing.Color col) {
			// Layout: 5 bits R at 11, G at 6, B at 0. Green keeps only 5 bits here, so bit 5 is
			// always 0.
			return (ushort)((col.R>>3<<11)|(col.G>>3<<6)|(col.B>>3));
		}
		public static ushort colorToPixel555(System.Drawing.Color col) {
			// For example, white (255,255,255) becomes 31<<10|31<<5|31, which is 0x7FFF.
			return (ushort)((col.R>>3<<10)|(col.G>>3<<5)|(col.B>>3));
		}
	}

}
