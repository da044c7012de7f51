/*
 * A scrollable rich-text panel. It paints a background, then the text shifted up by the scroll
 * bar's value, then an optional border. The background depends on the parent. For a non-static
 * parent it asks the parent to repaint the area on every paint and tints it with backColor through
 * backBlend. For a static parent it fetches the background image once, blends the colour into it
 * and caches it in backGround. As IRepaintable for its children, such as the scroll bar, it serves
 * repaints and background slices from that cache.
 */
namespace JaltaTro.gapiControls
{
    public class RichTextBox : GapiControl, IRepaintable
    {

        #region Members

        protected bool useBackColor = true;

        protected GAPIcolor backColor = GAPIcolor.Black;

        protected bool drawCentered = true;

        protected BlendFunction backBlend;

        protected GAPIimage backGround;

        protected GAPIrichText daText;

        protected GapiScrollBar scrollBar;

        protected bool hasBorder;
        protected GAPIcolor borderColor = GAPIcolor.Black;

        protected object tag;

        #endregion
        #region Properties
        public bool UseBackColor
        {
            set
            {
                useBackColor = value;
            }
            get
            {
                return useBackColor;
            }
        }
        /// <summary>
        /// Clearing backGround forces the next paint on a static parent to fetch and blend the
        /// background again with the new colour.
        /// </summary>
        public GAPIcolor BackColor
        {
            set
            {
                backGround = null;
                backColor = value;
            }
            get
            {
                return backColor;
            }
        }
        public BlendFunction BackBlendFunction
        {
            set
            {
                backGround = null;
                backBlend = value;
            }
            get { return backBlend; }
        }
        public System.Drawing.Rectangle AbsoluteBounds
        {
            set
            {
                absoluteBounds = value;
            }
            get { return absoluteBounds; }
        }
        public bool DrawTextCentered
        {
            set
            {
                drawCentered = value;
            }
            get { return drawCentered; }
        }

        public bool HasBorder
        {
            set
            {
                hasBorder = value;
            }
            get
            {
                return hasBorder;
            }
        }
        public GAPIcolor BorderColor
        {
            set
            {
                borderColor = value;
            }
            get
            {
                return borderColor;
            }
        }
        #endregion
        #region Constructor
        public RichTextBox(System.Drawing.Rectangle bounds, System.Drawing.Rectangle absoluteBounds)
        {
            Bounds = bounds;
            this.absoluteBounds = absoluteBounds;

            backBlend = BlendFunctions.darker;
            // The bar is 20 wide, placed 21 pixels from the right edge and inset 1 pixel top and
            // bottom; the second rectangle is the same box in screen coordinates. With bounds
            // 100x80, the relative rectangle is (79,1,20,78).
            scrollBar = new GapiScrollBar(new System.Drawing.Rectangle(Bounds.Width - 21, 1, 20, Bounds.Height - 2),
                new System.Drawing.Rectangle(absoluteBounds.Right - 21, absoluteBounds.Top + 1, 20, Bounds.Height - 2));
            scrollBar.Parent = this;
            scrollBar.MinValue = 0;
            // The scroll range is fixed here, and the current value is subtracted from the text's
            // y position when painting.
            scrollBar.MaxValue = 200;
            // Every scroll repaints the whole control so the text moves with the bar.
            scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);


        }
        #endregion
        #region Methods
        /// <summary>
        /// Only stores the text. Nothing is redrawn until the next paint.
        /// </summary>
        public void setRichText(GAPIrichText nuRichText)
        {
            daText = nuRichText;
        }

        protected override void paintMe()
        {
            IRepaintable myDaddy = (IRepaintable)Parent;
            if (!myDaddy.isStatic())
            {
                //Last update of daddy           
                System.Drawing.Rectangle buttonBounds = new System.Drawing.Rectangle(
                        absoluteBounds.X, absoluteBounds.Y,
                        Bounds.Width - 21, Bounds.Height);

                // The parent repaints only the area left of the scroll-bar column, on every paint.
                // The tint is then applied to that same area.
                myDaddy.repaint(buttonBounds);
                if (useBackColor)
                {
                    GAPIwrap.fillRectangle(backColor.Color, backBlend, buttonBounds);
                }
            }
            else
            {
                // The cache is cleared only by the BackColor and BackBlendFunction setters, so
                // changing UseBackColor or the bounds later does not refresh it.
                if (backGround == null)
                {
                    backGround = myDaddy.getBackgroundFor(absoluteBounds);
                    if (useBackColor)
                    {
                        // Blends the colour into the pixels of the returned image in place. The
                        // cached image is therefore already tinted and is not blended again on
                        // later paints.
                        ushort[] pix = backGround.Image;
                        for (int i = 0; i < pix.Length; i++)
                        {
                            pix[i] = backBlend(pix[i], backColor.Color);
                        }

                    }
                }
                GAPIwrap.drawPic(backGround, (ushort)absoluteBounds.X, (ushort)absoluteBounds.Y, false,
                    new System.Drawing.Rectangle(absoluteBounds.X, absoluteBounds.Y,
                        Bounds.Width - 21, Bounds.Height));
            }
            if (daText != null)
            {
                // The text is centred in the width minus the scroll bar: with width 200, bar 20
                // and text 120, it starts 30 pixels in. Its y moves up by the scroll value, and
                // absoluteBounds is passed as the drawing area.
                daText.drawRichText(absoluteBounds.X + (absoluteBounds.Width - scrollBar.Width - daText.Width) / 2,
                    absoluteBounds.Y - scrollBar.CurrentValue, absoluteBounds);
            }

            if (hasBorder)
            {
                GAPIwrap.drawRectangle(borderColor.Color, absoluteBounds);
            }
        }

        private void scrollBar_Scrolled()
        {
            invokePaintToScreen();
        }

        //Interface IRepaintable
        public void repaint(System.Drawing.Rectangle thisArea)
        {
            // The cache covers the whole control from absoluteBounds' origin, and thisArea selects
            // the part to draw. Without a cache, the parent redraws the area and the tint is
            // applied again.
            if (backGround != null)
            {
                GAPIwrap.drawPic(backGround, absoluteBounds.X, absoluteBounds.Y, false, thisArea);
            }
            else
            {
                ((IRepaintable)Parent).repaint(thisArea);
                if (useBackColor)
                {
                    GAPIwrap.fillRectangle(backColor.Color, backBlend, thisArea);
                }
            }
        }
        /// <summary>
        /// Always true, so children treat this control as a static parent and may fetch and keep
        /// their backgrounds from it.
        /// </summary>
        public bool isStatic()
        {
            return true;
        }

        /// <summary>
        /// Translates the screen rectangle into cache coordinates. A rect at (150,40) with
        /// absoluteBounds at (100,20) takes the slice at (50,20). Returns null until a paint on a
        /// static parent has built the cache.
        /// </summary>
        public GAPIimage getBackgroundFor(System.Drawing.Rectangle rect)
        {
            if (backGround != null)
            {
                return backGround.getPartPic(
                    new System.Drawing.Rectangle(rect.X - absoluteBounds.X, rect.Y - absoluteBounds.Y,
                        rect.Width, rect.Height));
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
