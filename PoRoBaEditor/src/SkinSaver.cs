using System;
using System.Drawing;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// speichert eine ganze Skin-Datei
	/// </summary>
	[Serializable]
	public class SkinSaver
	{
		private GAPIimageSaver[] pix;
		private GAPIfontSaver[] fonts;
		private GAPIcolorSaver textColor;

		/// <summary>
		/// neuer SkinSaver, kann also mit allen Grafiken gefüllt werden
		/// </summary>
		public SkinSaver()
		{
			// Sized to match enmSkinImage, which has 22 members; each slot is indexed by casting
			// that enum to int.
			pix = new GAPIimageSaver[22];
			// One slot per enmSkinFont member, in that enum's order.
			fonts = new GAPIfontSaver[3];
            textColor = new GAPIcolorSaver(Color.White);
		}

		/// <summary>
		/// legt die Grafik für die Skindatei fest
		/// </summary>
		/// <param name="whichOne">welche der Grafiken</param>
		/// <param name="nuImage">die Grafik</param>
		public void setSkinImage(enmSkinImage whichOne, GAPIimageSaver nuImage)
		{
			pix[(int)whichOne] = nuImage;
		}

		/// <summary>
		/// legt die Font für die Skindatei fest
		/// </summary>
		/// <param name="whichOne">welche der 3 kleinen Schriften</param>
		/// <param name="nuFont">die Schrift</param>
		public void setSkinFont(enmSkinFont whichOne, GAPIfontSaver nuFont)
		{
			fonts[(int)whichOne] = nuFont;
		}

		/// <summary>
		/// legt die Textfarbe in der Skindatei fest
		/// </summary>
		public void setTextColor(GAPIcolorSaver nuTextColor)
		{
			this.textColor = nuTextColor;
		}

		/// <summary>
		/// prüft, ob alle Daten vorliegen
		/// </summary>
		/// <returns>null wenn alle OK, String mit den Tag falls was fehlt</returns>
		public string checkForCompleteness()
		{
			// Reports the first missing image, then the first missing font, by enum name; the text
			// colour is not checked since the constructor already sets it.
			for (int i = 0; i < pix.Length; i++) 
			{
				if (pix[i] == null)
					return "" + (enmSkinImage)i;
			}

			for (int i = 0; i < fonts.Length; i++) 
			{
				if (fonts[i] == null)
					return "" + (enmSkinFont)i;
			}
			
			return null;
		}

		/// <summary>
		/// exportiert den Skin unter dem angegebenen Pfad. Wenn die Datei nicht auf .skn endet wird das angehängt
		/// </summary>
		/// <param name="path">der Zielpfad</param>
		public void exportSkin(string path)
		{
			// ggf. .skn hinzufügen
			if (!Path.GetExtension(path).Equals(".skn"))
				path = path + ".skn";

			
			// FileMode.Create overwrites an existing skin; export assumes checkForCompleteness
			// returned null, or a null slot throws here.
			Stream fs = File.Open(path, FileMode.Create);
			BinaryWriter writer = new BinaryWriter(fs);

			// alle Daten schreiben
			writer.Write(Constants.SKIN_VERSION_NUMBER);

			// The file layout is version number, 22 images in enmSkinImage order, 3 fonts in
			// enmSkinFont order, then the text colour; a reader must follow the same order.
			for (int i = 0; i < pix.Length; i++) 
				pix[i].export(writer);

			for (int i = 0; i < fonts.Length; i++) 
				fonts[i].export(writer);

			textColor.export(writer);

			writer.Flush();
			writer.Close();
		}
	}
}
