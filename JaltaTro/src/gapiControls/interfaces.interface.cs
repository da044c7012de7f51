using System.Drawing;

namespace JaltaTro.gapiControls
{
    /// <summary>
    /// all repaintable objects are constant in their
    /// state, thus they are only drawn once
    /// </summary>
    public interface IRepaintable
    {
        /// <summary>
        /// updates the current picture to build the gui
        /// basicaly by drawing the actual image parts to parts of the surface
        /// of the work picture
        /// ... could be something like a new picture too
        /// </summary>
        /// <param name="thisArea">rectangle in between the split of the image is made</param>
        void repaint(Rectangle thisArea);
        /// <summary>
        /// returns a constant description whether this should be taken as a fore or background image
        /// </summary>
        bool isStatic(); 
        /// <summary>
        /// returns the background image to be interpolated out for this rectangle
        /// </summary>
        GAPIimage getBackgroundFor(Rectangle rect);
    }
}

namespace JaltaTro
{
    public interface IProgressReceiver
    {
        /// <summary>
        /// a caller will report his percentage according to the
        /// whole image whenever the (partial) image was finished
        /// to be generated
        /// </summary>
        void receiveStatusReport(float percentageComplete, string currentTask);    
    }
}
