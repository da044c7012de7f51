/*
 * Shows a scrollable list of rows, each with a wrapped name and an amount column, and reports a
 * row's description when it is touched. setStats wraps the text, records each row's top offset and
 * sets the scroll range from the total height. paintMe draws a darkened copy of the parent's
 * background, then draws the rows shifted up by the scroll value and clipped to the text area.
 * Mouse down and move map the y position back to a row and pass its description to a
 * BackgroundPanel parent. The first constructor fetches the background and stats at once. The
 * second leaves the background to be fetched on the first paint, and leaves the stats to a later
 * setStats call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gapiControls
{
    /// <summary>
    /// A StatsBox displaying the stats/attributes of a player or a monster.
    /// </summary>

    public class StatsBox : GapiControl, IRepaintable
    {

        //constants
        private static int AMOUNT_COLUMN_WIDTH = 60;

        //members
        protected GAPIimage backGround;
        /// <summary>
        /// Child control whose CurrentValue is subtracted from every row's y position when drawing
        /// and added to the mouse y when hit-testing.
        /// </summary>
        protected GapiScrollBar scrollBar;
        protected GAPIFont gFont;
        protected BlendFunction textBlendFunction = BlendFunctions.solid;
        protected GAPIcolor textColor = GAPIcolor.White;
        /// <summary>
        /// Applied once to every pixel of the cached background copy, not each time it is drawn.
        /// </summary>
        protected BlendFunction backBlendFunction = BlendFunctions.darker;
        protected GAPIcolor backColor = GAPIcolor.Black;
        protected GAPIcolor borderColor = GAPIcolor.Black;
        /// <summary>
        /// Text area in absolute coordinates, narrowed on the right to leave room for the scroll
        /// bar.
        /// </summary>
        protected Rectangle statsRectangle;

        /// <summary>
        /// Parallel arrays indexed by row. offsets holds each row's top y relative to the start of
        /// the content.
        /// </summary>
        protected string[] statNames;
        protected string[] amounts;
        protected string[] descriptions;
        protected int[] offsets;

        protected bool drawBorder;
        
        /// <summary>
        /// Gets or sets the border color of this <see cref="StatsBox"/>.
        /// </summary>
        public GAPIcolor BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                // A null value is ignored, so the previous color stays.
                if(value != null)
                    borderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the border of this <see cref="StatsBox"/> should be drawn or not.
        /// </summary>
        public bool DrawBorder
        {
            get
            {
                return drawBorder;
            }
            set
            {
                drawBorder=value;
            }
        }
        
        /// <summary>
        /// Constructs a new <c>StatsBox</c>.
        /// </summary>
        /// <param name="parent">The parent control of this <c>GapiControl</c>.</param>
        /// <param name="bounds">The relative position of this <c>StatsBox</c> inside its parent control.</param>
        /// <param name="absoluteBounds">The absolute position of this <c>StatsBox</c> inside its environment.</param>
        /// <param name="gFont">The <c>GAPIFont</c> to be used to draw text in this <c>StatsBox</c>.</param>
        public StatsBox(Control parent, Rectangle bounds, Rectangle absoluteBounds, GAPIFont gFont, ArrayList stats)
        {
            this.Parent = parent;
            this.Bounds = bounds;
            this.absoluteBounds = absoluteBounds;
            this.gFont = gFont;
            // Removes 20 pixels of width for the scroll bar. The second constructor instead insets
            // by 1 pixel on each side and removes 23.
            statsRectangle = new Rectangle(absoluteBounds.X, absoluteBounds.Y, absoluteBounds.Width-20, absoluteBounds.Height);

            MouseDown += new MouseEventHandler(StatsBox_MouseDown);
            MouseMove += new MouseEventHandler(StatsBox_MouseMove);
            // The parent must implement IRepaintable or this cast throws. The returned image is
            // darkened in place; darken ignores the 0 passed as its second argument.
            backGround = ((IRepaintable)Parent).getBackgroundFor(absoluteBounds);
            for(int i=0; i<backGround.Image.Length; i++)
            {
                backGround.Image[i] = backBlendFunction(backGround.Image[i],0);
            }

            // Occupies the rightmost 21 pixels, inset 1 pixel at the top and bottom. It is given
            // in both relative and absolute coordinates.
            scrollBar = new GapiScrollBar(new Rectangle(Bounds.Width-21, 1, 20, Bounds.Height-2), new Rectangle(absoluteBounds.Right-21, absoluteBounds.Y+1, 20, absoluteBounds.Height-2));
            scrollBar.MinValue = 0;
            scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);
            Controls.Add(scrollBar);

            setStats(stats);
        }

        /// <summary>
        /// Sets no parent here, so the background is left to paintMe, and nothing is drawn as rows
        /// until setStats is called.
        /// </summary>
        public StatsBox(Rectangle bounds, Rectangle absoluteBounds, GAPIFont gFont)
        {
            Bounds = bounds;
            this.absoluteBounds = absoluteBounds;
            statsRectangle = new Rectangle(absoluteBounds.X+1, absoluteBounds.Y+1, absoluteBounds.Width-23, absoluteBounds.Height-2);

            this.gFont = gFont;
            MouseDown += new MouseEventHandler(StatsBox_MouseDown);
            MouseMove += new MouseEventHandler(StatsBox_MouseMove);

            scrollBar = new GapiScrollBar(new Rectangle(Bounds.Width-21, 1, 20, Bounds.Height-2), new Rectangle(absoluteBounds.Right-21, absoluteBounds.Y+1, 20, absoluteBounds.Height-2));
            scrollBar.MinValue = 0;
            scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);
            Controls.Add(scrollBar);
        }

        public void setStats(ArrayList stats)
        {
            // A null list leaves the existing rows unchanged.
            if(stats==null)
                return;
            statNames = new string[stats.Count];
            amounts = new string[stats.Count];
            descriptions = new string[stats.Count];
            offsets = new int[stats.Count];
            int currentHeight = 0;
            
            for(int i=0; i<statNames.Length; i++)
            {
                // Each entry is a string array of name, amount and description. A name with an
                // empty amount may use the full width; otherwise 60 pixels are reserved for the
                // amount column.
                if(((string[])stats[i])[1].Equals(""))
                {
                    statNames[i] = gFont.restructText(((string[])stats[i])[0],statsRectangle.Width,false);
                }
                else
                {
                    statNames[i] = gFont.restructText(((string[])stats[i])[0],statsRectangle.Width-AMOUNT_COLUMN_WIDTH,false);
                }

                amounts[i] = gFont.restructText(((string[])stats[i])[1],AMOUNT_COLUMN_WIDTH,false);
                descriptions[i] = ((string[])stats[i])[2];
                offsets[i] = currentHeight;
                // A row's height is the taller of its wrapped name and amount, plus the font's
                // interline space plus 1. Example: heights 24 and 12 with a space of 2 advance the
                // next offset by 27.
                currentHeight+=Math.Max(gFont.measureString(statNames[i]).Height,gFont.measureString(amounts[i]).Height)+gFont.InterLineSpace+1;
            }
            // The scroll range is the content height beyond the visible height. Example: 300
            // pixels of rows in a 150-pixel area give a maximum of 150.
            scrollBar.MaxValue = currentHeight-statsRectangle.Height;
            scrollBar.MinValue = 0;
        }

        private void scrollBar_Scrolled()
        {
            invokePaintToScreen();
        }
    
        protected override void paintMe()
        {
            // Fetched lazily only once; after that the darkened copy is cached and reused.
            if(backGround==null)
            {
                if(Parent==null)
                    return;
				
                backGround = ((IRepaintable)Parent).getBackgroundFor(absoluteBounds);
                for(int i=0; i<backGround.Image.Length; i++)
                {
                    backGround.Image[i] =
						backBlendFunction(backGround.Image[i], 0);
                }
            }
            // The amount column starts 60 pixels before the right edge of the text area.
            int amountX = statsRectangle.X+statsRectangle.Width-AMOUNT_COLUMN_WIDTH;
            GAPIwrap.drawPic(backGround, absoluteBounds.X, absoluteBounds.Y, false, statsRectangle);
            if(statNames == null)
                return;
            for(int i=0; i<statNames.Length; i++)
            {
                // Rows above or below the visible window still get drawn calls, but passing
                // statsRectangle as the clip cuts them off. Amounts are drawn in white regardless
                // of textColor.
                GAPIwrap.drawString(statNames[i], gFont, textColor.Color, textBlendFunction, statsRectangle.X, statsRectangle.Y+offsets[i]-scrollBar.CurrentValue,statsRectangle);
                GAPIwrap.drawString(amounts[i], gFont, GAPIcolor.White.Color, textBlendFunction, amountX, statsRectangle.Y+offsets[i]-scrollBar.CurrentValue,statsRectangle);
            }
            // The border is drawn last, over the background and text.
            if(drawBorder)
                GAPIwrap.drawRectangle(borderColor.Color,absoluteBounds);
        }

        public GAPIimage getBackgroundFor(Rectangle rect)
        {
            // Converts the absolute rectangle into coordinates inside the background image.
            // Example: bounds at (10,50) and a rect at (200,60) give a part at (190,10).
            return backGround.getPartPic(new Rectangle(rect.X-absoluteBounds.X,rect.Y-absoluteBounds.Y,rect.Width,rect.Height));
        }


        public bool isStatic()
        {
            return true;
        }

        public void repaint(Rectangle rect)
        {
            // Restores only the requested rectangle by redrawing the cached background clipped to
            // it.
            GAPIwrap.drawPic(backGround, absoluteBounds.X, absoluteBounds.Y, false, rect);
        }

        private void StatsBox_MouseDown(object sender, MouseEventArgs e)
        {
            showDescription(e.X,e.Y);
        }

        private void StatsBox_MouseMove(object sender, MouseEventArgs e)
        {
            showDescription(e.X,e.Y);
        }

        private void showDescription(int x, int y)
        {
            if(offsets==null)
                return;
            // Translates the mouse y into content coordinates by adding the scroll offset.
            int searchOffset = y+scrollBar.CurrentValue;
            int searchIndex=0;
            for(; searchIndex<offsets.Length; searchIndex++)
            {
                // Stops at the first row starting below the point; the decrement below steps back
                // to the row containing it. Example: offsets 0, 27, 50 with y 30 give row 1, and a
                // point past every row gives the last row.
                if(searchOffset<offsets[searchIndex])
                    break;
            }
            searchIndex--;
            if(searchIndex<0 || searchIndex>=descriptions.Length)
                return;
            // Descriptions are passed only to a BackgroundPanel parent; with any other parent the
            // touch is ignored.
            if(!(Parent is BackgroundPanel))
                return;
            ((BackgroundPanel)Parent).showDescription(descriptions[searchIndex]);
        }
        
    }
}
