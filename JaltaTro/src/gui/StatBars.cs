/*
 * Draws three stacked bars for hit points, SP and action points, each filled in proportion to the
 * current value over its maximum. One bar is drawn big with its numbers as text, and the other two
 * are drawn small; pressing or dragging over a small bar makes it the big one. The constructor
 * derives the two heights from the given height. computeBars recomputes each bar's y position and
 * its 1-pixel-inset fill rectangle whenever the heights change. All geometry is in absolute screen
 * coordinates, and painting starts by asking the owner to repaint the background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
	/// <summary>
	/// Summary description for StatBars.
	/// </summary>
	public class StatBars:GapiControl
	{
		/// <summary>
		/// Both heights are derived in the constructor. With the 32-pixel height used by
		/// ActiveCharPanel, big is (32-2)*0.5 = 15 and small is (32-2-15)/2 = 7, so 15+1+7+1+7 = 31
		/// pixels are used.
		/// </summary>
		byte BIG_BAR_HEIGHT;
		byte SMALL_BAR_HEIGHT;
		float BIG_BAR_PERCENTAGE=0.5f;
		byte INTER_BAR_SPACE=1;

		Rectangle hpRect;
		Rectangle hpInner;
		Rectangle spRect;
		Rectangle spInner;
		Rectangle apRect;
		Rectangle apInner;

		IRepaintable daddy;
		GAPIFont gFont;

		Charakter activeCharakter;
		BlendFunction blendFunction=BlendFunctions.solid;

		public BlendFunction BarBlendFunction
		{
			set{this.blendFunction=value;}
			get{return(this.blendFunction);}
		}

		public StatBars(IRepaintable daddy, Rectangle bounds, Rectangle absoluteBounds)
		{
			this.daddy=daddy;
			base.Bounds=bounds;
			this.absoluteBounds=absoluteBounds;
			this.gFont=(GAPIFont)RessourceManager.getRessource("Font:default_6");

			BIG_BAR_HEIGHT=(byte)((absoluteBounds.Height-2*INTER_BAR_SPACE)*BIG_BAR_PERCENTAGE);
			SMALL_BAR_HEIGHT=(byte)((absoluteBounds.Height-2*INTER_BAR_SPACE-BIG_BAR_HEIGHT)/2);
			hpRect=new Rectangle(absoluteBounds.X, absoluteBounds.Y, absoluteBounds.Width, BIG_BAR_HEIGHT);
			// All three bars start at the top, with hp big; computeBars then stacks sp and ap
			// beneath it.
			spRect=new Rectangle(absoluteBounds.X, absoluteBounds.Y, absoluteBounds.Width, SMALL_BAR_HEIGHT);
			apRect=new Rectangle(absoluteBounds.X, absoluteBounds.Y, absoluteBounds.Width, SMALL_BAR_HEIGHT);
			computeBars();

			this.MouseDown+=new MouseEventHandler(StatBars_MouseDown);
			this.MouseMove+=new MouseEventHandler(StatBars_MouseMove);
		}

		/// <summary>
		/// Does not redraw; the caller repaints afterwards, as ActiveCharPanel.setActiveCharakter
		/// does.
		/// </summary>
		public void setCharakter(Charakter nuCharakter)
		{
			this.activeCharakter=nuCharakter;
		}

		protected override void paintMe()
		{
			daddy.repaint(absoluteBounds);
			if(activeCharakter!=null)
			{
				GAPIwrap.fillRectangle(GAPIcolor.DarkBrown.Color, blendFunction, this.hpInner);
				// Fill width is value*innerWidth/max, with max raised to at least 1 so it never
				// divides by zero. For example, HP 30 of 60 across an inner width of 57 fills 28
				// pixels.
				GAPIwrap.fillRectangle(GAPIcolor.Red.Color, blendFunction, (ushort)hpInner.X, (ushort)hpInner.Y, (ushort)((activeCharakter.HP*hpInner.Width)/System.Math.Max(1, activeCharakter.MaxHP)), (ushort)hpInner.Height);

				GAPIwrap.fillRectangle(GAPIcolor.Brown.Color, blendFunction, this.spInner);
				GAPIwrap.fillRectangle(GAPIcolor.Gold.Color, blendFunction, (ushort)spInner.X, (ushort)spInner.Y, (ushort)((activeCharakter.SP*spInner.Width)/System.Math.Max(1, activeCharakter.MaxSP)), (ushort)spInner.Height);

				GAPIwrap.fillRectangle(GAPIcolor.DarkBlue.Color, blendFunction, this.apInner);
				GAPIwrap.fillRectangle(GAPIcolor.Blue.Color, blendFunction, (ushort)apInner.X, (ushort)apInner.Y, (ushort)((activeCharakter.ActionPoints*apInner.Width)/System.Math.Max(1, activeCharakter.MaxAP)), (ushort)apInner.Height);
				
				// The text goes on whichever bar currently has the big height; a small bar shows
				// only its fill.
				if(hpRect.Height==BIG_BAR_HEIGHT)
				{
					GAPIwrap.drawStringCentered(this.activeCharakter.HP+"/"+this.activeCharakter.MaxHP+" hp", gFont, GAPIcolor.White.Color, blendFunction, this.hpRect);
				}
				else if(spRect.Height==BIG_BAR_HEIGHT)
				{
					GAPIwrap.drawStringCentered(this.activeCharakter.SP+"/"+this.activeCharakter.MaxSP+" sp", gFont, GAPIcolor.White.Color, blendFunction, this.spRect);
				}
				else
				{
					GAPIwrap.drawStringCentered(this.activeCharakter.ActionPoints+"/"+this.activeCharakter.MaxAP+" ap", gFont, GAPIcolor.White.Color, blendFunction, this.apRect);
				}

				GAPIwrap.drawRectangle(GAPIcolor.LightRed.Color, hpRect);
				GAPIwrap.drawRectangle(GAPIcolor.LightYellow.Color, spRect);
				GAPIwrap.drawRectangle(GAPIcolor.LightBlue.Color, apRect);
			}
			else
			{
				GAPIwrap.fillRectangle(GAPIcolor.Gray.Color, blendFunction, this.hpInner);
				GAPIwrap.fillRectangle(GAPIcolor.Gray.Color, blendFunction, this.spInner);
				GAPIwrap.fillRectangle(GAPIcolor.Gray.Color, this.apInner);

				GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, hpRect);
				GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, spRect);
				GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, apRect);
			}
		}

		/// <summary>
		/// Each bar sits one space below the previous bar's bottom. For example, hp at y 287 with
		/// height 15 ends at 302, so sp starts at 303 and, with sp 7 high, ap starts at 311.
		/// </summary>
		private void computeBars()
		{
			hpInner=new Rectangle(hpRect.X+1, hpRect.Y+1, hpRect.Width-2,
				hpRect.Height-2);
			spRect.Y=hpRect.Bottom+this.INTER_BAR_SPACE;
			spInner=new Rectangle(spRect.X+1, spRect.Y+1, spRect.Width-2,
				spRect.Height-2);
			apRect.Y=spRect.Bottom+this.INTER_BAR_SPACE;
			apInner=new Rectangle(apRect.X+1, apRect.Y+1, apRect.Width-2, apRect.Height-2);
		}

		private void checkForChanged(int eX, int eY)
		{
			bool needsToRepaint=false;
			// Mouse coordinates are relative to the control, so absoluteBounds is added before
			// testing them against the absolute bar rectangles. The height checks skip a bar that
			// is already big, so moving within it triggers no repaint.
			if(this.hpRect.Contains((int)(absoluteBounds.X+eX), (int)(absoluteBounds.Y+eY)) &&
				hpRect.Height<BIG_BAR_HEIGHT)
			{
				hpRect.Height=BIG_BAR_HEIGHT;
				spRect.Height=SMALL_BAR_HEIGHT;
				apRect.Height=SMALL_BAR_HEIGHT;
				needsToRepaint=true;
			}
			else if(this.spRect.Contains((int)(absoluteBounds.X+eX), (int)(absoluteBounds.Y+eY))
				&& spRect.Height<BIG_BAR_HEIGHT)
			{
				hpRect.Height=SMALL_BAR_HEIGHT;
				spRect.Height=BIG_BAR_HEIGHT;
				apRect.Height=SMALL_BAR_HEIGHT;
				needsToRepaint=true;
			}
			else if(this.apRect.Contains((int)(absoluteBounds.X+eX), (int)(absoluteBounds.Y+eY))
				&& apRect.Height<BIG_BAR_HEIGHT)
			{
				hpRect.Height=SMALL_BAR_HEIGHT;
				spRect.Height=SMALL_BAR_HEIGHT;
				apRect.Height=BIG_BAR_HEIGHT;
				needsToRepaint=true;
			}

			if(needsToRepaint)
			{
				// Heights change first, then computeBars restacks the bars, then paintMe redraws,
				// and only this control's area is flushed to the screen.
				computeBars();
				paintMe();
				GAPIwrap.drawingDone(this.absoluteBounds);
			}
		}

		private void StatBars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.checkForChanged(e.X, e.Y);
		}

		/// <summary>
		/// Handling MouseMove as well as MouseDown lets a drag across the bars switch the big bar
		/// as it passes over each one.
		/// </summary>
		private void StatBars_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.checkForChanged(e.X, e.Y);
		}
	}
}
