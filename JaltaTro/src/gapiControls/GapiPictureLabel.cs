/*
 * Shows a single picture in a fixed rectangle, optionally scaled to fit, with an optional filled
 * background and a border. The Image setter and the AutoResize setter both resize to
 * absoluteBounds, so the stored picture already has its final size when paintMe draws it. paintMe
 * first asks an IRepaintable parent to restore the area underneath. It then draws normally when
 * enabled, or through disabledBlendFunction when disabled. update advances the picture's animation
 * for the animator.
 */
using System;
using System.Drawing;
namespace JaltaTro.gapiControls
{
    public class GapiPictureLabel : GapiControl, IAnimatable
    {
        protected GAPIimage daImage;
        /// <summary>
        /// Applied to the fill, the picture and the border while the control is disabled.
        /// </summary>
        protected BlendFunction disabledBlendFunction = BlendFunctions.blend;
        protected Boolean useBackGround;
        protected GAPIcolor borderColor = GAPIcolor.Black;
        protected GAPIcolor backGroundColor = GAPIcolor.Black;
        protected Boolean drawBorder = true;
        protected Boolean autoResizes = true;
        protected Object tag;

        public Boolean AutoResize
        {
            get { return this.autoResizes; }
            set
            {
                // Turning resizing on resizes the current picture at once; turning it off keeps
                // its present size, so an earlier resize is not undone.
                if (value && this.daImage != null)
                {
                    this.daImage = this.daImage.getResizedImage(
                        (UInt16)this.absoluteBounds.Width,
                        (UInt16)this.absoluteBounds.Height);
                }
                this.autoResizes = value;
            }
        }

        public GAPIcolor BackGroundColor
        {
            get { return this.backGroundColor; }
            set { this.backGroundColor = value; }
        }

        public Boolean UseBackGround
        {
            get { return this.useBackGround; }
            set { this.useBackGround = value; }
        }

        public Boolean DrawBorder
        {
            get { return drawBorder; }
            set { drawBorder = value; }
        }

        public GAPIcolor BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        public GAPIimage Image
        {
            get { return daImage; }
            set
            {
                if (value == null)
                {
                    this.daImage = null;
                }
                else if (autoResizes)
                {

                    // Resized to the on-screen size held in absoluteBounds rather than to Bounds.
                    this.daImage = value.getResizedImage((UInt16)this.absoluteBounds.Width,
                        (UInt16)this.absoluteBounds.Height);
                }
                else
                {
                    this.daImage = value;
                }
            }
        }

        public GapiPictureLabel(Rectangle bounds, Rectangle absoluteBounds)
        {
            this.Bounds = bounds;
            this.absoluteBounds = absoluteBounds;
        }

        #region control methods

        public void update()
        {
            if (daImage!= null)
            {
                daImage.proceedAnimation();
            }
        }

        protected override void paintMe()
        {
            // Restores the parent's pixels under the label first, so transparent parts of the
            // picture do not keep traces of earlier frames.
            if (this.Parent is IRepaintable)
            {
                ((IRepaintable)this.Parent).repaint(absoluteBounds);
            }
            if (this.Enabled)
            {
                // The rectangle is filled when there is no picture to cover it or when a
                // background is requested.
                if (daImage == null || useBackGround)
                {
                    GAPIwrap.fillRectangle(0, (UInt16)absoluteBounds.X,
                        (UInt16)absoluteBounds.Y, (UInt16)absoluteBounds.Width, (UInt16)absoluteBounds.Height);
                }
                if (daImage != null)
                {
                    GAPIwrap.drawPic(daImage, absoluteBounds.X, absoluteBounds.Y, true, this.absoluteBounds);
                }
                if (drawBorder)
                {
                    GAPIwrap.drawRectangle(borderColor.Color, absoluteBounds);
                }
            }
            else
            {
                if (daImage == null || useBackGround)
                {
                    GAPIwrap.fillRectangle(0, this.disabledBlendFunction, (UInt16)absoluteBounds.X,
                        (UInt16)absoluteBounds.Y, (UInt16)absoluteBounds.Width, (UInt16)absoluteBounds.Height);
                }
                if (daImage != null)
                {
                    GAPIwrap.drawPic(daImage, absoluteBounds.X, absoluteBounds.Y,
                        true, this.disabledBlendFunction, this.absoluteBounds);
                }
                if (drawBorder)
                {
                    // Disabled border: the border colour is mixed with gray through the same blend
                    // function.
                    GAPIwrap.drawRectangle(this.disabledBlendFunction(GAPIcolor.Gray.Color, 
                        borderColor.Color), absoluteBounds);
                }
            }
        }
        #endregion
    }
}
