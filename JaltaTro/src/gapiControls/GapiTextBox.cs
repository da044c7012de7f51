/*
 * A text label that lays out its string once: centred when it fits, wrapped with a vertical scroll
 * bar when it is too tall. setText and updateText reset the cached position to NOT_YET_COMPUTED
 * and call buildUpText. buildUpText measures and rewraps the string, computes textPosX and
 * textPosY, and adds or removes the scroll-bar child. paintMe redraws the background either
 * through the parent or, when the parent is static, from a copy taken once from the parent and
 * tinted with backColor; it then draws the text at textPosY. Scrolling only moves textPosY and
 * repaints. The box also acts as the IRepaintable parent of its scroll bar, handing out pieces of
 * its cached background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gapiControls
{
    public class GapiTextBox : GapiControl, IRepaintable
    {
        /// <summary>
        /// Marks a position not yet computed: 65530, far beyond any screen coordinate.
        /// </summary>
        protected const UInt16 NOT_YET_COMPUTED = UInt16.MaxValue - 5;

        /// <summary>
        /// Combines the background pixels with backColor; changing this or BackColor drops the
        /// cached background, so the tint is recomputed on the next paint.
        /// </summary>
        protected BlendFunction backBlend;

        protected GAPIFont gFont;

        protected Int32 textPosX = NOT_YET_COMPUTED;
        protected Int32 textPosY = NOT_YET_COMPUTED;
        
        protected BlendFunction textBlendFunction;

        protected Boolean useBackColor = true;
        /// <summary>
        /// Cached, already tinted copy of the parent's background under this box; built lazily in
        /// paintMe when the parent is static.
        /// </summary>
        protected GAPIimage backGround;
        protected GAPIcolor backColor = GAPIcolor.Black;
        protected String daText;
        protected GAPIcolor textColor = GAPIcolor.White;
        protected Boolean drawCentered = true;
        protected Boolean hasScrollBar;
        protected GapiScrollBar scrollBar;
        protected Boolean hasBorder;
        protected GAPIcolor borderColor = GAPIcolor.Black;
        protected Boolean allowScrolling = true;
        protected Object tag;

        public Boolean AllowScrolling
        {
            get { return this.allowScrolling; }
            set { this.allowScrolling = value; }
        }

        public Boolean UseBackColor
        {
            get { return this.useBackColor; }
            set { this.useBackColor = value; }
        }

        public GAPIcolor BackColor
        {
            get { return this.backColor; }
            set 
            { 
                this.backGround = null;
                this.backColor = value; 
            }
        }

        public BlendFunction BackBlendFunction
        {
            get { return this.backBlend; }
            set
            {
                this.backGround = null;
                this.backBlend = value;
            }
        }

        public Rectangle AbsoluteBounds
        {
            get { return this.absoluteBounds; }
            set { this.absoluteBounds = value; }
        }

        public GAPIcolor TextColor
        {
            get { return this.textColor; }
            set { this.textColor = value; }
        }

        public BlendFunction TextBlendFunction
        {
            get { return this.textBlendFunction; }
            set { this.textBlendFunction = value; }
        }

        public Boolean DrawTextCentered
        {
            get { return drawCentered; }
            set { this.drawCentered = value; }
        }

        public Boolean HasBorder
        {
            get { return this.hasBorder; }
            set { this.hasBorder = value; }
        }

        public GAPIcolor BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        public GAPIFont TextFont
        {
            get { return this.gFont; }
            set { this.gFont = value; }
        }

        public GapiTextBox(Rectangle bounds)
        {
            this.Bounds = bounds;
            this.absoluteBounds = bounds;
            this.gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
            this.textBlendFunction = BlendFunctions.blend;
            this.backBlend = BlendFunctions.darker;
            this.daText = "";
            // The scroll bar is 20 pixels wide along the right edge; it is created here but added
            // to Controls only when buildUpText finds the text too tall.
            this.scrollBar = new GapiScrollBar(new Rectangle(
                Bounds.Width - 20, 0, 20, Bounds.Height),
                new Rectangle(this.Bounds.Right - 20, this.Bounds.Top, 20, this.Bounds.Height));

            this.scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);
        }
        public GapiTextBox(Rectangle bounds, Rectangle absoluteBounds)
        {
            this.Bounds = bounds;
            this.absoluteBounds = absoluteBounds;
            this.gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
            // Unlike the single-rectangle constructor, this one draws text with the XOR blend.
            this.textBlendFunction = BlendFunctions.XOR;
            this.backBlend = BlendFunctions.darker;
            this.daText = "";
            this.scrollBar = new GapiScrollBar(new Rectangle(
                Bounds.Width - 20, 0, 20, Bounds.Height),
                new Rectangle(absoluteBounds.Right - 20, absoluteBounds.Top, 20, this.Bounds.Height));

            this.scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);
        }

        /// <summary>
        /// changes the appearance, depending in the given design, which is from 
        ///     class GapiTextbox.Design
        /// </summary>
        /// <param name="design">the design that shall be applied</param>
        public void switchToDesign(Designs design)
        {
            switch (design)
            {
                case Designs.standard:
                    break;
                // Heading style: solid text on a GrayBlue background mixed with the sub blend,
                // plus a GrayBlue border; standard keeps the constructor's settings.
                case Designs.heading:
                    this.textBlendFunction = BlendFunctions.solid;
                    this.backBlend = BlendFunctions.sub;
                    this.useBackColor = true;
                    this.backColor = GAPIcolor.GrayBlue;;
                    this.hasBorder = true;
                    this.borderColor = GAPIcolor.GrayBlue;
                    break;
                default:
                    break;

            }
        }

        #region control methods
        protected override void paintMe()
        {
            IRepaintable repaintable = (IRepaintable)this.Parent;
            // A parent that is not static may change underneath, so it is asked to repaint on
            // every paint instead of being cached.
            if (!repaintable.isStatic())
            {
                if (!this.hasScrollBar)
                {
                    repaintable.repaint(absoluteBounds);
                    if (this.useBackColor)
                    {
                        GAPIwrap.fillRectangle(backColor.Color,
                            this.backBlend, absoluteBounds);
                    }
                }
                else
                {
                    // With a scroll bar, only the text area left of the 20-pixel bar is repainted.
                    Rectangle abs = new Rectangle(this.absoluteBounds.X,
                        this.absoluteBounds.Y, this.Bounds.Width - 20, this.Bounds.Height);
                    repaintable.repaint(abs);
                    if (this.useBackColor)
                    {
                        GAPIwrap.fillRectangle(backColor.Color,
                            this.backBlend, abs);
                    }
                }
            }
            else
            {
                // The parent's background is copied once and each pixel is replaced by
                // backBlend(pixel, backColor), so later paints just draw the cached picture.
                if (this.backGround == null)
                {
                    this.backGround = repaintable.getBackgroundFor(this.absoluteBounds);
                    if (this.useBackColor)
                    {
                        UInt16[] helpArray = this.backGround.Image;
                        for (int i = 0; i < helpArray.Length; i++)
                        {
                            helpArray[i] = this.backBlend(helpArray[i], this.backColor.Color);
                        }
                    }
                }
                if (!this.hasScrollBar)
                {
                    GAPIwrap.drawPic(this.backGround, (UInt16)this.absoluteBounds.X,
                        (UInt16)this.absoluteBounds.Y);
                }
                else
                {
                    GAPIwrap.drawPic(this.backGround, (UInt16)this.absoluteBounds.X,
                        (UInt16)this.absoluteBounds.Y, false,
                        new Rectangle(this.absoluteBounds.X, this.absoluteBounds.Y,
                            this.Bounds.Width - 20, this.Bounds.Height));
                }
            }


            if (this.daText.Length > 0)
            {
                // build up text position if need be
                if (this.textPosX == NOT_YET_COMPUTED)
                {
                    this.buildUpText();
                }
                if (drawCentered)
                {
                    if (!this.hasScrollBar)
                    {
                        GAPIwrap.drawStringCentered(daText, gFont, textColor,
                            this.textBlendFunction, this.textPosY, this.absoluteBounds);
                    }
                    else
                    {

                        // Text is clipped 25 pixels short of the right edge, 5 pixels more than
                        // the bar's width.
                        GAPIwrap.drawStringCentered(this.daText, gFont, this.textColor,
                        this.textBlendFunction, this.textPosY,
                        new Rectangle(this.absoluteBounds.X,
                            this.absoluteBounds.Y,
                            this.Bounds.Width - 25, // need scrollbarspace
                            Bounds.Height));
                    }
                }
                else
                {
                    // Left-aligned text starts at the box's left edge and at textPosY, and is
                    // clipped to the box.
                    if (!this.hasScrollBar)
                    {
                        GAPIwrap.drawString(daText, gFont, textColor.Color,
                        this.textBlendFunction, this.absoluteBounds.X, this.textPosY,
                        this.absoluteBounds);
                    }
                    else
                    {
                        GAPIwrap.drawString(daText, gFont, textColor.Color,
                        this.textBlendFunction, this.absoluteBounds.X, this.textPosY,
                        new Rectangle(this.absoluteBounds.X,
                            this.absoluteBounds.Y,
                            this.Bounds.Width - 25, // need scrollbarspace
                            Bounds.Height));
                    }
                }
            }
            if (this.hasBorder)
            {
                GAPIwrap.drawRectangle(this.borderColor.Color, this.absoluteBounds);
            }
        }

        /// <summary>
        /// this method sets the x- and y-position of the textfield
        /// </summary>
        protected void buildUpText()
        {
            // Measures the whole string in the current font; the size decides between plain
            // centring, wrapping to the width, and wrapping with a scroll bar.
            Size size = gFont.measureString(this.daText);
            String nuFrom = this.daText;
            // Too wide: wrap to the full width, but only when scrolling is allowed; otherwise the
            // long line is kept and clipped when drawn.
            if (size.Width >= this.absoluteBounds.Width && 
                this.allowScrolling)
            {
                // have to wrap
                nuFrom = gFont.restructText(daText,
                        absoluteBounds.Width, true);
                size = gFont.measureString(nuFrom);
            }
            // Still taller than the box: wrap again from the original text, now 20 pixels narrower
            // to leave room for the scroll bar.
            if (size.Height > this.absoluteBounds.Height)
            {
                //need scrolling
                // so the text wraps
                nuFrom = gFont.restructText(daText,
                        absoluteBounds.Width - 20, true);
                size = gFont.measureString(nuFrom);
                this.textPosX = absoluteBounds.Left + (absoluteBounds.Width - 20) / 2
                    - size.Width / 2;
                // Scrolled text starts at the top edge; scrolling then moves it up by the bar's
                // value.
                this.textPosY = this.absoluteBounds.Top;
                
                if (this.scrollBar == null)
                {
                    this.scrollBar = new GapiScrollBar(new Rectangle(
                    Bounds.Width - 20, 0, 20, Bounds.Height),
                    new Rectangle(this.absoluteBounds.Right - 20, this.absoluteBounds.Top, 20,
                        this.Bounds.Height));
                    this.scrollBar.Parent = this;
                    this.scrollBar.Scrolled += new ScrolledHandler(scrollBar_Scrolled);
                }
                this.scrollBar.MinValue = -5;
                // The scroll range covers the overflow plus 5 pixels at each end. Example: box
                // height 100 and text height 250 give MinValue -5 and MaxValue 155.
                this.scrollBar.MaxValue = size.Height - absoluteBounds.Height + 5;
                // Keeps the bar from being added to Controls twice when the layout is rebuilt.
                if (!this.hasScrollBar)
                {
                    this.Controls.Add(this.scrollBar);
                }
                this.hasScrollBar = true;
            }
            else
            {
                // compute centered bounds
                this.textPosX = absoluteBounds.Left + absoluteBounds.Width / 2
                    - size.Width / 2;
                // Centres vertically but never above the top edge. Example: bounds 200x100 with
                // text 80x20 give textPosX Left+60 and textPosY Top+40.
                this.textPosY = Math.Max(absoluteBounds.Top + absoluteBounds.Height / 2
                    - size.Height / 2, absoluteBounds.Top);
                if (scrollBar != null)
                {
                    this.Controls.Remove(scrollBar);
                }
                this.hasScrollBar = false;
            }

            // The restructured string replaces the text, so getText and Text return it, and any
            // later layout starts from it.
            this.daText = nuFrom;
        }
        #endregion

        #region text handling methods

        /// <summary>
        /// use this to set the text to this textBox
        /// </summary>
        /// <param name="nuText">what text?</param>
        public void setText(String nuText)
        {
            this.textPosX = NOT_YET_COMPUTED;
            this.daText = nuText;

            // Lays the text out without painting; updateText is the variant that also paints.
            this.buildUpText();
        }

        /// <summary>
        /// sets the text to this text box and paints it to screen
        /// </summary>
        public void updateText(String nuText)
        {
            textPosX = NOT_YET_COMPUTED;
            this.daText = nuText;

            this.buildUpText();
            // Overflowing text jumps to its end. With MaxValue 155, the text top moves to Top-155
            // and the bar to its maximum, so the last lines show above the 5-pixel margin.
            if (this.hasScrollBar && scrollBar.MaxValue > 0)
            {
                this.textPosY = this.absoluteBounds.Top - scrollBar.MaxValue;
                scrollBar.CurrentValue = scrollBar.MaxValue;
            }
            this.paintToScreen();
        }

        /// <summary>
        /// use this to get the text from this textBox
        /// </summary>
        public String getText()
        {
            return daText;
        }

        public override String Text
        {
            get { return daText; }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (this.scrollBar != null)
            {
                // The scroll bar belongs to this box even while it is not in Controls, so it is
                // disposed here explicitly.
                this.scrollBar.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IRepaintable
        /// <summary>
        /// Serves the scroll bar and other children. It uses the cached background when present;
        /// otherwise it asks the parent and tints the area with backColor, as paintMe does.
        /// </summary>
        public void repaint(Rectangle thisArea)
        {
            // have to paint background
            if (this.backGround != null)
            {
                GAPIwrap.drawPic(this.backGround, absoluteBounds.X,
                    absoluteBounds.Y, false, thisArea);
            }
            else
            {
                ((IRepaintable)Parent).repaint(thisArea);
                if (this.useBackColor)
                {
                    GAPIwrap.fillRectangle(backColor.Color,
                        this.backBlend, thisArea);
                }
            }
        }

        public Boolean isStatic()
        {
            // Always static, so children may cache the background this box hands out.
            return true;
        }

        public GAPIimage getBackgroundFor(Rectangle rect)
        {
            if (backGround != null)
            {
                // Converts the screen rectangle to coordinates inside the cached picture; returns
                // null while no background has been cached.
                return backGround.getPartPic(new Rectangle(rect.X - this.absoluteBounds.X,
                    rect.Y - absoluteBounds.Y,
                    rect.Width, rect.Height));
            }
            return null;
        }
        #endregion

        void scrollBar_Scrolled()
        {
            if (this.hasScrollBar)
            {
                // Scrolling only shifts the text's top: a value of 40 draws it 40 pixels above the
                // box top, then the box repaints and flushes its area.
                this.textPosY = this.absoluteBounds.Top - scrollBar.CurrentValue;
                this.invokePaintMe();
                GAPIwrap.drawingDone(this.absoluteBounds);
            }
        }

        /// <summary>
        /// use this enum to set to each textbox it's design
        /// </summary>
        public enum Designs
        {
            standard,
            heading
        }
    }
}
