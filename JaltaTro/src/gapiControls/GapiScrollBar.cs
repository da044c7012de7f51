/*
 * A vertical scroll bar drawn through GAPIwrap, with an up and a down PictureButton at its ends
 * and, when the bar is tall enough, a slider on a track between them. Holding a button sets a
 * scrolling direction and registers the bar with Animator. Animator's repeated update calls then
 * step currentValue by SCROLL_SPEED until the button is released or a limit is reached. With a
 * slider, pressing or dragging on the bar maps the pointer's Y position straight to a value. Each
 * value change from update or the mouse handlers repaints and raises Scrolled; the property
 * setters never raise it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro.gapiControls
{
    public class GapiScrollBar:GapiControl, IRepaintable, IAnimatable
    {
        /// <summary>
        /// Width of the bar and its buttons in pixels; SCROLL_SPEED is the value step per animation
        /// tick while a button is held.
        /// </summary>
        protected const ushort SCROLL_BAR_WIDTH = 20;
        protected const ushort SCROLL_SPEED = 2;

        #region events
        public event ScrolledHandler Scrolled
        {
            // Synchronized makes add and remove lock on this instance, so two concurrent
            // subscriptions cannot overwrite each other's Combine or Remove result.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.scrolledHandler = (ScrolledHandler)Delegate.Combine(this.scrolledHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.scrolledHandler = (ScrolledHandler)Delegate.Remove(this.scrolledHandler, value);
            }
        }

        private ScrolledHandler scrolledHandler;
        #endregion

        #region properties
        public int MinValue
        {
            get { return this.minValue; }
            // Keeps min <= max and min <= current by dragging the others up. Example: with range
            // 0..10 and current 5, setting MinValue to 12 makes max and current 12 as well.
            // Nothing is repainted and Scrolled is not raised.
            set
            {
                this.minValue = value;
                if (value > this.maxValue) { this.maxValue = this.minValue; }
                if (value > this.currentValue) { this.currentValue = value; }
            }
        }
        protected int minValue;

        public int MaxValue
        {
            get { return this.maxValue; }
            // Mirror of MinValue: lowering max below min or current pulls them down to it.
            set
            {
                this.maxValue = value;
                if (value < this.minValue) { this.minValue = this.maxValue; }
                if (value < this.currentValue) { this.currentValue = value; }
            }
        }
        protected int maxValue;
        
        public int CurrentValue
        {
            get { return this.currentValue; }
            // Clamps the value into [minValue, maxValue]. Painting waits until the bar has a
            // Parent and its buttons have been built.
            set
            {
                if (value < this.minValue) { this.currentValue = this.minValue; }
                else if (value > this.maxValue) { this.currentValue = this.maxValue; }
                else { this.currentValue = value; }

                if (this.Parent != null && this.upButton != null) { paintToScreen(); }
            }
        }
        protected int currentValue;
        #endregion

        protected PictureButton upButton;
        protected PictureButton downButton;
        /// <summary>
        /// Decided in the constructor from the height alone. When false, the track, the slider and
        /// the pointer-to-value mapping are all skipped.
        /// </summary>
        protected bool hasSlider;
        protected GAPIimage sliderPic;
        protected GAPIimage sliderPicPressed;
        /// <summary>
        /// True while the slider is held, which makes paintMe draw the pressed slider picture.
        /// </summary>
        protected bool directScroll;
        /// <summary>
        /// Set by any press on the bar itself, even without a slider; MouseMove ignores movement
        /// unless it is set.
        /// </summary>
        protected bool mousePressed;

        #region Constructor
        public GapiScrollBar(Rectangle bounds, Rectangle absoluteBounds)
        {
            this.Bounds = bounds;
            this.absoluteBounds = absoluteBounds;

            this.animated = false;
            GAPIimage upImg;
            GAPIimage upImgPressed;
            GAPIimage downImg;
            GAPIimage downImgPressed;

            // Under 50 px, each button image is stretched to half the height so the two fill the
            // bar, and there is no slider. Example: a height of 41 gives two 20 px buttons. From
            // 50 to 64 px the images keep their size but still get no slider; from 65 px up the
            // bar has one.
            if (absoluteBounds.Height < 50)
            {
                this.hasSlider = false;
                upImg = ((GAPIimage)RessourceManager.getRessource("Image:scrollUp")).getResizedImage(SCROLL_BAR_WIDTH, (ushort)(absoluteBounds.Height / 2));
                upImgPressed = ((GAPIimage)RessourceManager.getRessource("Image:scrollUp_pressed")).getResizedImage(SCROLL_BAR_WIDTH, (ushort)(absoluteBounds.Height / 2));
                downImg = ((GAPIimage)RessourceManager.getRessource("Image:scrollDown")).getResizedImage(SCROLL_BAR_WIDTH, (ushort)(absoluteBounds.Height / 2));
                downImgPressed = ((GAPIimage)RessourceManager.getRessource("Image:scrollDown_pressed")).getResizedImage(SCROLL_BAR_WIDTH, (ushort)(absoluteBounds.Height / 2));
            }
            else
            {
                upImg = (GAPIimage)RessourceManager.getRessource("Image:scrollUp");
                upImgPressed = (GAPIimage)RessourceManager.getRessource("Image:scrollUp_pressed");
                downImg = (GAPIimage)RessourceManager.getRessource("Image:scrollDown");
                downImgPressed = (GAPIimage)RessourceManager.getRessource("Image:scrollDown_pressed");
                if (absoluteBounds.Height < 65) { this.hasSlider = false; }
                else { this.hasSlider = true; }
            }

            // Each button gets this bar as its parent, bounds relative to the bar and absolute
            // screen bounds. The down button sits flush with the bottom, at Height -
            // downImg.Height.
            this.upButton = new PictureButton(upImg, upImgPressed, new Rectangle(0, 0, SCROLL_BAR_WIDTH, upImg.Height), this, new Rectangle(absoluteBounds.X, absoluteBounds.Y, SCROLL_BAR_WIDTH, upImg.Height));
            this.upButton.setText("");
            this.upButton.setDescription("");
            // Press and release only switch the scrolling direction; the value itself changes in
            // update.
            this.upButton.MouseDown += new MouseEventHandler(upButton_MouseDown);
            this.upButton.MouseUp += new MouseEventHandler(upButton_MouseUp);

            this.downButton = new PictureButton(downImg, downImgPressed, new Rectangle(0, bounds.Height - downImg.Height, SCROLL_BAR_WIDTH, downImg.Height), this, new Rectangle(absoluteBounds.X, absoluteBounds.Bottom - downImg.Height, SCROLL_BAR_WIDTH, downImg.Height));
            this.downButton.setText("");
            this.downButton.setDescription("");
            this.downButton.MouseDown += new MouseEventHandler(downButton_MouseDown);
            this.downButton.MouseUp += new MouseEventHandler(downButton_MouseUp);

            this.sliderPic = (GAPIimage)RessourceManager.getRessource("Image:verticalSlider");
            this.sliderPicPressed = (GAPIimage)RessourceManager.getRessource("Image:verticalSlider_pressed");

            // The bar's own mouse events drive the slider drag.
            this.MouseDown += new MouseEventHandler(GapiScrollBar_MouseDown);
            this.MouseMove += new MouseEventHandler(GapiScrollBar_MouseMove);
            this.MouseUp += new MouseEventHandler(GapiScrollBar_MouseUp);
        }
        #endregion

        #region IRepaintable Members
        protected override void paintMe()
        {
            // Only the track is drawn here. The parent first repaints the area between the
            // buttons, 25 px in from each end, which erases the old slider before it is redrawn.
            if (this.hasSlider)
            {
                ((IRepaintable)this.Parent).repaint(new Rectangle(this.absoluteBounds.X, this.absoluteBounds.Y + 25, SCROLL_BAR_WIDTH, this.absoluteBounds.Height - 50));
                GAPIwrap.drawLine(65472, (ushort)(this.absoluteBounds.X + 3), (ushort)(this.absoluteBounds.Y + 25 + 4), 0, this.absoluteBounds.Height - 50 - 8);
                // Skipping an empty range avoids dividing by max - min = 0 in the position
                // formula.
                if (this.minValue < this.maxValue)
                {
                    if (this.directScroll)
                    {
                        // The slider's top moves from Y+25 down to Y+25+(Height-50-slider height),
                        // in proportion to (currentValue-min)/(max-min). Example: Height 150, a 20 px
                        // slider and value 50 of 0..100 put it 40 px below the top of the track.
                        GAPIwrap.drawPic(sliderPicPressed, (ushort)this.absoluteBounds.X, (ushort)(this.absoluteBounds.Y + 25 + (ushort)((float)(this.currentValue - this.minValue)/(float)(this.maxValue-this.minValue)*(this.absoluteBounds.Height - 50 - this.sliderPic.Height))), true);
                    }
                    else
                    {
                        GAPIwrap.drawPic(sliderPic, (ushort)this.absoluteBounds.X, (ushort)(this.absoluteBounds.Y + 25 + (ushort)((float)(this.currentValue - this.minValue) / (float)(this.maxValue - this.minValue) * (this.absoluteBounds.Height - 50 - this.sliderPic.Height))), true);
                    }
                }
            }
        }

        public GAPIimage getBackgroundFor(Rectangle r)
        {
            return null;
        }

        public bool isStatic()
        {
            return false;
        }

        /// <summary>
        /// Repaint requests from the child buttons, whose parent is this bar, are forwarded to the
        /// bar's own parent. The cast throws if that parent is not IRepaintable.
        /// </summary>
        public void repaint(Rectangle r)
        {
            ((IRepaintable)this.Parent).repaint(r);
        }
        #endregion

        #region IAnimatable Members
        protected enum Scrolling:byte
        {
            none,
            up,
            down
        }
        /// <summary>
        /// scrolling is the direction set by the button handlers and read by update. animated
        /// records that the bar is already registered with Animator, so registration happens once.
        /// </summary>
        protected Scrolling scrolling;
        protected bool animated;

        /// <summary>
        /// Called repeatedly by Animator after registration. Each tick moves currentValue by
        /// SCROLL_SPEED toward the held direction's limit, clamps it, repaints and raises Scrolled;
        /// at the limit it resets scrolling to none. Example: with range 0..10, current 1 and
        /// scrolling up, 1 - 2 = -1 clamps to 0 and raises an event, and the next tick finds 0 ==
        /// min and stops. The field is written directly, so the CurrentValue setter does not run.
        /// </summary>
        public void update()
        {
            if (this.scrolling == Scrolling.none) { return; }
            if (this.scrolling == Scrolling.up)
            {
                if (this.currentValue > this.minValue)
                {
                    this.currentValue -= SCROLL_SPEED;
                    if (this.currentValue < this.minValue) { this.currentValue = this.minValue; }
                    invokePaintToScreen();
                    this.OnScrolled();
                }
                else { this.scrolling = Scrolling.none; }
            }
            else
            {
                if (this.currentValue < this.maxValue)
                {
                    this.currentValue += SCROLL_SPEED;
                    if (this.currentValue > this.maxValue) { this.currentValue = this.maxValue; }
                    invokePaintToScreen();
                    this.OnScrolled();
                }
                else { this.scrolling = Scrolling.none; }
            }
        }
        #endregion

        /// <summary>
        /// Virtual so subclasses can hook scrolling; with no subscribers nothing happens.
        /// </summary>
        public virtual void OnScrolled()
        {
            if (this.scrolledHandler != null)
            {
                this.scrolledHandler();
            }
        }

        #region Dispose
        /// <summary>
        /// Stops the animation registered under id 0 by the mouse handlers, and only if it was ever
        /// started.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (animated)
            {
                Animator.stopMyAnimation(this, 0);
            }
        }
        #endregion

        #region events von unten
        void upButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The first press registers the bar with Animator, and the animated flag prevents a
            // second registration.
            if (!this.animated)
            {
                Animator.animateMe(this, 0, true);
                this.animated = true;
            }
            this.scrolling = Scrolling.up;
        }

        void upButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button stops the stepping in update, while the bar stays registered
            // with Animator.
            this.scrolling = Scrolling.none;
        }

        void downButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.animated)
            {
                Animator.animateMe(this, 0, true);
                this.animated = true;
            }
            this.scrolling = Scrolling.down;
        }

        void downButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.animated)
            {
                Animator.animateMe(this, 0, true);
                this.animated = true;
            }
            this.scrolling = Scrolling.none;
        }

        void GapiScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            this.mousePressed = true;
            if (!this.animated)
            {
                Animator.animateMe(this, 0, true);
                this.animated = true;
            }
            if (this.hasSlider)
            {
                this.directScroll = true;

                // With max <= min there is no range to map the pointer onto, so the press only
                // leaves directScroll set.
                if (this.maxValue - this.minValue <= 0) { return; }

                int tempY = e.Y - 25 - 4;
                // The usable track is Height - 50 (both buttons) - 8 (line inset) - 5, so e.Y at
                // the top of the track maps to 0. Example: Height 113 gives a 50 px track, and a
                // press 25 px into it with range 0..100 gives 50. The result is offset by
                // minValue, and the clamp below bounds presses outside the track.
                int tempVal = (int)((float)tempY / (float)(this.absoluteBounds.Height - 50 - 8 - 5)*(this.maxValue-this.minValue)) + this.minValue;

                if (tempVal < this.minValue) { tempVal = this.minValue; }
                else if (tempVal > this.maxValue) { tempVal = this.maxValue; }

                // Repaints and raises Scrolled only when the value actually changes, so a press at
                // the current position does neither.
                if (tempVal != this.currentValue)
                {
                    this.currentValue = tempVal;
                    paintToScreen();
                    this.OnScrolled();
                }
            }
        }

        void GapiScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag. With a slider, it repaints so the normal slider picture replaces the
            // pressed one.
            this.mousePressed = false;
            if (this.hasSlider)
            {
                this.directScroll = false;
                paintToScreen();
            }
        }

        void GapiScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            // Only drags that began with a press on the bar update the value.
            if (!this.mousePressed) { return; }
            if (this.hasSlider)
            {
                if (this.maxValue - this.minValue <= 0) { return; }

                int tempY = e.Y - 25 - 4;
                // Same mapping and clamp as GapiScrollBar_MouseDown. Example: with height 113 the
                // track is 50 px, and e.Y of 100 gives tempY 71 and 71/50*100 = 142, which clamps
                // to max 100.
                int tempVal = (int)((float)tempY / (float)(this.absoluteBounds.Height - 50 - 8 - 5) * (this.maxValue - this.minValue)) + this.minValue;

                if (tempVal < this.minValue) { tempVal = this.minValue; }
                else if (tempVal > this.maxValue) { tempVal = this.maxValue; }

                if (tempVal != this.currentValue)
                {
                    this.currentValue = tempVal;
                    paintToScreen();
                    this.OnScrolled();
                }
            }
        }
        #endregion
    }
}
