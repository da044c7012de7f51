using System;
using System.Drawing;
using System.Windows.Forms;
namespace JaltaTro.gapiControls
{
    /// <summary>
    /// a button that displays a picture for each state and an optional centered text.
    /// </summary>
    public class PictureButton : GapiControl, IAnimatable
    {
        /// <summary>
        /// Marker meaning the text position has not been measured yet. A real coordinate equal to
        /// 65530 would be measured again on every paint.
        /// </summary>
        protected const ushort NOT_YET_COMPUTED = 65530;
        /// <summary>
        /// a string containing the value that should be diaplayed in the center of that picture button. Can be an empty string
        /// </summary>
        protected String daText;
        /// <summary>
        /// the image that is litted
        /// </summary>
        protected GAPIimage backgroundImage;
        /// <summary>
        /// the image that is displayed when the button is in pressed state... they sould have the samw dimensions
        /// </summary>
        protected GAPIimage pressedImage;
        /// <summary>
        /// the description to appear in the helper text area
        /// </summary>
        protected String description;
        /// <summary>
        /// the colors of the text on top.
        /// </summary>
        protected GAPIcolor enabledColor;
        protected GAPIcolor disabledColor;
        protected GAPIcolor pressedColor;
        /// <summary>
        /// the font of the text on top.
        /// </summary>
        protected GAPIFont gFont;
        /// <summary>
        /// the comupted position of the text to write on top
        /// </summary>
        protected ushort textPosX = NOT_YET_COMPUTED;
        protected ushort textPosY = NOT_YET_COMPUTED;
        /// <summary>
        /// if set to true area beneath that button will be redrawn. Also possible to disable for buttons above buttons!
        /// </summary>
        protected bool filterBackground;
        protected BlendFunction buttonBlendFunction;
        protected BlendFunction pressedBlendFunction;
        protected BlendFunction disabledBlendFunction;
        protected BlendFunction textBlendFunction;
        /// <summary>
        /// is the button pressed
        /// </summary>
        protected bool pressed;
        /// <summary>
        /// returns teh blendfunction for not pressed buttons
        /// </summary>
        public BlendFunction UnpressedBlendFunction
        {
            get
            {
                return buttonBlendFunction;
            }
            set
            {
                // Null is ignored, so these blend functions can never be cleared once set.
                if (value != null)
                {
                    this.buttonBlendFunction = value;
                }
            }
        }
        /// <summary>
        /// returns teh blendfunction for pressed buttons
        /// </summary>
        public BlendFunction PressedBlendFunction
        {
            get
            {
                return pressedBlendFunction;
            }
            set
            {
                if (value != null)
                {
                    this.pressedBlendFunction = value;
                }
            }
        }
        /// <summary>
        /// returns teh blendfunction that is used when the buttons is not enabled
        /// </summary>
        public BlendFunction DisabledBlendFunction
        {
            get
            {
                return disabledBlendFunction;
            }
            set
            {
                if (value != null)
                {
                    this.disabledBlendFunction = value;
                }
            }
        }
        /// <summary>
        /// returns teh blendfunction that is used for the text
        /// </summary>
        public BlendFunction TextBlendFunction
        {
            get
            {
                return textBlendFunction;
            }
            set
            {
                if (value != null)
                {
                    this.textBlendFunction = value;
                }
            }
        }
        /// <summary>
        /// gets and sets the property for the background filtering
        /// </summary>
        public bool FilterBackground
        {
            get
            {
                return filterBackground;
            }
            set
            {
                this.filterBackground = value;
            }
        }
        /// <summary>
        /// gets and sets the color of the text
        /// </summary>
        public GAPIcolor TextColor
        {
            get
            {
                return this.enabledColor;
            }
            set
            {
                if (value != null)
                {
                    this.enabledColor = value;
                }
            }
        }
        /// <summary>
        /// gets and sets the color of the text
        /// </summary>
        public GAPIcolor PressedTextColor
        {
            get
            {
                return this.pressedColor;
            }
            set
            {
                if (value != null)
                {
                    this.pressedColor = value;
                }
            }
        }
        /// <summary>
        /// gets and sets the color of the text
        /// </summary>
        public GAPIcolor DisabledTextColor
        {
            get
            {
                return this.disabledColor;
            }
            set
            {
                if (value != null)
                {
                    this.disabledColor = value;
                }
            }
        }
        /// <summary>
        /// gets and sets the font of the text in the picture button
        /// </summary>
        public GAPIFont TextFont
        {
            get
            {
                return this.gFont;
            }
            set
            {
                this.gFont = value;
            }
        }

