using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Skin'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		/// <summary>
		/// The skin this tab edits: the library's first skin, made when the library has none.
		/// </summary>
		private SkinSaver currentSkin
		{
			get
			{
				if (library.skins.Count == 0)
					library.skins.Add(new SkinSaver());
				return (SkinSaver)library.skins[0];
			}
		}

		/// <summary>
		/// The sizes the game's gui draws the skin's pictures in, in the order of enmSkinImage:
		/// background, snook, menu, 4 buttons and 4 pressed ones, mini button and pressed, 7 glows
		/// of a tile, 2 cursors reaching 3 pixels beyond their tile.
		/// </summary>
		private static readonly Size[] skinImageSizes = {
			new Size(240, 80), new Size(240, 10), new Size(40, 40),
			new Size(30, 20), new Size(30, 20), new Size(30, 20), new Size(30, 20),
			new Size(30, 20), new Size(30, 20), new Size(30, 20), new Size(30, 20),
			new Size(23, 12), new Size(23, 12),
			new Size(Constants.TILE_SIZE, Constants.TILE_SIZE), new Size(Constants.TILE_SIZE, Constants.TILE_SIZE),
			new Size(Constants.TILE_SIZE, Constants.TILE_SIZE), new Size(Constants.TILE_SIZE, Constants.TILE_SIZE),
			new Size(Constants.TILE_SIZE, Constants.TILE_SIZE), new Size(Constants.TILE_SIZE, Constants.TILE_SIZE),
			new Size(Constants.TILE_SIZE, Constants.TILE_SIZE),
			new Size(Constants.TILE_SIZE + 6, Constants.TILE_SIZE + 6), new Size(Constants.TILE_SIZE + 6, Constants.TILE_SIZE + 6)
		};

		/// <summary>
		/// Lets the user choose the picture of the skin's slot whichOne, in the size the game draws
		/// it in, and shows it on its label.
		/// </summary>
		private void chooseSkinImage(Label shower, enmSkinImage whichOne)
		{
			imageCreator.reset();
			imageCreator.lockOnSize(skinImageSizes[(int)whichOne].Width, skinImageSizes[(int)whichOne].Height);
			DialogResult result = imageCreator.ShowDialog();
			imageCreator.unlockSize();
			if (result != DialogResult.OK)
				return;
			GAPIimageSaver image = imageCreator.getGAPIimageSaver();
			currentSkin.setSkinImage(whichOne, image);
			shower.Image = image.getBitmap();
		}

		/// <summary>
		/// Lets the user choose a .pft font for the skin's slot whichOne and shows its name.
		/// </summary>
		private void chooseSkinFont(Label shower, enmSkinFont whichOne)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = "select a font";
			dialog.Filter = ".pft|*.pft";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				currentSkin.setSkinFont(whichOne, new GAPIfontSaver(dialog.FileName));
				shower.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
			}
		}

		private void btnExportSkin_Click(object sender, System.EventArgs e)
		{
			string missing = currentSkin.checkForCompleteness();
			if (missing != null)
			{
				MessageBox.Show("The skin cannot be exported, it has no " + missing + " yet.", "ERROR");
				return;
			}
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = "select target-file";
			dialog.Filter = "Skin files|*.skn";
			if (dialog.ShowDialog() == DialogResult.OK)
				currentSkin.exportSkin(dialog.FileName);
		}

		private void btnSkinTextColor_Click(object sender, System.EventArgs e)
		{
			GAPIcolorCreator creator = new GAPIcolorCreator();
			if (creator.ShowDialog() == DialogResult.OK)
			{
				GAPIcolorSaver color = creator.getGAPIcolor();
				currentSkin.setTextColor(color);
				btnSkinTextColor.BackColor = color.Color;
			}
		}

		private void skinAct1Pressed_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinAct1Pressed, enmSkinImage.btnAct1Pressed);
		}

		private void skinAct1_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinAct1, enmSkinImage.btnAct1);
		}

		private void skinAct2Pressed_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinAct2Pressed, enmSkinImage.btnAct2Pressed);
		}

		private void skinAct2_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinAct2, enmSkinImage.btnAct2);
		}

		private void skinActiveCharCursor_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinActiveCharCursor, enmSkinImage.cursorActiveCharakter);
		}

		private void skinBackGround_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinBackGround, enmSkinImage.Background);
		}

		private void skinBigFont_Click(object sender, System.EventArgs e)
		{
			chooseSkinFont(skinBigFont, enmSkinFont.bigFont);
		}

		private void skinEndTurnPressed_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinEndTurnPressed, enmSkinImage.btnEndTurnPressed);
		}

		private void skinEndTurn_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinEndTurn, enmSkinImage.btnEndTurn);
		}

		private void skinGlowAct1_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowAct1, enmSkinImage.glowAct1);
		}

		private void skinGlowAct2_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowAct2, enmSkinImage.glowAct2);
		}

		private void skinGlowBoth_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowBoth, enmSkinImage.glowBoth);
		}

		private void skinGlowHitZone_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowHitZone, enmSkinImage.glowHitZone);
		}

		private void skinGlowMove_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowMove, enmSkinImage.glowMove);
		}

		private void skinGlowPath_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowPath, enmSkinImage.glowPath);
		}

		private void skinGlowPossibleTarget_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinGlowPossibleTarget, enmSkinImage.glowPossibleTargets);
		}

		private void skinMediumFont_Click(object sender, System.EventArgs e)
		{
			chooseSkinFont(skinMediumFont, enmSkinFont.mediumFont);
		}

		private void skinMenu_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinMenu, enmSkinImage.btnMenu);
		}

		private void skinMiniButtonPressed_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinMiniButtonPressed, enmSkinImage.btnMiniPressed);
		}

		/// <summary>
		/// The six mini buttons of the game's panel share one picture, so each of their labels
		/// chooses it and all six show it.
		/// </summary>
		private void skinMiniButton_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinMiniButton1, enmSkinImage.btnMini);
			skinMiniButton2.Image = skinMiniButton3.Image = skinMiniButton4.Image = skinMiniButton5.Image
				= skinMiniButton6.Image = skinMiniButton1.Image;
		}

		private void skinMovePressed_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinMovePressed, enmSkinImage.btnMovePressed);
		}

		private void skinMove_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinMove, enmSkinImage.btnMove);
		}

		private void skinSelectionCursor_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinSelectionCursor, enmSkinImage.cursorSelection);
		}

		private void skinSmallFont_Click(object sender, System.EventArgs e)
		{
			chooseSkinFont(skinSmallFont, enmSkinFont.smallFont);
		}

		private void skinSnook_Click(object sender, System.EventArgs e)
		{
			chooseSkinImage(skinSnook, enmSkinImage.snook);
		}
	}
}
