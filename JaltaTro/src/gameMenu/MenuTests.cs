/*
 * Builds a 240×320 test menu on the shared menu background. It has a back button that returns to
 * the main menu, a start button that halts animations and opens a screen saver, and a text box. An
 * on-screen keyboard is wired to that text box, so typed keys change the box's text. Clicks go
 * through the event handlers, which hand control back to the parent or to the screen saver.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using JaltaTro.gapiControls;
using JaltaTro;

namespace JaltaTro.gameMenu
{
	public class MenuTests : BackgroundPanel
	{
		protected PictureButton backButton;
		protected PictureButton startTestButton;
		protected GapiKeyBoard keyBoard;
		protected int yOffset;

		public MenuTests(PoRoBa parent)
		{
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			this.poroba = parent;
			this.Bounds = new Rectangle(0, 0, 240, 320);
			backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 280, 35, 35), this);
			backButton.setText("");
			backButton.setDescription("OK, enough of this testBULLSHIT!");
			backButton.Click += new EventHandler(backButton_Click);
			startTestButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(205, 280, 35, 35), this);
			startTestButton.setText("");
			startTestButton.setDescription("start speed-test!");
			startTestButton.Click += new EventHandler(startTestButton_Click);

			// The descriptor has to exist before the keyboard is built, because the keyboard is
			// pointed at it as the box it edits.
			descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
			descriptor.Parent=this;
			descriptor.setText("^read up there^");

			keyBoard = new GapiKeyBoard(this, 190, (GAPIFont)RessourceManager.getRessource("Font:default"), 20, 18);
			// FileNameSafe is switched on here, and BoxToChange makes every key press on this
			// keyboard rewrite the descriptor's text.
			keyBoard.FileNameSafe = true;
			keyBoard.BoxToChange = descriptor;

			Controls.Add(backButton);
			Controls.Add(descriptor);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			// Leaving goes through the parent, which swaps in a newly built main menu rather than
			// reusing an earlier one.
			poroba.setCurrentMenu(new MenuMain(poroba));
		}

		private void startTestButton_Click(object sender, EventArgs e)
		{
			GAPIimage screen = (GAPIimage)RessourceManager.getRessource("Image:logoDummy");
			// Every running animation is halted before the screen saver is shown.
			Animator.stopAllAnimations();
			new ScreenSaver().Show();
		}
	}
}
