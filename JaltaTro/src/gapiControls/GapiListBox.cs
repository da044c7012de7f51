/*
 * A scrollable list control drawn through GAPIwrap. Items are painted one row per font height
 * inside a text area, shifted by scrollOffset; the offset is 0 at the top and becomes negative as
 * the list scrolls down. The right strip holds up and down buttons and a slider track. Pressing in
 * the strip drags the slider directly, while dragging in the list selects rows and, near the top
 * or bottom edge, starts automatic scrolling. Edge dragging and the buttons only set a direction
 * flag; update, registered with the Animator in the constructor, applies SCROLL_SPEED on each
 * tick.
 */
using System;
using System.Drawing;
using System.Collections;

namespace JaltaTro.gapiControls {
    public class GapiListBox:GapiControl, IRepaintable, IAnimatable {
        protected enum Scrolling : byte { none=0, up=1, down=2 }

        public event IndexChangedHandler IndexChanged;

        /// <summary>
        /// Width of the right strip; the text and background areas stop this far before the right
        /// edge.
        /// </summary>
        protected const ushort SCROLL_BAR_WIDTH = 20;
        /// <summary>
        /// Distance from the control's top or bottom edge within which a drag starts automatic
        /// scrolling.
        /// </summary>
        protected const ushort AUTO_SCROLL_HEIGHT = 8;
        protected const ushort TEXT_MARGIN = 3;
        /// <summary>
        /// Pixels scrollOffset changes on each update tick while scrolling.
        /// </summary>
        protected const ushort SCROLL_SPEED = 10;
        
        protected PictureButton upButton;
        protected PictureButton downButton;

        protected ArrayList items;
        /// <summary>
        /// SelectedTag reads this list at selectedIndex, the same index used for items.
        /// </summary>
        protected ArrayList tags;
        /// <summary>
        /// -1 means nothing is selected; both setters map any out-of-range value to -1.
        /// </summary>
        protected int selectedIndex;

        protected Rectangle textRectangle;
        protected Rectangle backgroundRectangle;
        protected GAPIimage backGround;
        protected Rectangle scrollBarRectangle;

        protected GAPIcolor textColor;
        protected GAPIcolor backgroundColor;
        protected GAPIcolor highlightColor;
        protected GAPIFont gFont;
        protected BlendFunction textBlendFunction;
        protected BlendFunction backgroundBlendFunction;
        protected BlendFunction solidPainting;

        protected GAPIimage sliderPic;
        protected GAPIimage sliderPicPressed;
        /// <summary>
        /// Vertical shift of the rows. 0 shows the first row at the top; values go down to
        /// textRectangle.Height minus the total row height.
        /// </summary>
        protected int scrollOffset;

        public BlendFunction BackBlendFunction {
            get { return backgroundBlendFunction; }
            set { backgroundBlendFunction = value; }
        }

        /// <summary>
        /// True between MouseDown and MouseUp; MouseMove ignores the pointer otherwise.
        /// </summary>
        protected bool mousePressed;
        /// <summary>
        /// Set when a press starts in the scroll strip; dragging then moves the slider instead of
        /// the selection.
        /// </summary>
        protected bool directScroll;
        /// <summary>
        /// Direction that update applies on each tick; none stops scrolling.
        /// </summary>
        protected Scrolling scrolling;
        
        public object SelectedItem {
            get {
                if(selectedIndex<0){ return null; }
                return items[selectedIndex]; 
            }
        }
        public object SelectedTag
        {
            get
            {
                if (selectedIndex < 0) { return null; }
                return tags[selectedIndex];
            }
        }
        /// <summary>
        /// Returns a new array, so editing it does not change the list.
        /// </summary>
        public object[] Items {
            get {
                object[] erg = new object[items.Count];
                for(int i=0; i<erg.Length; i++){
                    erg[i] = items[i];
                }
                return erg;
            }
            // Replacing all items can shrink the list, so the selection and offset are clamped
            // afterwards.
            set { items.Clear(); items.AddRange(value); clampToItems(); }
        }
        public object[] Tags
        {
            get
            {
                object[] erg = new object[tags.Count];
                for (int i = 0; i < tags.Count; i++)
                {
                    erg[i] = tags[i];
                }
                return erg;
            }
            // No clamping here: the selection and offset depend only on items.
            set { tags.Clear(); tags.AddRange(value); }
        }
        
        public int SelectedIndex {
            get { return selectedIndex; }
            set {
                // Example: with 5 items, 7 or -3 both give -1, and 4 is kept.
                if (value < 0 || value >= items.Count) { selectedIndex = -1; }
                else { selectedIndex = value; }
            }
        }

