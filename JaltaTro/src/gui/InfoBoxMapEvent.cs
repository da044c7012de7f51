/*
 * An info panel for a single map event at a fixed screen position. It shows a 30x30 thumbnail with
 * a gray frame on the left and a borderless, uncoloured description text box on the right, inside
 * a gray outline. setInfo loads an event. paintMe has the owning GameInputPanel repaint the
 * panel's area, then draws over it. All IRepaintable calls are forwarded to that panel, so the
 * text box child takes its background directly from it.
 */
namespace JaltaTro.gui
{
    public class InfoBoxMapEvent : JaltaTro.gapiControls.GapiControl, JaltaTro.gapiControls.IRepaintable
    {

        #region Members
        GameInputPanel daddy;
        GAPIFont gFont;
        MapEvent mapEvent;
        GAPIimage mePic;
        Coordinate mePicPosition = new Coordinate(64, 254);
        System.Drawing.Rectangle textFrame = new System.Drawing.Rectangle(96, 254, 110, 63);
        gapiControls.GapiTextBox descriptionBox;
        #endregion

        #region Constructor
        public InfoBoxMapEvent(GameInputPanel daddy)
        {
            this.daddy = daddy;
            gFont = (GAPIFont)RessourceManager.getRessource("Font:default_6");
            // Both rectangles are the same 146x67 box, one relative to the parent and one on
            // screen.
            Bounds = new System.Drawing.Rectangle(62, 12, 146, 67);
            absoluteBounds = new System.Drawing.Rectangle(62, 252, 146, 67);
            descriptionBox = new gapiControls.GapiTextBox(new System.Drawing.Rectangle(36, 2, 106, 61), new System.Drawing.Rectangle(98, 255, 106, 61));
            descriptionBox.DrawTextCentered = false;
            descriptionBox.TextFont = (GAPIFont)RessourceManager.getRessource("Font:default_6");
            descriptionBox.HasBorder = false;
            descriptionBox.UseBackColor = false;
            descriptionBox.TextBlendFunction = BlendFunctions.solid;
            descriptionBox.Parent = this;
        }
        #endregion
        #region Methods
        /// <summary>
        /// nuMapEvent must not be null. The image is scaled to 30x30 once here rather than on every
        /// paint, and nothing is redrawn until the next paint.
        /// </summary>
        public void setInfo(MapEvent nuMapEvent)
        {
            mapEvent = nuMapEvent;
            mePic = nuMapEvent.Image.getResizedImage(30, 30);
            descriptionBox.setText(mapEvent.Description);
        }
        protected override void paintMe()
        {
            daddy.repaint(absoluteBounds);
            if (mapEvent != null)
            {
                GAPIwrap.drawPic(mePic, (ushort)mePicPosition.X, (ushort)mePicPosition.Y, true);
                GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, (ushort)mePicPosition.X, (ushort)mePicPosition.Y,
                    (ushort)30, (ushort)30);
                GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, textFrame);
            }
            else
            {
                // With no event loaded, the thumbnail area is filled with gray using the additive
                // fill as a placeholder, and no text frame is drawn.
                GAPIwrap.fillRectangleTransAdd(GAPIcolor.Gray.Color, (ushort)mePicPosition.X, (ushort)mePicPosition.Y,
                (ushort)30, (ushort)30);
            }

            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, absoluteBounds);

        }

        public void repaint(System.Drawing.Rectangle thisArea)
        {
            daddy.repaint(thisArea);
        }

        /// <summary>
        /// Always true, so the description box treats this panel as a static background source.
        /// </summary>
        public bool isStatic()
        {
            return true;
        }

        public GAPIimage getBackgroundFor(System.Drawing.Rectangle rect)
        {
            return daddy.getBackgroundFor(rect);
        }
        #endregion
    }
}
