using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro.gapiControls
{
    /// <summary>
    /// Base for controls that draw themselves through GAPIwrap onto a back buffer instead of
    /// through Windows painting.
    /// </summary>
    public abstract class GapiControl : Control
    {
        #region Fields

        /// <summary>
        /// Screen coordinates handed to drawingDone. This can differ from Bounds, which is relative
        /// to the parent control.
        /// </summary>
        protected Rectangle absoluteBounds; //!< controls location on screen

        #endregion Fields

        #region Methods

        /// <summary>
        /// to be overwritten, so that the control know how to put itself on
        /// the buffer (one object in some cases, with graphics outside of the
        /// bounds of its rectangle)
        /// </summary>
        protected abstract void paintMe();

        /// <summary>
        /// If redrawing an seperate control is necessary, this is the place for it.
        /// With this method everything is redrawn (transparent background
        /// isn't used anymore).
        /// </summary>
        public void paintToBuffer()
        {
            // The parent paints before its children, so children end up drawn over it. The cast in
            // the loop throws if a child is not a GapiControl.
            paintMe(); // paint yourself onto the buffer
            foreach (GapiControl child in Controls)
                child.paintToBuffer();
            return;
        }

        /// <summary>
        /// redraws everything and takes care of everything...even the display
        /// </summary>
        public void paintToScreen()
        {
            paintToBuffer();
            // Presents only absoluteBounds, so everything drawn outside that rectangle stays
            // unseen until another region is presented.
            display();
        }

        /// <summary>
        /// Calls paintToScreen because it seems we are outside the callers thread.
        /// </summary>
        public void invokePaintToScreen()
        {
            SimpleInvokeDelegate simInvo = new SimpleInvokeDelegate(paintToScreen);
            // BeginInvoke queues the repaint on the thread that owns the control and returns
            // without waiting for it. It needs a created window handle.
            BeginInvoke(simInvo);
        }

        /// <summary>
        /// presents the stuff drawn on the backbuffer to the user
        /// </summary>
        public void display()
        {
            GAPIwrap.drawingDone(absoluteBounds);
        }

        /// <summary>
        /// calls paintMe() because it seems we are outside of the caller-thread
        /// </summary>
        protected void invokePaintMe()
        {
            SimpleInvokeDelegate simInvo = new SimpleInvokeDelegate(paintMe);
            BeginInvoke(simInvo);
        }

        #endregion Methods

        #region nestedTypes

        protected delegate void SimpleInvokeDelegate();
        #endregion nestedTypes

        #region Overwrites
        /// <summary>
        /// Left empty so that Windows paints nothing over the buffer contents.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // we don't want windows to handle updates of the controls
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // keeping windows away from the backbuffer - it won't fuck it up
            // because we keep it to ourselves
        }

        #endregion Overwrites
    }
}