        public GapiListBox(Rectangle bounds) {
            Bounds = bounds;
            absoluteBounds = bounds;
        
            items = new ArrayList();
            tags = new ArrayList();
            gFont = (GAPIFont) RessourceManager.getRessource("Font:default");
            textBlendFunction = BlendFunctions.XOR;
            backgroundBlendFunction = BlendFunctions.AND;
            solidPainting = BlendFunctions.solid;
            textColor = GAPIcolor.White;
            backgroundColor = GAPIcolor.BlackGray;
            highlightColor = GAPIcolor.Yellow;
            
            scrollOffset = 0;
            selectedIndex = -1;

            // Inset by TEXT_MARGIN on both sides and one pixel at top and bottom, ending before
            // the scroll strip.
            textRectangle = new Rectangle(bounds.X + TEXT_MARGIN, bounds.Y + 1, 
                (ushort)(Width - 2 * TEXT_MARGIN - SCROLL_BAR_WIDTH), bounds.Height - 2);
            backgroundRectangle = new Rectangle(Bounds.X, Bounds.Y, 
                Bounds.Width - SCROLL_BAR_WIDTH, Bounds.Height);
            // Slider track: the part of the strip between the 25-pixel-high up and down buttons.
            scrollBarRectangle = new Rectangle(
                Bounds.Right - SCROLL_BAR_WIDTH, Bounds.Y + 25, SCROLL_BAR_WIDTH, Bounds.Height-50);
            upButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:scrollUp"),
                                         (GAPIimage)RessourceManager.getRessource("Image:scrollUp_pressed"),
                                         new Rectangle(bounds.Right- SCROLL_BAR_WIDTH, 
                                         bounds.Top, SCROLL_BAR_WIDTH, 25), this);
            upButton.setText("");
            upButton.setDescription("");
            // Holding a button sets the scroll direction and releasing clears it; the Click
            // handlers do nothing.
            upButton.MouseDown += new System.Windows.Forms.MouseEventHandler(upButton_MouseDown);
            upButton.MouseUp += new System.Windows.Forms.MouseEventHandler(upButton_MouseUp);
            upButton.Click += new EventHandler(upButton_Click);

            downButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:scrollDown"),
                                           (GAPIimage)RessourceManager.getRessource("Image:scrollDown_pressed"),
                                         new Rectangle(bounds.Right - SCROLL_BAR_WIDTH, 
                                         bounds.Bottom-25, SCROLL_BAR_WIDTH, 25), this);
            downButton.setText("");
            downButton.setDescription("");
            downButton.MouseDown += new System.Windows.Forms.MouseEventHandler(downButton_MouseDown);
            downButton.MouseUp += new System.Windows.Forms.MouseEventHandler(downButton_MouseUp);
            downButton.Click += new EventHandler(downButton_Click);
            
            sliderPic = (GAPIimage)RessourceManager.getRessource("Image:verticalSlider");
            sliderPicPressed = (GAPIimage)RessourceManager.getRessource("Image:verticalSlider_pressed");
            
            MouseDown += new System.Windows.Forms.MouseEventHandler(GapiListBox_MouseDown);
            MouseMove += new System.Windows.Forms.MouseEventHandler(GapiListBox_MouseMove);
            MouseUp += new System.Windows.Forms.MouseEventHandler(GapiListBox_MouseUp);
            
