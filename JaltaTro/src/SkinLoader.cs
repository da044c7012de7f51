using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace JaltaTro
{
    /// <summary>
    /// This class will load skins from a given path. If the loading works
    /// it will provide any skinned element.
    /// </summary>
    public class SkinLoader
    {
        /// <summary>
        /// whether the skin has been loaded before.
        /// </summary>
        private static bool loaded = false;

                /// <summary>
        /// the path to the loaded skin.
        /// </summary>
        private static string skinPath;

        /// <summary>
        /// the default textcolor
        /// </summary>
        private static GAPIcolor skinTextColor;

        /// <summary>
        /// loads a skin from the given path
        /// </summary>
        /// <param name="path">the path to the skin-file</param>
        /// <returns>whether the loading was successful</returns>
        public static bool loadSkin(string path){
            // Asking again for the path already recorded returns at once without reopening the
            // file. Because skinPath is set before the open, a path that failed earlier also takes
            // this shortcut and reports success.
            if(path.Equals(skinPath))
                return true;
            Stream loadStream = null;
            try
            {
                // The path is stored before the open succeeds, so a failed path still counts as
                // the current skin.
                skinPath = path;
                loadStream = File.Open(path, FileMode.Open);
                loadSkin(loadStream);
                return true;
            }
            catch
            {
                // On any failure the embedded default skin is loaded instead, so the getters still
                // have images to return, but the caller is told false.
                loadSkin(Assembly.GetExecutingAssembly().GetManifestResourceStream(Constants.DEFAULT_SKIN));
                return false;
            }
            finally
            {
                // Closing here runs on both the success path and the fallback path. It is skipped
                // only when File.Open itself threw.
                if (loadStream != null) loadStream.Close();
            }
        }

        /// <summary>
        /// loads the skin from the given stream.
        /// </summary>
        /// <param name="loadStream">the stream to load from</param>
        private static void loadSkin(Stream loadStream)
        {
            // Layout: one version byte, then every image in enum order, then every font, then the
            // text color. Reading in any other order misreads the stream.
            BinaryReader loadReader = new BinaryReader(loadStream);
            // check version
            if (loadReader.ReadByte() != Constants.SKIN_VERSION_NUMBER)
                return; // wrong version
            // looks good, load!
            for (int i = 0; i < skinPix.Length; i++)
            {
                // The divisor is Length-2, so with 22 images the last one reports 21/20, which is
                // slightly above 1.
                if(keepInformed != null)
                    keepInformed.receiveStatusReport(1f*i/(skinPix.Length-2),"Skin-Element " + (enmSkinImage)i);
                skinPix[i] = new GAPIimage(loadReader);
            }
            for (int i = 0; i < skinFonts.Length; i++)
            {
                if (keepInformed != null)
                    keepInformed.receiveStatusReport(.95f, "Skin-Fonts: " + (enmSkinFont)i);
                skinFonts[i] = new GAPIFont(loadReader);
            }
             // The text color is read only after all 22 images and 3 fonts are read.
             skinTextColor = new GAPIcolor(loadReader);
            // loaded is set only after a full read. A wrong version byte returns early and leaves
            // it false, so the next getter tries the default skin again.
            loaded = true;
            loadReader.Close();
        }

        /// <summary>
        /// delivers a requested picture
        /// </summary>
        /// <param name="whichOne">identifier for the desired picture</param>
        /// <returns>the wanted image</returns>
        public static GAPIimage getPic(enmSkinImage whichOne)
        {
            if (!loaded) // maybe no skins have been loaded or loading failed... so load the DEFAULT-SKIN instead..
                loadSkin(Assembly.GetExecutingAssembly().GetManifestResourceStream(Constants.DEFAULT_SKIN));
            // The enum value is used directly as the array index, so enmSkinImage must stay in
            // step with skinPix' length of 22.
            return skinPix[(int)whichOne];
        }

        /// <summary>
        /// delivers a skinned font
        /// </summary>
        /// <param name="whichOne">identifier for the desired font</param>
        /// <returns>the wanted font</returns>
        public static GAPIFont getFont(enmSkinFont whichOne)
        {
            if (!loaded) // maybe no skins have been loaded or loading failed... so load the DEFAULT-SKIN instead..
                loadSkin(Assembly.GetExecutingAssembly().GetManifestResourceStream(Constants.DEFAULT_SKIN));
            // enmSkinFont indexes skinFonts directly, and that array has 3 slots.
            return skinFonts[(int)whichOne];
        }

        /// <summary>
        /// delivers the skinned default-Textcolor
        /// </summary>
        /// <returns>the default-Textcolor</returns>
        public static GAPIcolor getTextColor()
        {
            if (!loaded) // maybe no skins have been loaded or loading failed... so load the DEFAULT-SKIN instead..
                loadSkin(Assembly.GetExecutingAssembly().GetManifestResourceStream(Constants.DEFAULT_SKIN));
            return skinTextColor;
        }

        /// <summary>
        /// the place where the skinned pictures will be stored for efficiency
        /// </summary>
        private static GAPIimage[] skinPix = new GAPIimage[22];

        /// <summary>
        /// the place where the skinned fonts will be stored for efficiency
        /// </summary>
        private static GAPIFont[] skinFonts = new GAPIFont[3];

        /// <summary>
        /// we might have an IProgressReceiver
        /// </summary>
        public static IProgressReceiver keepInformed = null;
    }
}
