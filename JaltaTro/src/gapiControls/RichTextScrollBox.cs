/*
 * Scrolls a block of rich text through a clipped box. Once scrolling is started, Animator calls
 * update, which hands proceed to the control's thread. On each tick proceed moves the text by a
 * step that depends on Gear, repaints the background, draws the text and shows the frame.
 * AllTextShown fires once, the first time the text reports it was drawn in full.
 */
using JaltaTro;
using JaltaTro.gapiControls;
using System.Drawing;

namespace JaltaTro.gapiControls
{
	public delegate void AllTextShownHandler();
	public class RichTextScrollBox : GapiControl, IAnimatable
	{
		protected ushort waitCycles = 4;
		protected int textScroll;
		protected int textX;
		protected Rectangle textRectangle;
		protected sbyte gear=1;
		protected GAPIimage backGround;
		protected GAPIrichText richText;

		protected bool allShownMessaged=false;
		public event AllTextShownHandler AllTextShown;
		/// <summary>
		/// The setter clamps values to the range -3..3, so setting 5 stores 3. A gear of 0 matches
		/// no branch in proceed, so the text is redrawn but does not move.
		/// </summary>
		public sbyte Gear
		{
			get
			{
				return gear;
			}
			set
			{
				if (value > 3) gear = 3;
				else if (value < -3) gear = -3;
				else gear = value;
			}
		}
		public RichTextScrollBox(GAPIrichText richText, Rectangle bounds)
		{
			this.Bounds = bounds;
			this.absoluteBounds = bounds;

			this.richText = richText;

			// Text is clipped to the box inset by one pixel on each side.
			textRectangle = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
			// This centres the text horizontally. For example, X 10, width 200 and text width 180
			// give 10 + 20/2 = 20.
			textX = bounds.X + (bounds.Width - richText.Width) / 2;
			// The text starts just below the box, so it scrolls in from the bottom.
			textScroll = bounds.Bottom + 1;
		}
		public void startScrolling()
		{
			// A background snapshot is cached only for a static parent; otherwise every frame asks
			// the parent to repaint.
			if (((IRepaintable)Parent).isStatic())
			{
				backGround = ((IRepaintable)Parent).getBackgroundFor(this.Bounds);
				for (int i = 0; i < backGround.Image.Length; i++)
				{
					unchecked
					{
						// Each cached pixel is shifted right one bit and masked once, here, so
						// later frames draw the altered background without recomputing it.
						backGround.Image[i] = (ushort)((backGround.Image[i] >> 1) & 0x7BCF);
					}
				}
			}
			Animator.animateMe(this, 0, false);
		}
		public void stopScrolling()
		{
			Animator.stopMyAnimation(this, 0);
		}
		public void update()
		{
			// BeginInvoke runs proceed on the control's own thread rather than on the caller's.
			BeginInvoke((SimpleInvokeDelegate)proceed);
		}
		public void proceed()
		{
			// Skipped ticks set the speed. The initial 4 delays the first move by four ticks.
			// Gears 1 and -1 reset this to 1, so they move one pixel every second tick, while gear
			// 2 moves one pixel every tick.
			if (waitCycles > 0)
			{
				waitCycles--;
				return;
			}
			if (gear == 1)
			{
				textScroll--;
				waitCycles = 1;
			}
			else if (gear == 2)
			{
				textScroll--;
			}
			else if (gear == 3)
			{
				textScroll -= 30;
			}
			else if (gear == -1)
			{//slowest
				// Reverse gears stop once the text is back at its start position, Bounds.Bottom +
				// 1. Gear -3 can overshoot by up to 5 and is snapped back on the next tick: from
				// Bottom - 2, +6 gives Bottom + 4, which then becomes Bottom + 1.
				if (textScroll < Bounds.Bottom + 1)
				{
					textScroll++;
					waitCycles = 1;
				}
			}
			else if (gear == -2)
			{
				if (textScroll < Bounds.Bottom + 1)
				{
					textScroll++;
				}
			}
			else if (gear == -3)
			{
				if (textScroll < Bounds.Bottom + 1)
				{
					textScroll += 6;
				}
				else
				{
					textScroll = Bounds.Bottom + 1;
				}
			}
			if (backGround == null)
			{
				((IRepaintable)Parent).repaint(Bounds);
				GAPIwrap.fillRectangleTransAdd(0, (ushort)Bounds.X, (ushort)Bounds.Y, (ushort)Bounds.Width, (ushort)Bounds.Height);
			}
			else
			{
				GAPIwrap.drawPic(backGround, (ushort)Bounds.X, (ushort)Bounds.Y);
			}
			richText.drawRichText(this.textX, this.textScroll, this.textRectangle);
			richText.update();
			display();

			// The flag limits the event to once per instance.
			if(!allShownMessaged && richText.WasFullyDrawn)
			{
				allShownMessaged=true;
				this.OnAllTextShown();
			}
		}
		public override string Text
		{
			get
			{
				return "";
			}
		}
		public virtual void OnAllTextShown()
		{
			if(AllTextShown!=null) AllTextShown();
		}
		/// <summary>
		/// This repeats the frame drawing in proceed, without moving the text or calling display.
		/// </summary>
		protected override void paintMe()
		{
			if (backGround == null)
			{
				((IRepaintable)Parent).repaint(Bounds);
				GAPIwrap.fillRectangleTransAdd(0, (ushort)Bounds.X, (ushort)Bounds.Y, (ushort)Bounds.Width, (ushort)Bounds.Height);
			}
			else
			{
				GAPIwrap.drawPic(backGround, (ushort)Bounds.X, (ushort)Bounds.Y);
			}
			richText.drawRichText(this.textX, this.textScroll, this.textRectangle);
			richText.update();
		}
		protected override void Dispose(bool disposing)
		{
			// Unregistering from Animator prevents further update calls after disposal.
			Animator.stopMyAnimation(this, 0);
			base.Dispose(disposing);
		}
	}
}