            // Dispose removes this registration with the same arguments.
            Animator.animateMe(this, 0, false);
        }

        public void addItem(object nuEntry) { items.Add(nuEntry); }
        public void addItems(ICollection nuEntries) { items.AddRange(nuEntries); }

        public void addTag(object nuTag) { tags.Add(nuTag); }
        public void addTags(ICollection nuTags) { tags.AddRange(nuTags); }

        public void removeItem(object item) { items.Remove(item); clampToItems(); }

        /// <summary>
        /// Pulls the selection and offset back into range after the item count drops. Example: text
        /// height 100, font height 20, 3 items: minOffset = min(0, 100 - 60) = 0, so the list snaps
        /// to the top; with 8 items, minOffset = -60. An empty list leaves the selection at -1.
        /// </summary>
        private void clampToItems() {
            if (selectedIndex >= items.Count) { selectedIndex = items.Count - 1; }
            int minOffset = Math.Min(0, textRectangle.Height - items.Count * gFont.getHeight());
            if (scrollOffset < minOffset) { scrollOffset = minOffset; }
        }
        
        public int getIndex() { return selectedIndex; }
        /// <summary>
        /// Same rule as the SelectedIndex setter. Unlike a mouse selection, it does not raise
        /// IndexChanged.
        /// </summary>
        public void setSelectedIndex(int nuIndex) {
            if (nuIndex < 0 || nuIndex >= items.Count) { selectedIndex = -1; }
            else { selectedIndex = nuIndex; }
        }
        
        public bool isStatic() { return true; }
        /// <summary>
        /// Returns the parent's background for r with backgroundColor blended into every pixel by
        /// backgroundBlendFunction.
        /// </summary>
        public GAPIimage getBackgroundFor(Rectangle r) {
            GAPIimage ersatz = ((IRepaintable)Parent).getBackgroundFor(r);
            for(int i=0; i<ersatz.Image.Length; i++){
                ersatz.Image[i] = backgroundBlendFunction(ersatz.Image[i],backgroundColor.Color);
            }
            return ersatz;
        }
        
        /// <summary>
        /// These empty overrides stop Windows Forms painting; all drawing happens in paintMe.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) { }
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            Animator.stopMyAnimation(this, 0);
            base.Dispose(disposing);
        }

        protected override void paintMe() {
            //draw background
            ((IRepaintable)Parent).repaint(backgroundRectangle);
            GAPIwrap.fillRectangle(backgroundColor.Color, backgroundBlendFunction, 
                                    backgroundRectangle);

            //draw scrollbar
            ((IRepaintable)Parent).repaint(scrollBarRectangle);
            GAPIwrap.fillRectangle(backgroundColor.Color, backgroundBlendFunction, 
                                        scrollBarRectangle);
            GAPIwrap.drawLine(highlightColor.Color, 
                                (ushort)(scrollBarRectangle.X+2), 
                                (ushort)(scrollBarRectangle.Y+4),
                                0, scrollBarRectangle.Height-8);
            
            //draw slider
            if (items.Count * gFont.getHeight() <= textRectangle.Height) {
                if(directScroll){
                    GAPIwrap.drawPic(sliderPicPressed, (ushort)scrollBarRectangle.X, (ushort)scrollBarRectangle.Y,
                                    (ushort)scrollBarRectangle.Width, (ushort)10, true, solidPainting);
                }
                else{
                    GAPIwrap.drawPic(sliderPic, (ushort)scrollBarRectangle.X, (ushort)scrollBarRectangle.Y, 
                                    (ushort)scrollBarRectangle.Width, (ushort)10, true, solidPainting);
                }
            } else if (directScroll) {
                // Maps the offset onto the track: offset 0 puts the slider at the top, and the
                // minimum offset puts it Height - 10 lower. Example: overflow 100, track 150,
                // offset -50 places it (50 / 100) * 140 = 70 pixels down.
                GAPIwrap.drawPic(sliderPicPressed, (ushort)scrollBarRectangle.X, 
                    (ushort)(scrollBarRectangle.Y - 
                        (float)scrollOffset / (float)(items.Count * gFont.getHeight() - textRectangle.Height) * (scrollBarRectangle.Height - 10)),
                    (ushort)scrollBarRectangle.Width, (ushort)10, true, solidPainting);
            } else {
                GAPIwrap.drawPic(sliderPic, (ushort)scrollBarRectangle.X,
                    (ushort)(scrollBarRectangle.Y - 
                        (float)scrollOffset / (float)(items.Count * gFont.getHeight() - textRectangle.Height) * (scrollBarRectangle.Height - 10)), 
                    (ushort)scrollBarRectangle.Width, (ushort)10, true, solidPainting);
            }
            
            //draw text
            for(int i=0; i<items.Count; i++){
                // The highlight is clipped to the text area, so a selected row that is partly
                // scrolled out shows only its visible part.
                if(i == selectedIndex){
                    int y1 = Math.Max(textRectangle.Y + scrollOffset + i*gFont.getHeight(), textRectangle.Y);
                    int y2 = Math.Min(textRectangle.Y + scrollOffset + (i+1)*gFont.getHeight(), textRectangle.Bottom);
                    if(y2-y1 > 0){
                        GAPIwrap.fillRectangle( highlightColor.Color, 
                                                (ushort)textRectangle.X, (ushort)y1,
                                                (ushort)textRectangle.Width, (ushort)(y2-y1));
                    }
                }
                GAPIwrap.drawString( items[i].ToString(), gFont, textColor.Color, textBlendFunction,
                                            (ushort)textRectangle.X, (ushort)(textRectangle.Y + scrollOffset + i * gFont.getHeight()),
                                            textRectangle);
            }
        }

        /// <summary>
        /// Converts a control-relative y to a row by undoing the scroll. Example: font height 20,
        /// offset -40, y 25 gives (40 + 25) / 20 = 3. Positions past either end clamp to the first
        /// or last row; an empty list gives -1.
        /// </summary>
        protected int computeIndex(int yCoord) {
            if (items.Count <= 0) {
                return -1;
            }
            int idx = ((-scrollOffset) + yCoord) / gFont.getHeight();

            if (idx >= items.Count) { idx = items.Count - 1; }
            if (idx < 0) { idx = 0; }

            return idx;
        }

        /// <summary>
        /// Raised from the mouse handlers only when the selected row actually changes.
        /// </summary>
        public virtual void OnIndexChanged() {
            if (IndexChanged != null) {
                IndexChanged();
            }
        }

        #region Repaintable Members

        /// <summary>
        /// Repaints with the parent's background plus this list's tint, matching the background
        /// drawn by paintMe.
        /// </summary>
        public void repaint(Rectangle thisArea) {
            ((IRepaintable)Parent).repaint(thisArea);
            GAPIwrap.fillRectangle(backgroundColor.Color, backgroundBlendFunction, thisArea);
        }
        #endregion

        private void GapiListBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (!mousePressed) { return; }
            if(directScroll){
                if(items.Count * gFont.getHeight() > textRectangle.Height){
                    // y is measured from 30 pixels below the top: 25 for the up button plus 5,
                    // which puts the pointer on the middle of the 10-pixel slider. It is then
                    // clamped to the track.
                    int y = (e.Y - 30);
                    if (y < 0) { y = 0; }
                    else if (y > scrollBarRectangle.Height - 10) {
                        y = scrollBarRectangle.Height - 10;
                    }
                    // The inverse of the slider drawing: y 0 gives offset 0, and the track end
                    // gives the minimum offset.
                    scrollOffset = -(int)((float)y / (float) (scrollBarRectangle.Height - 10) 
                        * (items.Count * gFont.getHeight() - textRectangle.Height));
                    paintToScreen();
                }
            }
            else{
                // Near an edge, the drag only sets a direction and update scrolls while the
                // pointer stays there. Elsewhere, the row under the pointer becomes the selection.
                if (e.Y < AUTO_SCROLL_HEIGHT) {
                    scrolling = Scrolling.up;
                } else if (e.Y > Height - AUTO_SCROLL_HEIGHT) {
                    scrolling = Scrolling.down;
                } else {
                    if (scrolling != Scrolling.none) { scrolling = Scrolling.none; }
                    if (computeIndex(e.Y) != selectedIndex) {
                        selectedIndex = computeIndex(e.Y);
                        paintToScreen();
                        OnIndexChanged();
                    }
                }
            }
        }

        private void GapiListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {

            mousePressed = true;
            // A press in the strip jumps the slider to the pointer at once, if the rows overflow.
            if (e.X >= this.Width - SCROLL_BAR_WIDTH) {
                directScroll = true;
                if (items.Count * gFont.getHeight() > textRectangle.Height) {
                    int y = (e.Y - 30);
                    if (y < 0) { y = 0; }
                    else if (y > scrollBarRectangle.Height - 10) {
                        y = scrollBarRectangle.Height - 10;
                    }
                    scrollOffset = -(int)((float)y / (float)(scrollBarRectangle.Height - 10)
                        * (items.Count * gFont.getHeight() - textRectangle.Height));
                }
                // Redraws even when the offset is unchanged, so the pressed slider picture
                // appears.
                paintMe();
            } else {
                if (computeIndex(e.Y) != selectedIndex) {
                    selectedIndex = computeIndex(e.Y);
                    paintToScreen();
                    OnIndexChanged();
                }
            }

        }

        private void GapiListBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Releasing ends any drag and automatic scrolling; after a slider drag it repaints to
            // restore the unpressed slider picture.
            mousePressed = false;
            scrolling = Scrolling.none;
            if (directScroll) {
                directScroll = false;
                paintToScreen();
            }
        }

        /// <summary>
        /// Moves scrollOffset by SCROLL_SPEED in the flagged direction, bounded by 0 at the top and
        /// by textRectangle.Height minus the total row height at the bottom. It repaints only when
        /// the offset changed. Example: font 20, 10 items, text height 100: down steps give -10,
        /// -20 and so on until -100.
        /// </summary>
        public void update() {
            if (scrolling != Scrolling.none) {
                // If the rows fit, scrolling is cancelled. When the rows exactly fill the area,
                // the flag stays set, but both bounds are 0, so nothing moves.
                if (items.Count * gFont.getHeight() < textRectangle.Height) {
                    scrolling = Scrolling.none;
                    return;
                }
                int newOffset;
                if (scrolling == Scrolling.up) {
                    newOffset = Math.Min(scrollOffset + SCROLL_SPEED, 0);
                } else {
                    newOffset = Math.Max(scrollOffset - SCROLL_SPEED,
                        -items.Count * gFont.getHeight() + textRectangle.Height);
                }
                if (scrollOffset != newOffset) {
                    scrollOffset = newOffset;
                    paintToScreen();
                }
            }
        }
        private void downButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            scrolling = Scrolling.down;
        }

        private void upButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            scrolling = Scrolling.up;
        }

        private void upButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            scrolling = Scrolling.none;
        }

        private void downButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            scrolling = Scrolling.none;
        }

        private void downButton_Click(object sender, EventArgs e) {
        }

        private void upButton_Click(object sender, EventArgs e) {
        }

    }
}
