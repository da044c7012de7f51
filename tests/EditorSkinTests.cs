/*
 * Fills the editor's skin tab with an image of the listed size for every skin image slot and one
 * font for each of three font slots, exports it through the tab's export button, then reads the
 * file back with the game's skin loader. The checks compare loaded image sizes, one pixel, the big
 * font's height and the text colour with what the editor put in.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorSkinTests
{
	[Fact]
	public void SkinSetUpInTheTabIsExportedAndReadByTheGame()
	{
		string dir = Path.Combine(Path.GetTempPath(), "EditorSkinTests");
		Directory.CreateDirectory(dir);
		string picture = Path.Combine(dir, "red.png");
		Bitmap red = new Bitmap(4, 4);
		using (Graphics g = Graphics.FromImage(red))
			g.Clear(Color.Red);
		red.Save(picture);
		string font = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "JaltaTro", "ressources", "miniFnt6.pft"));
		string skin = Path.Combine(dir, "tested.skn");
		// Removes any file left by an earlier run, so a true result from loadSkin can only come
		// from this export.
		File.Delete(skin);

		EditorForm form = new EditorForm();
		form.Show();
		// the pictures and fonts as the image and font dialogs hand them to the tab (modal, so set here)
		SkinSaver tabSkin = (SkinSaver)typeof(EditorForm).GetProperty("currentSkin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		// Indexed by enmSkinImage value, so slot i gets an image sized to skinImageSizes[i].
		Size[] sizes = (Size[])typeof(EditorForm).GetField("skinImageSizes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		for (int i = 0; i < sizes.Length; i++)
			tabSkin.setSkinImage((enmSkinImage)i, new GAPIimageSaver(sizes[i].Width, sizes[i].Height, picture));
		for (int i = 0; i < 3; i++)
			tabSkin.setSkinFont((enmSkinFont)i, new GAPIfontSaver(font));
		Timer answerer = AnswerDialogs(skin);
		Call(form, "btnExportSkin_Click", null, EventArgs.Empty);
		answerer.Stop();
		form.Dispose();

		Assert.True(JaltaTro.SkinLoader.loadSkin(skin));
		JaltaTro.GAPIimage cursor = JaltaTro.SkinLoader.getPic(JaltaTro.enmSkinImage.cursorSelection);
		Assert.Equal(new[] { 30, 30 }, new[] { cursor.Width, cursor.Height });
		JaltaTro.GAPIimage mini = JaltaTro.SkinLoader.getPic(JaltaTro.enmSkinImage.btnMini);
		Assert.Equal(new[] { 23, 12 }, new[] { mini.Width, mini.Height });
		// Index 6 * 23 + 11 is row 6, column 11 of the 23-pixel-wide button image.
		Assert.Equal((ushort)0xF800, mini.Image[6 * 23 + 11]);
		Assert.Equal(new JaltaTro.GAPIFont(File.OpenRead(font)).getHeight(), JaltaTro.SkinLoader.getFont(JaltaTro.enmSkinFont.bigFont).getHeight());
		Assert.Equal((ushort)0xFFDF, JaltaTro.SkinLoader.getTextColor().Color);
	}
}
