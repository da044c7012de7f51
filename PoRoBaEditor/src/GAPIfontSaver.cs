/*
 * Serializes only a font path and loads the GAPIFont from it on demand into a cache that is not
 * serialized. Font returns null when the file is missing; export loads without that check, then
 * lets the font write itself.
 */
using System;
using System.IO;

namespace PoRoBaEditor
{
    [Serializable]
    public class GAPIfontSaver
    {
        public string fontPath;
        [NonSerialized]
        private GAPIFont font;
        public GAPIFont Font 
        {
            get 
            {
                if (font == null)
                {
                    if (!File.Exists(fontPath))
                    {
                        return null;
                    }
                    font = new GAPIFont(fontPath);
                }
                return font;
            }
        }

        public GAPIfontSaver()
        {
        }

        public GAPIfontSaver(string fontPath)
        {
            this.fontPath = fontPath;
        }

        /// <summary>
        /// Equality rests on an exact, case-sensitive match of the paths alone.
        /// </summary>
        public bool equals(GAPIfontSaver toCompare)
        {
            return fontPath.Equals(toCompare.fontPath);
        }

        public void export(BinaryWriter writer)
        {
            if (font == null)
            {
                font = new GAPIFont(fontPath);
            }

            font.export(writer);
        }
    }
}
