using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro.gapiControls
{
    public abstract class BackgroundPanel :Control, IRepaintable
    {
        #region Fields

        protected GAPIimage image;
        protected PoRoBa poroba;
        protected GapiTextBox descriptor;

        #endregion Fields

        /// <summary>
        /// Releasing the mouse capture lets the mouse-up go to whatever control is under the
        /// cursor.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Capture = false;
        }

        /// <summary>
        /// Draws the whole panel onto the buffer and then presents all of it. Every child must be a
        /// GapiControl or the cast throws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (image != null)
                GAPIwrap.drawPic(image, 0, 0);
            foreach (GapiControl child in Controls)
                child.paintToBuffer();
            GAPIwrap.drawingDone();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // the backgrounds don't get drawn by windows - keeps graphical glitches away
        }

        #region IRepaintable-members
        /// <summary>
        /// This Background-Panel is completely static - any clients can obtain
        /// its image directly.
        /// </summary>
        /// <returns></returns>
        public virtual bool isStatic()
        {
            return true; // obviously
        }
        

        /// <summary>
        /// Returns the Background Image that is behind a given rectangle.
        /// -ever wanted a function with such an unbelievable stupid name...?
        /// </summary>
        /// <param name="r">the rectangle over which we want to know the background</param>
        /// <returns>the background picture</returns>
        public virtual GAPIimage getBackgroundFor(Rectangle r)
        {
            // Throws if image is null, even though OnPaint allows a null image.
            return image.getPartPic(r);
        }

        /// <summary>
        /// needed to draw
        /// </summary>
        /// <param name="r"></param>
        public void repaint(Rectangle r)
        {
            // Repainting a region redraws only the part of the background that lies inside r.
            GAPIwrap.drawPic(image, 0, 0, false, r);
        }
        #endregion IRepaintable-members

        /// <summary>
        /// shows a descriptive text in the descriptorBox
        /// </summary>
        /// <param name="nuText">the text to be shown</param>
        public void showDescription(string nuText)
        {
            // The text is redrawn only when it actually changes. A null nuText throws here.
            if (descriptor != null && !nuText.Equals(descriptor.getText()))
            {
                descriptor.setText(nuText);
                descriptor.paintToScreen();
            }
        }
    }
}
