/*
 * On-screen keyboard of 10 by 4 keys that edits the text of a target GapiTextBox through touch and
 * drag gestures. myInit takes the parent's background under the keyboard, passes it through the
 * back blend and draws the grid lines into it once. paintMe then blits that image and draws the
 * key labels on top. A press selects a key, and a drag beyond the tolerance switches the whole
 * keyboard into a gesture mode: shifted characters, delete, space or line feed. Release applies
 * the key or gesture to the box and resets the state. The press point, key index and gesture are
 * shared by the three mouse handlers and paintMe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gapiControls
{
	public class GapiKeyBoard : GapiControl
	{		
		/// <summary>
		/// Key size in pixels. The first three constructors size the keyboard as 10 key widths by 4
		/// key heights, plus one pixel for the bottom grid line.
		/// </summary>
		protected int FIELD_WIDTH = 24;
		protected int FIELD_HEIGHT = 20;
		/// <summary>
		/// A drag must exceed this Manhattan distance in pixels (dx + dy) from the press point to
		/// count as a gesture.
		/// </summary>
		protected static int GESTURE_TOLERANCE = 25;

		protected GAPIFont gFont = null;
		protected GAPIimage backGround = null;
		protected GAPIcolor myColor = GAPIcolor.White;
		protected BlendFunction backBlendFunction = BlendFunctions.darker;
		protected BlendFunction textBlendFunction = BlendFunctions.solid;
		protected bool allowLineFeed = true;
		protected bool fileNameSafe = false;

		protected GapiTextBox toAlter = null;

		protected int downX;
		protected int downY;
		/// <summary>
		/// Index of the pressed key, 0 to 39 in row-major order, into inscriptions or alternates;
		/// -1 when nothing is pressed.
		/// </summary>
		protected int downIndex = -1;
		protected GestureCase gestCase = GestureCase.none;

		/// <summary>
		/// An upward drag gives upperCase, leftward delete, rightward space and downward lineFeed;
		/// none means a plain key press.
		/// </summary>
		protected enum GestureCase : byte { none, upperCase, delete, space, lineFeed }

		/// <summary>
		/// Both label tables hold 40 entries in the key grid's row-major order, so one index gives
		/// the plain and the shifted character of the same key.
		/// </summary>
		private static string[] inscriptions =
		{"1", "2", "3", "4", "5",
        "6", "7", "8", "9", "0",
        "q", "w", "e", "r", "t",
        "y", "u", "i", "o", "p",
        "a", "s", "d", "f", "g",
        "h", "j", "k", "l", "-",
        "z", "x", "c", "v", "b",
        "n", "m", ",", ".", "/"};
        private static string[] alternates =
        {"!", "@", "#", "$", "%",
        "^", "&", "*", "(", ")",
        "Q", "W", "E", "R", "T",
        "Y", "U", "I", "O", "P",
        "A", "S", "D", "F", "G",
        "H", "J", "K", "L", "_",
        "Z", "X", "C", "V", "B",
        "N", "M", ";", ":", "?"};
        /// <summary>
        /// Characters rejected while FileNameSafe is set. On the keys, these are the plain "/" and
        /// the shifted "*", ":" and "?".
        /// </summary>
        private static string[] fileNameForbidden =
        {"\\", "/", ":", "*", "?", "\"", "<", ">", "|"};
        
		public GapiTextBox BoxToChange
		{
			get{return toAlter;}
			set {toAlter = value;}
		}
		public bool AllowLineFeed
		{
			get{return allowLineFeed;}
			set {allowLineFeed = value;}
		}
		public bool FileNameSafe
		{
			get{return fileNameSafe;}
			set {fileNameSafe = value;}
		}
		public GAPIcolor PaintColor
		{
			get{return myColor;}
			set {myColor = value;}
		}
        public BlendFunction BackBlendFunction
        {
            get { return backBlendFunction; }
            set { backBlendFunction = value; }
        }

        public GapiKeyBoard(Control parent, int yPos,
            GAPIFont gFont, int keyWidth, int keyHeight, GAPIcolor color, BlendFunction backBlend)
        {
            this.FIELD_WIDTH = keyWidth;
            this.FIELD_HEIGHT = keyHeight;
            this.myColor = color;
            this.backBlendFunction = backBlend;
			// Centres the keyboard on a 240-pixel-wide screen: with 20-pixel keys the width is 200
			// and x is (240 - 200) / 2 = 20. absoluteBounds takes the same rectangle, treating the
			// parent's upper-left corner as the screen origin.
			this.Bounds = new Rectangle((240 - FIELD_WIDTH * 10)/2, yPos, FIELD_WIDTH * 10, FIELD_HEIGHT * 4 + 1);
            this.absoluteBounds = Bounds;
			myInit(parent, gFont);
		}

		public GapiKeyBoard(Control parent, int yPos,
            GAPIFont gFont, int keyWidth, int keyHeight)
        {
            this.FIELD_WIDTH = keyWidth;
            this.FIELD_HEIGHT = keyHeight;
			this.Bounds = new Rectangle((240 - FIELD_WIDTH * 10) / 2, yPos, FIELD_WIDTH * 10, FIELD_HEIGHT * 4 + 1);
			this.absoluteBounds = Bounds;
			myInit(parent, gFont);
		}
		
        public GapiKeyBoard(Control parent, int yPos, GAPIFont gFont)
        {
			// Uses the field defaults of 24 by 20 pixels per key, giving a keyboard 240 wide and
			// 81 high at x = 0.
			this.Bounds = new Rectangle((240 - FIELD_WIDTH * 10)/2, yPos, FIELD_WIDTH * 10, FIELD_HEIGHT * 4 + 1);
			this.absoluteBounds = Bounds;
			myInit(parent, gFont);
		}

		/// <summary>
		/// This constructor should be used, if you already got the abolute bounds and don't want to waste 
		/// time with repeated translation.
		/// </summary>
		/// <param name="parent">The parent container object.</param>
		/// <param name="bounds">The bounds relative to the parent's ULHC.</param>
		/// <param name="absoluteUpperLeft">The position of the ULHC relative to the physical display.</param>
		/// <param name="gFont">The font used to draw the keys.</param>
        public GapiKeyBoard(Control parent, Rectangle bounds, Point absoluteUpperLeft, GAPIFont gFont, int keyWidth, int keyHeight)
        {
            this.FIELD_WIDTH = keyWidth;
            this.FIELD_HEIGHT = keyHeight;
            this.Bounds = bounds;
            this.absoluteBounds = new Rectangle(absoluteUpperLeft.X, absoluteUpperLeft.Y, bounds.Width, bounds.Height);
			myInit(parent, gFont);
		}

		/// <summary>
		/// Shared constructor tail: sets the parent, hooks the mouse handlers and prepares the
		/// background image. It must run after Bounds, absoluteBounds, the key size and the back
		/// blend are set, because the image is fetched for absoluteBounds and the grid is drawn
		/// with those values.
		/// </summary>
		private void myInit(Control parent, GAPIFont gFont)
		{
			this.Parent = parent;
			this.gFont = gFont;

			this.MouseDown += new MouseEventHandler(GapiKeyBoard_MouseDown);
			this.MouseMove += new MouseEventHandler(GapiKeyBoard_MouseMove);
			this.MouseUp += new MouseEventHandler(GapiKeyBoard_MouseUp);
			
			// The parent must implement IRepaintable. The returned image is used as a row-major
			// pixel array Bounds.Width pixels wide.
			backGround = ((IRepaintable)parent).getBackgroundFor(absoluteBounds);
            for (int i = 0; i < backGround.Image.Length; i++)
            {
                backGround.Image[i] = backBlendFunction(backGround.Image[i],0);
            }

			// Start offsets of the horizontal grid lines at rows 0, 1, 2, 3 and 4 times
			// FIELD_HEIGHT. The last one is the extra bottom row made room for by the +1 in the
			// height; with 20-pixel keys it is row 80 of 81.
			int m = FIELD_HEIGHT * Bounds.Width,
				n = 2 * FIELD_HEIGHT * Bounds.Width,
				p = 3 * FIELD_HEIGHT * Bounds.Width,
				q = 4 * FIELD_HEIGHT * Bounds.Width;
			for(int i = 0; i < Bounds.Width; i++)
			{
				backGround.Image[i] = myColor.Color;
				backGround.Image[m + i] = myColor.Color;
				backGround.Image[n + i] = myColor.Color;
				backGround.Image[p + i] = myColor.Color;
				backGround.Image[q + i] = myColor.Color;
			}

			// Draws eleven vertical lines: x = i * FIELD_WIDTH for the ten left key edges, and the
			// right edge at Bounds.Width - 1. That last edge replaces x = 10 * FIELD_WIDTH, which
			// would fall one pixel past the image. Each line moves down one image row at a time by
			// adding the width.
			for(int i = 0; i < 11; i++)
			{
				int pos = i * FIELD_WIDTH;
				if(i == 10) pos = Bounds.Width - 1;
				for(int j = 0; j < Bounds.Height; j++)
				{
					backGround.Image[pos] = myColor.Color;
					pos += Bounds.Width;
				}		
			}
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//we do this manually.
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			//we do this manually.
		}

		/// <summary>
		/// Redraws the whole keyboard from the prepared background, then labels all 40 keys by
		/// moving a key-sized rectangle across and down. index counts keys in the same order as the
		/// label tables. The pressed key is filled with the keyboard colour and labelled in its
		/// inverse.
		/// </summary>
		protected override void paintMe()
		{
			GAPIwrap.drawPic(backGround,(ushort)absoluteBounds.X,(ushort)absoluteBounds.Y);
			
			int index = 0;
			Rectangle bounds = new Rectangle(absoluteBounds.X, absoluteBounds.Top, FIELD_WIDTH, FIELD_HEIGHT);

			if(gestCase == GestureCase.none || gestCase == GestureCase.upperCase)
			{
				string[] output = null;
				if(gestCase == GestureCase.upperCase) output = alternates;
                else output = inscriptions;

				for(int i = 0; i < 4; i++)
				{
					bounds.X = absoluteBounds.X;
					for(int j = 0; j < 10; j++)
					{
						if(index == downIndex)
						{
							GAPIwrap.fillRectangle(myColor.Color, textBlendFunction, bounds);
							GAPIwrap.drawStringCentered(output[index],
								gFont, GAPIcolor.getInverse(myColor).Color, textBlendFunction, bounds);
						}
						else
						{
							GAPIwrap.drawStringCentered(output[index], gFont, myColor.Color, textBlendFunction, bounds);
						}
						bounds.X += FIELD_WIDTH;
						index++;
					}
					bounds.Y += FIELD_HEIGHT;
				}
			}
			else
			{
				// In a gesture mode every key shows the same symbol for the pending action, so the
				// user sees what releasing will do; the pressed key stays highlighted.
				string picture = "";
				if(gestCase == GestureCase.delete) picture = "<-";
				else if(gestCase == GestureCase.lineFeed) picture = "_|";
                else picture = " ";

				for(int i = 0; i < 4; i++)
				{
					bounds.X = absoluteBounds.X;
					for(int j = 0; j < 10; j++)
					{
						if(index == downIndex)
						{						
							GAPIwrap.fillRectangle(myColor.Color, textBlendFunction, bounds);
							GAPIwrap.drawStringCentered(picture, gFont, GAPIcolor.getInverse(myColor).Color,
								textBlendFunction, bounds);
						}
						else
						{
							GAPIwrap.drawStringCentered(picture, gFont, myColor.Color, textBlendFunction, bounds);
						}
						bounds.X += FIELD_WIDTH;
						index++;
					}
					bounds.Y += FIELD_HEIGHT;
				}
			}
		}

		private void GapiKeyBoard_MouseDown(object sender, MouseEventArgs e)
		{
			downX = e.X;
			downY = e.Y;
			// Maps the touch point to a key index, for example (45, 30) with 24 x 20 keys gives
			// row 1, column 1, index 11. The row is clamped to the last key row, so a press on the
			// bottom grid line counts as that row.
			downIndex = Math.Min(downY / FIELD_HEIGHT, 3) * 10 + downX / FIELD_WIDTH;
			paintMe();
			display();
		}

		private void GapiKeyBoard_MouseMove(object sender, MouseEventArgs e)
		{
			// Only the distance from the press point counts, not the path taken. For example, a
			// drag from (50, 30) to (80, 35) gives dx 30 and dy 5, a sum of 35 over 25. dx is
			// larger and the move is rightward, which means space. A tie between dx and dy goes to
			// the vertical gestures.
			int dx = Math.Abs(downX - e.X);
			int dy = Math.Abs(downY - e.Y);
			if(dx + dy > GESTURE_TOLERANCE)
			{
				GestureCase gest;
				if(dx > dy)
				{
					if(e.X > downX) gest = GestureCase.space;
					else gest = GestureCase.delete;
				}
				else
				{
					if(e.Y > downY) gest = GestureCase.lineFeed;
					else gest = GestureCase.upperCase;
				}
				
				// Repaints only when the mode changes, not on every move event.
				if(gest != gestCase)
				{
					gestCase = gest;
					paintMe();
					display();
				}
			}
			else if(gestCase != GestureCase.none)
			{
				// Moving back inside the tolerance cancels the gesture and returns to the pressed
				// key, so a drag can be undone before release.
				gestCase = GestureCase.none;
				paintMe();
				display();
			}
		}

		private void GapiKeyBoard_MouseUp(object sender, MouseEventArgs e)
		{
			// Without a target box the release only clears the press state.
			if(toAlter != null)
			{
                switch (gestCase)
                {
                    case GestureCase.none:
                        {
                            // In file-name mode a forbidden character is dropped silently. A space
                            // is still added, and line feed is refused.
                            if(fileNameSafe && !fileNameAllowed(inscriptions[downIndex])) break;
                            toAlter.updateText(toAlter.getText() + inscriptions[downIndex]);
                        }break;
                    case GestureCase.upperCase:
                        {
                            if(fileNameSafe && !fileNameAllowed(alternates[downIndex])) break;
                            toAlter.updateText(toAlter.getText() + alternates[downIndex]);
                        }break;
                    case GestureCase.space:
                        toAlter.updateText(toAlter.getText() + " "); break;
                    case GestureCase.lineFeed:
                        {
                            if (!allowLineFeed || fileNameSafe) break;
                            toAlter.updateText(toAlter.getText() + "\n");
                        }break;
                    case GestureCase.delete:
                        {
                            string text = toAlter.getText();
                            // Delete removes the last character and does nothing on empty text.
                            if (text.Length > 0) toAlter.updateText(text.Remove(text.Length - 1, 1));
                        }break;
                    default:break;
                }
			}

			// Resetting here makes the keyboard show plain labels with no highlighted key, ready
			// for the next press.
			downIndex = -1;
			gestCase = GestureCase.none;
			paintMe();
			display();
		}

        /// <summary>
        /// Compares the whole string exactly against each forbidden entry; returns true when no
        /// entry matches.
        /// </summary>
        private bool fileNameAllowed(string toTest)
        {
            bool allowed = true;
            for (int i = 0; i < fileNameForbidden.Length; i++)
            {
                if (toTest.Equals(fileNameForbidden[i]))
                {
                    allowed = false;
                    break;
                }
            }
            return allowed;
        }
	}
}
