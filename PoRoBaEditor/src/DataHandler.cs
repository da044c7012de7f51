/*
 * the DataHandler.cs maintains the static structures gapiImages, gapiFonts, gapiColors and gradients
 * 
 * it is needed for the export() method which is needed to export the map in another format
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace PoRoBaEditor {
	/// <summary>
	/// Static registries shared by all maps exported in one run; indices returned by the add
	/// methods go into mission files, so clear only between full export sessions and export after
	/// all maps are written.
	/// </summary>
	public class DataHandler {
		
		private static ArrayList gapiImages=new ArrayList();
	private static ArrayList gapiFonts=new ArrayList();
	private static ArrayList gapiColors=new ArrayList();
	private static ArrayList gradients=new ArrayList();

		// ******************* methods
		
		public static void clear(){
			
			gapiImages.Clear();
			gapiFonts.Clear();
			gapiColors.Clear();
			gradients.Clear();
		
		}
		
		/// <summary>
		/// adds the image if it is not yet contained
		/// </summary>
		/// <param name="nuImage"></param>
		/// <returns>the index of the specified image;the new index if the image was not contained in gapiImages</returns>
		public static ushort addGapiImage(GAPIimageSaver nuImage){
			
			// check if the image is already there
			for(int i=0;i<gapiImages.Count;i++){
				if(((GAPIimageSaver)gapiImages[i]).equals(nuImage)){ // its already been added: return with index of the already added image
					return (ushort)i;
				}
			}
			
			// its not yet there: add it and return the new index
			gapiImages.Add(nuImage);
			return (ushort)(gapiImages.Count-1);
		}
		
		public static ushort addGapiFont(GAPIfontSaver nuFont){
			
			// check if the font is already there
			for(int i=0;i<gapiFonts.Count;i++){
				if(((GAPIfontSaver)gapiFonts[i]).equals(nuFont)){
					return (ushort)i;
				}
			}
			
			gapiFonts.Add(nuFont); // otherwise add the shit
			return (ushort)(gapiFonts.Count-1); // and return the index
		}
		
		public static ushort addGapiColor(GAPIcolorSaver nuColor){
			
			for(int i=0;i<gapiColors.Count;i++){
				if(((GAPIcolorSaver)gapiColors[i]).equals(nuColor)){
					return (ushort)i;
				}
			}
			
			gapiColors.Add(nuColor);
			return (ushort)(gapiColors.Count-1);
		}
		

		/// <summary>
		/// Compares TILE_SIZE by TILE_SIZE cells by value; the stored array keeps its reference, so
		/// the caller must not modify it afterwards.
		/// </summary>
		public static ushort addGradient(byte[,] nuGradient){

			bool identical;

			for(int i=0;i<gradients.Count;i++){

				byte[,] tempGrad=((byte[,])gradients[i]);

				identical=true;

				for(int y=0;y<Constants.TILE_SIZE&&identical!=false;y++){
					for(int x=0;x<Constants.TILE_SIZE;x++){
						
						if(tempGrad[x,y]!=nuGradient[x,y])
						{
							identical=false;
							break;
						}

					}
				}

				if(identical)
					return (ushort)i;

			}

			// it's not there -> add it
			gradients.Add(nuGradient);
			return (ushort)(gradients.Count-1);
		}


		/// <summary>
		/// Exports All the static data to the specified file which will be used as 
		/// the standard data-file for the game.
		/// </summary>
		/// <param name="targetFilePath"></param>
		public static void export(string targetFilePath){

			Stream toWrite=null;
			BinaryWriter writer=null;


			try{
			
				// if there's a file at the taregt location delete it
				if(File.Exists(targetFilePath))
					File.Delete(targetFilePath);

				// The file was deleted above, so OpenOrCreate always starts empty and no stale
				// tail remains.
				toWrite=File.Open(targetFilePath,FileMode.OpenOrCreate);
				writer=new BinaryWriter(toWrite);

				// the version number as first thing
				writer.Write(Constants.VERSION_NUMBER);
				// the second thing: encoding: 555 or 565
				writer.Write(Constants.CODING_555);
				

				// images
				writer.Write((ushort)gapiImages.Count);
				for(int i=0;i<gapiImages.Count;i++){
					((GAPIimageSaver)gapiImages[i]).export(writer);
				}

				// fonts
				writer.Write((ushort)gapiFonts.Count);
				for(int i=0;i<gapiFonts.Count;i++){
					((GAPIfontSaver)gapiFonts[i]).export(writer);
				}

				// colors
				writer.Write((ushort)gapiColors.Count);
				for(int i=0;i<gapiColors.Count;i++){
					((GAPIcolorSaver)gapiColors[i]).export(writer);
				}

				// gradients
				writer.Write((ushort)gradients.Count);
				for(int i=0;i<gradients.Count;i++){

					byte[,] grad=(byte[,])gradients[i];

					// Written row by row (y outer), one byte per cell.
					for(int y=0;y<Constants.TILE_SIZE;y++){
						for(int x=0;x<Constants.TILE_SIZE;x++){
							writer.Write(grad[x,y]);
						}

					}

				}

			}catch{
				Console.WriteLine("shit!! exporting data failed!");
				MessageBox.Show("An error occurred: the DataHandler couldn't save to "+targetFilePath+"!","CRITICAL ERROR");
			}finally{
				
				if(writer!=null)
					writer.Close();
				if(toWrite!=null)
					toWrite.Close();
			}	

		}

		
	}
	

	
}
