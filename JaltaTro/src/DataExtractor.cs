using System;
using System.IO;
using System.Drawing;
using System.Reflection;
namespace JaltaTro
{
	/// <summary>
	/// loads images, fonts, colors and gradients from a data file.
	/// </summary>
	public class DataExtractor
	{
        /// <summary>
        /// the path to the data file
        /// </summary>
        private static String dataFilePath;

        /// <summary>
        /// the loaded images
        /// </summary>
        private static GAPIimage[] pix;

        /// <summary>
        /// the loaded fonts
        /// </summary>
        private static GAPIFont[] fonts;

        /// <summary>
        /// the loaded colors
        /// </summary>
        private static GAPIcolor[] colors;

        /// <summary>
        /// the loaded shading
        /// </summary>
        private static byte[][,] gradients;
		
		/// <summary>
		/// a fake pic that cannot be visible
		/// </summary>
		private static GAPIimage fakePic;
		
        /// <summary>
        /// allows to extract a GAPI image by index.
        /// </summary>
        /// <param name="index">the index of the image</param>
        public static GAPIimage getPic(int index)
        {
            // Out-of-range and before-load indices give a blank placeholder image, not an
            // exception. A negative index is not caught and throws. Before the first load, fakePic
            // is itself null.
            if (pix == null || index >= pix.Length)
            {
                return fakePic;
            }
            return DataExtractor.pix[index];
        }

        /// <summary>
        /// allows to extract a GAPI font by index
        /// </summary>
        /// <param name="index">the font index</param>
        public static GAPIFont getFont(int index)
        {
            // Unlike getPic, these lookups throw on a bad index or when nothing has been loaded.
            return DataExtractor.fonts[index];
        }

        /// <summary>
        /// allows to extract a GAPI color by index
        /// </summary>
        /// <param name="index">the GAPI color index</param>
        public static GAPIcolor getColor(int index)
        {
            return DataExtractor.colors[index];
        }

        /// <summary>
        /// allows to extract a gradient by index
        /// </summary>
        /// <param name="index">the gradient index</param>
        public static byte[,] getGradient(int index)
        {
            return DataExtractor.gradients[index];
        }

        /// <summary>
        /// sets a new datafile into memory.
        /// </summary>
        /// <param name="assemblyIdentifier">the name of the embedded resource</param>
        /// <returns>true if the data could be loaded</returns>
        public static bool setNewByAssemblyRessource(String assemblyIdentifier)
        {
            // The same resource name, or the same path, counts as already loaded and is not read
            // again once it has loaded successfully. A null identifier throws here, outside
            // the try block.
            if (assemblyIdentifier.Equals(dataFilePath))
            {
                return true;
            }
            // The identifier is recorded before loading and cleared again if the load fails.
            DataExtractor.dataFilePath = assemblyIdentifier;
            try
            {
                System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null for an unknown name; the exception that
                // follows is caught and reported as false.
                BinaryReader reader = new BinaryReader(currentAssembly.GetManifestResourceStream(assemblyIdentifier));
                bool ret = DataExtractor.setNewByReader(reader);
                // The reader is only closed on success; an exception leaves the stream open.
                reader.Close();
                return ret;
            }
            catch 
            {
                DataExtractor.dataFilePath = null;
                return false;
            }
        }

        /// <summary>
        /// sets a new datafile into memory.
        /// </summary>
        /// <param name="nuDataFilePath">the path of the data file</param>
        /// <returns>true if the data could be loaded</returns>
        public static bool setNewByPath(String nuDataFilePath)
        {
            if (!File.Exists(nuDataFilePath))
            {
                return false;
            }
            if (nuDataFilePath.Equals(dataFilePath))
            {
                return true;
            }
            DataExtractor.dataFilePath = nuDataFilePath;
            try
            {
                Stream dataStream = File.Open(nuDataFilePath, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(dataStream);
                bool ret = DataExtractor.setNewByReader(reader);
                reader.Close();
                return ret;
            }
            catch
            {
                DataExtractor.dataFilePath = null;
                return false;
            }
        }

        /// <summary>
        /// sets a new datafile into memory.
        /// </summary>
        /// <param name="reader">the reader of the data</param>
        /// <returns>true if the data could be loaded</returns>
        private static bool setNewByReader(BinaryReader reader)
        {
            // The placeholder pixel buffer is sized H*H, which is the full image size only for
            // square tiles.
            fakePic = new GAPIimage(Constants.TILE_PIXELS_H, Constants.TILE_PIXELS_V,
                                    new ushort[Constants.TILE_PIXELS_H * Constants.TILE_PIXELS_H]);
            // The old data is released before reading, so a failure part-way leaves the tables
            // null or partly filled.
            pix = null;
            fonts = null;
            colors = null;
            System.GC.Collect();
            // File layout: one ignored byte, then the 555-coding flag, then counted blocks of
            // images, fonts, colours and gradients, each count read as UInt16. The order must
            // match the writer exactly.
            reader.ReadByte();          // byte first
            Constants.LOADED_CODING_IS_555 = reader.ReadBoolean();

            /// 1. reading pixel
            ushort numPix = reader.ReadUInt16();
            pix = new GAPIimage[numPix];
            for (ushort i = 0; i < numPix; i++)
            {
                pix[i] = new GAPIimage(reader);
                // Each image records its own index, so it can be found in the table later.
                pix[i].ExtractorIndex = i;
            }
            /// 2. reading fonts
            int numFonts = reader.ReadUInt16();
            fonts = new GAPIFont[numFonts];
            for (ushort i = 0; i < numFonts; i++)
            {
                fonts[i] = new GAPIFont(reader);
            }
            /// 3. reading colors
            int numColors = reader.ReadUInt16();
            colors = new GAPIcolor[numColors];
            for (ushort i = 0; i < numColors; i++)
            {
                colors[i] = new GAPIcolor(reader);
            }
            /// 4. reading shading
            int numGradients = reader.ReadUInt16();
            gradients = new byte[numGradients][,];
            // Gradients hold one byte per tile pixel and have no size header. They are read row by
            // row (y in the outer loop) but stored as [x, y].
            for (ushort i = 0; i < numGradients; i++)
            {
                gradients[i] = new byte [Constants.TILE_PIXELS_H,Constants.TILE_PIXELS_V];
                for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                {
                    for (int x = 0; x < Constants.TILE_PIXELS_H; x++)
                    {
                        gradients[i][x, y] = reader.ReadByte();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// converts a bitmap to a raw ushort array.
        /// </summary>
        /// <param name="bitmap">the bitmap to convert</param>
        public static ushort[] makeRaw565(Bitmap bitmap)
        {
            // Converts row by row into a flat array: pixel (x, y) lands at y*Width + x. For
            // example, in a 4-wide bitmap, (1, 2) goes to 9.
            int i = 0;
            ushort[] ret = new ushort[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    ret[i] = GAPIcolor.colorToRaw(bitmap.GetPixel(x, y));
                    i++;
                }
            }
            return ret;
        }

        /// <summary>
        /// allows to close all open bits and to free memory. Must be called once in the applications destructor!
        /// </summary>
        public static void close()
        {
            // Only the images are released; fonts, colours and gradients stay loaded, and
            // dataFilePath stays set, so loading the same file again is skipped.
            pix = null;
            System.GC.Collect();
        }
	}
}