        // CONSTRUCTOR: ----------------------------------------------------------------------------------

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="unpressed">the image to display when the button is unpressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="pressed">the image to display when the button is pressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="bounds">bounds of the button inside its parent</param>
        /// <param name="parent">the parent control</param>
        public PictureButton(GAPIimage unpressed, GAPIimage pressed, System.Drawing.Rectangle bounds, System.Windows.Forms.Control parent) : base()
        {
            this.backgroundImage = unpressed;
            // Images are resized to the bounds' size when they differ, so both images always match
            // the button. The cast to ushort means bounds must be 0..65535 in size.
            if (this.backgroundImage.Width != bounds.Width || this.backgroundImage.Height != bounds.Height)
            {
                this.backgroundImage = this.backgroundImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.pressedImage = pressed;
            // The pressed image is checked against the bounds separately, so the two source images
            // may differ in size from each other.
            if (this.pressedImage.Width != bounds.Width || this.pressedImage.Height != bounds.Height)
            {
                this.pressedImage = this.pressedImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.Bounds = bounds;
            // In this constructor the screen position is taken to be the same as the
            // parent-relative bounds; this is only correct when the parent sits at the screen
            // origin.
            this.absoluteBounds = bounds;
            this.Parent = parent;
            // The font comes from the resource manager under a fixed key; the cast fails if that
            // resource is not a GAPIFont.
            gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
            this.enabledColor = new GAPIcolor(new ushort[] { 65535 });
            this.disabledColor = new GAPIcolor(new ushort[] { 6339 });
            this.pressedColor = new GAPIcolor(new ushort[] { 65472 });
            this.buttonBlendFunction = BlendFunctions.solid;
            // Pressed and unpressed states start with the same blend function object.
            this.pressedBlendFunction = this.buttonBlendFunction;
            this.disabledBlendFunction = BlendFunctions.blend;
            this.textBlendFunction = BlendFunctions.XOR;
            daText = "";
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="unpressed">the image to display when the button is unpressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="pressed">the image to display when the button is pressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="bounds">bounds of the button inside its parent</param>
        /// <param name="parent">the parent control</param>
        /// <param name="absoluteBounds">bounds of the button on the screen</param>
        public PictureButton(GAPIimage unpressed, GAPIimage pressed, System.Drawing.Rectangle bounds, System.Windows.Forms.Control parent, System.Drawing.Rectangle absoluteBounds) : base()
        {
            this.backgroundImage = unpressed;
            if (this.backgroundImage.Width != bounds.Width || this.backgroundImage.Height != bounds.Height)
            {
                this.backgroundImage = this.backgroundImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.pressedImage = pressed;
            if (this.pressedImage.Width != bounds.Width || this.pressedImage.Height != bounds.Height)
            {
                this.pressedImage = this.pressedImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.Bounds = bounds;
            this.Parent = parent;
            this.absoluteBounds = absoluteBounds;
            gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
            this.enabledColor = new GAPIcolor(new ushort[] { 65535 });
            this.disabledColor = new GAPIcolor(new ushort[] { 6339 });
            this.pressedColor = new GAPIcolor(new ushort[] { 65472 });
            this.buttonBlendFunction = BlendFunctions.solid;
            this.pressedBlendFunction = this.buttonBlendFunction;
            this.disabledBlendFunction = BlendFunctions.blend;
            this.textBlendFunction = BlendFunctions.XOR;
            daText = "";
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="unpressed">the image to display when the button is unpressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="pressed">the image to display when the button is pressed. Images whose size differs from the bounds are resized.</param>
        /// <param name="bounds">bounds of the button inside its parent</param>
        /// <param name="gFont">the font the text to write should use.</param>
        /// <param name="text">a text in the centered middle of the picture button.</param>
        /// <param name="parent">the parent window</param>
        public PictureButton(GAPIimage unpressed, GAPIimage pressed, System.Drawing.Rectangle bounds, GAPIFont gFont, String text, Control parent) : base()
        {
            this.backgroundImage = unpressed;
            if (this.backgroundImage.Width != bounds.Width || this.backgroundImage.Height != bounds.Height)
            {
                this.backgroundImage = this.backgroundImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.pressedImage = pressed;
            if (this.pressedImage.Width != bounds.Width || this.pressedImage.Height != bounds.Height)
            {
                this.pressedImage = this.pressedImage.getResizedImage((ushort)bounds.Width, (ushort)bounds.Height);
            }
            this.Bounds = bounds;
            this.Parent = parent;
            // Screen bounds are computed once here; moving the parent later leaves absoluteBounds
            // stale.
            this.absoluteBounds = parent.RectangleToScreen(bounds);
            this.gFont = gFont;
            this.enabledColor = new GAPIcolor(new ushort[] { 65535 });
            this.disabledColor = new GAPIcolor(new ushort[] { 6339 });
            this.pressedColor = new GAPIcolor(new ushort[] { 65472 });
            this.filterBackground = true;
            this.buttonBlendFunction = BlendFunctions.solid;
            this.pressedBlendFunction = this.buttonBlendFunction;
            this.disabledBlendFunction = BlendFunctions.blend;
            this.textBlendFunction = BlendFunctions.XOR;
            daText = text;
        }
        // --------------------------------------------------------------------------------------------------------------
        
			
        /// <summary>
        /// a mouse click down sets the button to pressed and writes the description
        /// </summary>
        /// <param name="e">has no meaning for us...</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing the button shows its description on a BackgroundPanel parent. The
            // description may be null.
            this.pressed = true;
            if (this.Parent != null && this.Parent is BackgroundPanel)
            {
                ((BackgroundPanel)this.Parent).showDescription(this.description);
            }
            this.paintToScreen();
            base.OnMouseDown (e);
        }
        /// <summary>
        /// a mouse click event sets the button to unpressed
        /// </summary>
        /// <param name="e">has no meaning for us...</param>
        protected override void OnClick(EventArgs e)
        {
            // The click, not the mouse-up, releases the pressed look.
            this.pressed = false;
            this.paintToScreen();
            base.OnClick (e);
        }
        /// <summary>
        /// the mouse move event set the button pressed if the mouse goes over it
        /// </summary>
        /// <param name="e">has no meaning for us...</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The mouse point is converted to parent coordinates, so that it can be tested against
            // Bounds.
            if (!this.Bounds.Contains(e.X + this.Left, e.Y + this.Top))
            {
                // Leaving the button releases the mouse capture, and the button is redrawn even if
                // it was not pressed.
                this.pressed = false;
                this.Capture = false;
                this.paintMe();
                this.display();
            }
            else if (!this.pressed)
            {
                // Entering the button marks it pressed and captures the mouse, so a later move
                // outside is still received and can release it.
                this.pressed = true;
                this.Capture = true;
                if (this.Parent != null && this.Parent is BackgroundPanel)
                {
                    ((BackgroundPanel)this.Parent).showDescription(this.description);
                }
                this.paintToScreen();
            }
            base.OnMouseMove (e);
        }
        /// <summary>
        /// paints the border and th background of the button and if enabled and selected the text on top
        /// </summary>
        protected override void paintMe()
        {
            // When the parent can repaint, the area under the button is restored first, so that
            // blended or partly transparent images do not build up on each other.
            if (this.Parent != null && this.Parent is IRepaintable)
            {
                ((IRepaintable)this.Parent).repaint(this.absoluteBounds);
            }
            // The height and width tests skip drawing empty images. An enabled but pressed button
            // uses the pressed image; a disabled button that is pressed also draws the pressed
            // image, not the disabled one.
            if (this.pressed && this.pressedImage.Height > 0)
            {
                GAPIwrap.drawPic(pressedImage, (ushort)this.absoluteBounds.X, (ushort)this.absoluteBounds.Y, (ushort)this.absoluteBounds.Width, (ushort)this.absoluteBounds.Height, true, pressedBlendFunction);
            }
            else if (this.Enabled && !this.pressed && this.backgroundImage.Height > 0)
            {
                GAPIwrap.drawPic(backgroundImage, (ushort)this.absoluteBounds.X, (ushort)this.absoluteBounds.Y, (ushort)this.absoluteBounds.Width, (ushort)this.absoluteBounds.Height, true, this.buttonBlendFunction);
            }
            else if (!this.Enabled && this.backgroundImage.Width > 0)
            {
                GAPIwrap.drawPic(backgroundImage, (ushort)this.absoluteBounds.X, (ushort)this.absoluteBounds.Y, (ushort)this.absoluteBounds.Width, (ushort)this.absoluteBounds.Height, true, this.disabledBlendFunction);
            }
            if (daText.Length > 0)
            {
                // write text
                // if not yet computed!
                if (this.textPosX == NOT_YET_COMPUTED)
                {
                    Size s = gFont.measureString(daText);
                    // Centres the text in the button. For example, X 100, width 80 and text width
                    // 30 give 100 + 40 - 15 = 125.
                    textPosX = (ushort)(this.absoluteBounds.X + (int)(this.absoluteBounds.Width / 2) - (int)(s.Width / 2));
                    // Top is parent-relative while the rest of the sum is in screen coordinates,
                    // so this clamp compares values in different coordinate systems.
                    textPosY = (ushort) Math.Max(this.absoluteBounds.Y + (int)(this.absoluteBounds.Height / 2) - (int) (s.Height / 2), this.Top);
                }
                // dependent upon enabled state draw button
                if (!this.Enabled)
                {
                    // lock(daText) locks on the string instance, which setText replaces, so a
                    // thread waiting on the old string can end up working with the new one.
                    lock (daText) { GAPIwrap.drawString(daText, gFont, disabledColor.Color, disabledBlendFunction, (int)textPosX, (int)textPosY, absoluteBounds); }
                }
                else if (this.pressed)
                {
                    // The pressed text is shifted one pixel down and to the right; the ushort cast
                    // wraps at 65535.
                    lock (daText) { GAPIwrap.drawString(daText, gFont, pressedColor.Color, textBlendFunction, (int)(ushort)(textPosX + 1), (int)(ushort)(textPosY + 1), absoluteBounds); }
                }
                else
                {
                    lock (daText) { GAPIwrap.drawString(daText, gFont, enabledColor.Color, textBlendFunction, (int)textPosX, (int)textPosY, absoluteBounds); }
                }
            }
        }
        /// <summary>
        /// this updates the animations of the two pictures displayed.
        /// </summary>
        public void update()
        {
            this.pressedImage.proceedAnimation();
            this.backgroundImage.proceedAnimation();
        }
        /// <summary>
        /// sets the text for that button. can be empty, but no null-reference
        /// </summary>
        /// <param name="nuText">the new text</param>
        public void setText(String nuText)
        {
            // The position is reset so that the new text is centred again at the next paint.
            // nuText must not be null, since the next lock and paint would fail on it.
            lock (daText)
            {
                this.daText = nuText;
                this.textPosX = NOT_YET_COMPUTED;
            }
        }
        /// <summary>
        /// this always reports an empty string since an GAPI picture button cannot manage label texts
        /// </summary>
        public override string Text
        {
            get
            {
                // Text always returns an empty string, so the drawn label can only be set and read
                // through setText and daText.
                return "";
            }
        }
        /// <summary>
        /// allows to access the current description of that button
        /// </summary>
        /// <returns>a description text. can be an empty string or null!</returns>
        public String getDescription()
        {
            return this.description;
        }
        /// <summary>
        /// allows to set the current description of that button
        /// </summary>
        /// <param name="nuDescription">the new description. Can be an empty string or null!</param>
        public void setDescription(String nuDescription)
        {
            this.description = nuDescription;
        }
    }
}
