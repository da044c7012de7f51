using System;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace JaltaTro
{
    /// <summary>
    /// Named resource store that keeps two parallel lists in which index i of ressourceNames
    /// matches index i of ressources.
    /// </summary>
    public class RessourceManager
    {
        private static ArrayList ressourceNames = new ArrayList();
        private static ArrayList ressources = new ArrayList();
        private static bool loaded = false;

        /// <summary>
        /// loads the given ressources into the game
        /// </summary>
        /// <param name="toLoads">the ressources that are about to be loaded</param>
        /// <param name="receiver">to keep informed aboutsuccess</param>
        /// <returns>whether loading all ressources was possible</returns>
        public static bool loadRessources(LoadObject[] toLoads, IProgressReceiver receiver)
        {
            // gets the executing assembly to extract from all ressources embedded in PoRoBa
            Assembly thisAssembly = Assembly.GetExecutingAssembly(); 

            // Every load starts over, so resources added earlier, including any from
            // storeRessource, are removed.
            ressourceNames.Clear();
            ressources.Clear();

            for (int i = 0; i < toLoads.Length; i++)
            {
                if (receiver != null)
                    receiver.receiveStatusReport((float)i / ((float)toLoads.Length + 1f),
                        "Loading " + toLoads[i].loadingType + ": " + toLoads[i].ressourceTitle + " ...");
                // The name is added before the load is attempted, so the catch has to add a null
                // to keep both lists the same length.
                ressourceNames.Add(toLoads[i].ressourceTitle);
                try
                {
                    switch (toLoads[i].loadingType)
                    {
                        case LoadingType.raw:
                            ressources.Add(new GAPIimage(new BinaryReader(thisAssembly.GetManifestResourceStream(toLoads[i].ressourcePath))));
                            break;
                        case LoadingType.compressed:
                            ressources.Add(new GAPIimage(new Bitmap(thisAssembly.GetManifestResourceStream(toLoads[i].ressourcePath))));
                            break;
                        case LoadingType.font:
                            ressources.Add(new GAPIFont(thisAssembly.GetManifestResourceStream(toLoads[i].ressourcePath)));
                            break;
                    }
                }
                catch
                {
                    // A failed item shows a message and stores null. Later items still load, and
                    // the method returns true anyway.
                    ressources.Add(null);
                    MessageBox.Show("Couldn't find specified ressource: " + toLoads[i].ressourcePath, "CRITICAL ERROR");
                }
            }
            if (receiver != null)
                receiver.receiveStatusReport(((float)toLoads.Length)/((float)toLoads.Length+1), "Cleaning the memory...");
            GC.Collect();
            if (receiver != null)
                receiver.receiveStatusReport(1, "Finished.");
            loaded = true;
            return true;
        }

        /// <summary>
        /// a loadObject for the resourceManager
        /// </summary>
        public class LoadObject
        {
            public string ressourceTitle;
            public string ressourcePath;
            public LoadingType loadingType;
            public LoadObject(string resTitle, string resPath, LoadingType loadingType)
            {
                this.ressourceTitle = resTitle;
                this.ressourcePath = resPath;
                this.loadingType = loadingType;
            }
        }

        /// <summary>
        /// identifier for the types of ressources.
        /// </summary>
        public enum LoadingType : byte
        {
            raw = 0,
            compressed = 1,
            font = 2
        }

        /// <summary>
        /// gets a ressource specified by its name (for example "Image:skinTest")
        /// </summary>
        /// <param name="name">name of wanted ressource</param>
        /// <returns>the ressource object or null!</returns>
        public static object getRessource(string name)
        {
            // Before loadRessources has run, every lookup returns null, even for items added with
            // storeRessource.
            if (!loaded)
                return null;
            object toReturn = null;
            for (int i = 0; i < ressourceNames.Count; i++)
            {
                // A linear, case-sensitive search that returns the first match, so a name stored
                // twice always yields its earliest entry.
                if (name.Equals((string)ressourceNames[i]))
                {
                    toReturn = ressources[i];
                    break;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// stores a ressource in the Manager
        /// </summary>
        /// <param name="name">the identifier of the ressource</param>
        /// <param name="ressource">the ressource</param>
        public static void storeRessource(string name, object ressource)
        {
            // Adds without checking for duplicates. If the name already exists, getRessource keeps
            // returning the older entry.
            ressourceNames.Add(name);
            ressources.Add(ressource);
        }
    }
}
