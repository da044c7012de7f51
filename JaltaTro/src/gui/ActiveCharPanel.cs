/*
 * Panel showing the active character's portrait, name, an info button and stat bars in a 60x80
 * area placed at absolute (0,240). Every child gets both a relative rectangle and an absolute one
 * shifted 240 pixels down. All repainting and background requests are forwarded to the owning
 * GameInputPanel. setActiveCharakter updates the children and redraws; tapping the portrait
 * centers the view on the character, and the info button opens the detail dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
	/// <summary>
	/// Summary description for ActiveCharPanel.
	/// </summary>
	public class ActiveCharPanel:GapiControl, IRepaintable
	{
		GameInputPanel gameInputPanel;
		Charakter activeCharakter;
		GAPIFont gFont;

		GapiPictureLabel charFace;
		GapiTextBox charName;
		GapiTextBox infoButton;

		StatBars statBars;

		public ActiveCharPanel(GameInputPanel daddy)
		{
			this.gameInputPanel=daddy;
			// Bounds are relative to the parent, while absoluteBounds is in screen coordinates;
			// the children below repeat this pairing, adding 240 to each y.
			base.Bounds=new Rectangle(0, 0, 60, 80);
			this.absoluteBounds=new Rectangle(0, 240, 60, 80);
			this.gFont=SkinLoader.getFont(enmSkinFont.smallFont);


			charFace=new GapiPictureLabel(new Rectangle(0, 15, 30, 30), new Rectangle(0, 240+15, 30, 30));
			charFace.Parent=this;
			charFace.DrawBorder=true;
			charFace.BorderColor=GAPIcolor.Yellow;
			charFace.Click+=new EventHandler(charFace_Click);

			charName=new GapiTextBox(new Rectangle(0, 0, 60, 15), new Rectangle(0, 240, 60, 15));
			charName.TextFont=SkinLoader.getFont(enmSkinFont.mediumFont);
			charName.TextColor=SkinLoader.getTextColor();
			charName.Parent=this;

			infoButton=new GapiTextBox(new Rectangle(30, 15, 30, 30), new Rectangle(30, 240+15, 30, 30));
			infoButton.TextFont=SkinLoader.getFont(enmSkinFont.bigFont);
			infoButton.TextColor=SkinLoader.getTextColor();
			infoButton.HasBorder=true;
			infoButton.BorderColor=GAPIcolor.Gray;
			infoButton.setText("=?=");
			infoButton.BackBlendFunction=BlendFunctions.solid;
			infoButton.Parent=this;
			infoButton.Click+=new EventHandler(infoButton_Click);

			statBars=new StatBars(this, new Rectangle(1, 47, 59, 32), new Rectangle(1, 240+47, 59, 32));
			statBars.Parent=this;

			this.Parent=daddy;
		}
		protected override void paintMe()
		{
			gameInputPanel.repaint(absoluteBounds);
		}

		public void setActiveCharakter(Charakter nuCharakter)
		{
			this.activeCharakter=nuCharakter;
			statBars.setCharakter(nuCharakter);
			// With no character, the portrait is cleared and the name shows a placeholder;
			// statBars receives the null too and draws gray bars.
			if(nuCharakter!=null)
			{
				charFace.Image=activeCharakter.getDetailPic();
				charName.setText(activeCharakter.Name);
			}
			else
			{
				charFace.Image=null;
				charName.setText("- ? -");
			}

			// Repaints once, after all children have their new content.
			this.paintToScreen();
		}

		/// <summary>
		/// Redraws only the bars, for value changes that leave the portrait and name unchanged.
		/// </summary>
		public void updateBars()
		{
			this.statBars.paintToScreen();
		}

		public void repaint(Rectangle thisArea)
		{
			gameInputPanel.repaint(thisArea);
		}

		public bool isStatic()
		{
			return(true);
		}

		public GAPIimage getBackgroundFor(Rectangle rect)
		{
			return(gameInputPanel.getBackgroundFor(rect));
		}

		private void charFace_Click(object sender, System.EventArgs e)
		{
			if(activeCharakter!=null)
				gameInputPanel.centerTo(activeCharakter.getPosition());
		}

		/// <summary>
		/// Passes activeCharakter even when it is null.
		/// </summary>
		private void infoButton_Click(object sender, System.EventArgs e)
		{
			gameInputPanel.showCharakterDetailDialog(activeCharakter);
		}
	}
}
