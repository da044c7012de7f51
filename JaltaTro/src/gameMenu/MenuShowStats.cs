/*
 * Shows a scrollable list of one action's commented stats over a darkened part of the menu
 * background, with each row a name and an amount to its right. The constructor wraps the texts and
 * precomputes each row's vertical offset. drawStats draws the rows shifted by the scroll bar
 * value; it is called from OnPaint and on every scroll. Touching or dragging over a row shows that
 * row's description in the bottom text box, and the back button returns to the menu given as
 * caller.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
	/// <summary>
	/// Summary description for MenuShowStats.
	/// </summary>
	public class MenuShowStats : BackgroundPanel
	{
		/// <summary>
		/// Declared with new because the base class has a member of the same name; this button is
		/// created here.
		/// </summary>
		new protected PictureButton backButton;
		protected BackgroundPanel caller;
		
		protected GapiTextBox statsFor;
		protected GapiScrollBar scrollBar;

		protected GAPIFont gFont;
		protected Action action;
		protected Charakter charakter;

		protected string[] statNames;
		protected string[] amounts;
		protected string[] descriptions;
		/// <summary>
		/// Top of each row relative to the first row, in pixels. Also used to find the row under
		/// the pointer.
		/// </summary>
		protected int[] offsets;

		protected Rectangle statsRectangle;
		protected GAPIimage statsBackGround;
		protected BlendFunction solidBlend;
		
		public MenuShowStats(PoRoBa parent, BackgroundPanel returnToThisMenu, Action statProvider) : base()
		{
			this.image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			this.gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
			this.poroba = parent;
			this.Bounds = new Rectangle(0, 0, 240, 320);
			this.caller = returnToThisMenu;
			this.action = statProvider;
			// Both mouse down and mouse move show descriptions, so dragging across rows updates
			// the text as it goes.
			this.MouseDown +=new MouseEventHandler(this.MenuShowStats_MouseDown);
			this.MouseMove +=new MouseEventHandler(MenuShowStats_MouseMove);
			
			statsRectangle = new Rectangle(10, 40, 210, 230);
			solidBlend = BlendFunctions.solid;

			statsBackGround = this.image.getPartPic(statsRectangle);
			BlendFunction tmp = BlendFunctions.darker;
			// Each pixel of the background part passes once through the darker blend, so the stats
			// are drawn on a dimmed backdrop.
			for (int i = 0; i < statsBackGround.Image.Length; i++)
			{
				statsBackGround.Image[i] = tmp(statsBackGround.Image[i], 0);
			}

			ArrayList statsTmp = statProvider.getCommentedStats();
			statNames = new string[statsTmp.Count];
			amounts = new string[statsTmp.Count];
			descriptions = new string[statsTmp.Count];
			
			offsets = new int[statsTmp.Count];
			int sum = 0;
			for (int i = 0; i < statNames.Length; i++)
			{   
				// Each entry is a string array of name, amount and description. A name with no
				// amount may use the full 210 px width; otherwise it is wrapped to 170 px to leave
				// room for the 40 px amount column drawn at x 180.
				if (((string[])statsTmp[i])[1].Equals(""))
					statNames[i] = this.gFont.restructText(((string[])statsTmp[i])[0], 210, false);
				else
					statNames[i] = this.gFont.restructText(((string[])statsTmp[i])[0], 170, false);
				amounts[i] = this.gFont.restructText(((string[])statsTmp[i])[1], 40, false);
				descriptions[i] = ((string[])statsTmp[i])[2];
				
				offsets[i] = sum;
				
				// Row height is the taller of name and amount, plus the line spacing and one
				// pixel. Example: heights 12 and 24 with InterLineSpace 2 give 27, so the next row
				// starts 27 px lower.
				sum += Math.Max(this.gFont.measureString(statNames[i]).Height, this.gFont.measureString(amounts[i]).Height) + gFont.InterLineSpace + 1;
			}
			

			statsFor = new GapiTextBox(new Rectangle(20, 5, 200, 30));
			statsFor.Parent = this;
			statsFor.setText(statProvider.getName());
			this.Controls.Add(this.statsFor);

			scrollBar = new GapiScrollBar(new Rectangle(220, 40, 20, 230), new Rectangle(220, 40, 20, 230));
			scrollBar.MinValue = 0;
			// Scrolling stops once the end of the last row reaches the bottom of the 230 px area.
			// If all rows fit, this value is negative.
			scrollBar.MaxValue = sum - statsRectangle.Height;
			scrollBar.CurrentValue = 0;
			scrollBar.Scrolled += new ScrolledHandler(this.scrollBar_Scrolled);

			this.backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"), new Rectangle(0, 280, 35, 35), this);
			this.backButton.setText("");
			this.backButton.setDescription("OK, I've seen enough!");
			this.backButton.Click += new EventHandler(this.backButton_Click);

			this.descriptor = new GapiTextBox(new Rectangle(40, 280, 195, 35));
			this.descriptor.Parent = this;
			this.descriptor.setText("");

			this.Controls.Add(this.scrollBar);
			this.Controls.Add(this.backButton);
			this.Controls.Add(this.descriptor);
		}

		private void drawStats()
		{

			// Redrawing the dimmed backdrop first covers the rows drawn at the previous scroll
			// position.
			GAPIwrap.drawPic(this.statsBackGround, 10, 40);
			for (int i = 0; i < this.statNames.Length; i++)
			{
				// Rows are moved up by the scroll value and drawn against statsRectangle.
				GAPIwrap.drawString(this.statNames[i], this.gFont, 
					GAPIcolor.White.Color, this.solidBlend, 
					10, 40 + this.offsets[i] - this.scrollBar.CurrentValue, 
					this.statsRectangle);
				GAPIwrap.drawString(this.amounts[i], this.gFont, 
					GAPIcolor.White.Color, this.solidBlend, 
					180, 40 + this.offsets[i] - this.scrollBar.CurrentValue, 
					this.statsRectangle);
			}
			GAPIwrap.drawingDone(this.statsRectangle);
		}

		protected override void OnPaint (System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			this.drawStats();
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			this.poroba.showLoadingIcon();
			this.poroba.setCurrentMenu(this.caller);
		}

		private void scrollBar_Scrolled()
		{
			this.drawStats();
		}

		private void MenuShowStats_MouseDown(object sender, MouseEventArgs e)
		{
			showDescription(e.X, e.Y);
		}

		private void MenuShowStats_MouseMove(object sender, MouseEventArgs e)
		{
			showDescription(e.X, e.Y);
		}
	
		private void showDescription(int x, int y)
		{
			// Points outside the stats area leave the current description unchanged.
			if (!this.statsRectangle.Contains(x, y))
				return;
			// Converts the screen y into a position within the row list. Example: offsets 0, 27
			// and 50, scroll 10 and y 70 give 40; the loop stops at offset 50 (index 2), and
			// stepping back selects row 1. Points past the last offset select the last row.
			int yMod = y - 40 + this.scrollBar.CurrentValue;
			int i = 0;
			for (; i < this.offsets.Length; i++)
			{
				if (yMod < this.offsets[i])
					break;
			}
			i--;
			this.descriptor.setText(this.descriptions[i]);
		}
	}
}
