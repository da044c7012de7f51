/*
 * Builds the markup string and the font, color and image tables that GAPIrichText takes. Text is
 * appended as is, while each image, color or font change appends a tag of the form <kind|n>, where
 * n is the item's position in its list. Colors and fonts hold the starting item at index 0, so the
 * first change gets index 1, while images start at 0. getRichText copies the lists into arrays in
 * the same order, so the tag numbers index those arrays.
 */
using System.Collections;
using System.Text;

using JaltaTro;

namespace JaltaTro
{
	/*
	 * class that helps building advanced richTexts
	 */
	public class RichTextBuilder
	{
		private StringBuilder daText;
		private ArrayList pix;
		private ArrayList fonts;
		private ArrayList colors;
		
		public RichTextBuilder(GAPIcolor startColor, GAPIFont startFont) {
			this.daText = new StringBuilder();
			this.pix = new ArrayList();
			this.fonts = new ArrayList();
			this.colors = new ArrayList();
			this.colors.Add(startColor);
			this.fonts.Add(startFont);
		}
		
		public void appendText(string toAppend) {
			this.daText.Append(toAppend);
		}
		
		public void insertImage(GAPIimage toInsert, GAPIrichText.drawingStyle style)
		{
			this.pix.Add(toInsert);
			
			switch(style)
			{
				case GAPIrichText.drawingStyle.background:
					this.daText.Append("<bac|");
					break;
				case GAPIrichText.drawingStyle.centered:
					this.daText.Append("<cen|");
					break;
				case GAPIrichText.drawingStyle.floating:
					this.daText.Append("<flo|");
					break;
				case GAPIrichText.drawingStyle.left:
					this.daText.Append("<lef|");
					break;
				case GAPIrichText.drawingStyle.right:
					this.daText.Append("<rig|");
					break;
				// Unlisted styles fall back to the centered tag.
				default:
					this.daText.Append("<cen|");
					break;
			}
			
			// The index is taken after Add, so the first image gets 0.
			this.daText.Append((this.pix.Count - 1) + ">");
		}
		
		public void changeColor(GAPIcolor nuColor) {
			this.colors.Add(nuColor);
			this.daText.Append("<col|" + (this.colors.Count - 1) + ">");
		}
		
		public void changeFont(GAPIFont nuFont) {
			this.fonts.Add(nuFont);
			this.daText.Append("<fnt|" + (this.fonts.Count - 1) + ">");
		}
		
		public GAPIrichText getRichText(int width) {
			GAPIFont[] f = new GAPIFont[this.fonts.Count];
			for(int i = 0; i < f.Length; ++i)
				f[i] = (GAPIFont)(this.fonts[i]);
			GAPIcolor[] c = new GAPIcolor[this.colors.Count];
			for(int j = 0; j < c.Length; ++j)
				c[j] = (GAPIcolor)(this.colors[j]);
			GAPIimage[] i2 = new GAPIimage[this.pix.Count];
			for(int k = 0; k < i2.Length; ++k)
				i2[k] = (GAPIimage)(this.pix[k]);
			// The builder keeps its contents, so a later call after more appends returns a longer
			// text that still holds the earlier items.
			return new GAPIrichText(this.daText.ToString(), width, f, c, i2);
		}
	}
}
