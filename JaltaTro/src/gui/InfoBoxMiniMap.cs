/*
 * Draws a scaled overview of the map in a fixed panel and lets the player drag on it to move the
 * board view. computeMiniMap samples one map field per pixel into the cached miniMap picture,
 * using the team's visited and seen state and the characters on the fields. paintMe only draws
 * that picture, so updateMap must be called to refresh it. Mouse down pauses the board; mouse down
 * and mouse move recenter it on the field under the pointer; mouse up resumes it.
 */
using System;
using JaltaTro.gapiControls;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gui
{
    public class InfoBoxMiniMap : GapiControl
    {
        private GameInputPanel daddy;
        private Map map;
        private byte playerTeam;
        private BoardGUI boardGUI;
        private Rectangle mapRectangle;
        private FPint xFactor;
        private FPint yFactor;

        private GAPIimage miniMap;

        public InfoBoxMiniMap(GameInputPanel daddy, Map map, byte playerTeam, BoardGUI boardGUI)
        {
            this.daddy = daddy;
            this.map = map;
            this.playerTeam = playerTeam;
            this.boardGUI = boardGUI;

            // Fixed layout: the picture area sits 3 pixels inside the panel on every side, 140x61
            // inside 146x67.
            this.Bounds = new Rectangle(62, 12, 146, 67);
            this.absoluteBounds = new Rectangle(62, 252, 146, 67);
            this.mapRectangle = new Rectangle(65, 255, 140, 61);

            this.MouseDown += new MouseEventHandler(InfoBoxMiniMap_MouseDown);
            this.MouseMove += new MouseEventHandler(InfoBoxMiniMap_MouseMove);
            this.MouseUp += new MouseEventHandler(InfoBoxMiniMap_MouseUp);

            // create miniMap
            UInt16[] pixels = new UInt16[this.mapRectangle.Width * this.mapRectangle.Height];
            this.miniMap = new GAPIimage(this.mapRectangle.Width, this.mapRectangle.Height, pixels);
            // Fields per pixel. A lower-right X of 280 over 140 pixels gives 2, so pixel column 10
            // shows field 20. The factors use the map size at construction time.
            xFactor = (FPint)map.getLowerRight().X / (FPint)this.mapRectangle.Width;
            yFactor = (FPint)map.getLowerRight().Y / (FPint)this.mapRectangle.Height;
        }

        public void setPlayerTeam(Byte nuTeam)
        {
            this.playerTeam = nuTeam;
        }

        public void updateMap()
        {
            this.computeMiniMap();
        }

        private void computeMiniMap()
        {
            UInt16[] img = this.miniMap.Image;
            // Column-to-field indexes are the same for every row, so they are computed once per
            // refresh.
            int[] xIndeces = new int[mapRectangle.Width];
            int i = 0;
            while (i < mapRectangle.Width)
            {
                xIndeces[i] = (int)((FPint)i * xFactor);
                i++;
            }
            int yIndex;
            int index = 0;
            Charakter testChar;
            for (int y = 0; y < this.mapRectangle.Height; y++)
            {
                yIndex = (int)((FPint)y * yFactor);
                for (i = 0; i < this.mapRectangle.Width; i++)
                {
                    // Fields the team never visited stay transparent.
                    if (!map.getVisited(xIndeces[i], yIndex, this.playerTeam))
                    {
                        img[index] = Constants.TRANSP_COLOR;
                        index++;
                        continue;
                    }
                    if (map.getSeen(xIndeces[i], yIndex, this.playerTeam))
                    {
                        testChar = map.getCharakterAt(xIndeces[i], yIndex);
                        if (testChar != null)
                        {
                            // On seen fields, characters show red for other teams and white for
                            // the player's team; empty fields show the tile's colour.
                            if (testChar.Team != this.playerTeam)
                            {
                                img[index] = GAPIcolor.Red.Color;
                            }
                            else
                            {
                                img[index] = GAPIcolor.White.Color;
                            }
                        }
                        else
                        {
                            img[index] = map.getTileType(xIndeces[i], yIndex).color.FirstColor;
                        }
                    }
                    else
                    {
                        // Visited but not currently seen: the tile colour blended with 0, with no
                        // characters shown.
                        img[index] = BlendFunctions.blend(0,
                            map.getTileType(xIndeces[i], yIndex).color.FirstColor);
                    }
                    // index advances row by row, matching the picture's pixel layout.
                    index++;
                }

            }
        }

        protected override void paintMe()
        {
            daddy.repaint(this.absoluteBounds);
            GAPIwrap.drawPic(this.miniMap, (UInt16)this.mapRectangle.X,(UInt16)this.mapRectangle.Y, true); 
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, this.absoluteBounds);
        }

        void InfoBoxMiniMap_MouseDown(object sender, MouseEventArgs e)
        {
            // The board stays paused for the whole drag and resumes on mouse up.
            this.boardGUI.pause();
            this.executeInput(e.X, e.Y);
            this.boardGUI.paintImmediatly();
        }

        void InfoBoxMiniMap_MouseMove(object sender, MouseEventArgs e)
        {
            this.executeInput(e.X, e.Y);
            this.boardGUI.paintImmediatly();
        }

        void InfoBoxMiniMap_MouseUp(object sender, MouseEventArgs e)
        {
            this.boardGUI.resume();
        }

        private void executeInput(int eX, int eY)
        {
            // Mouse coordinates are relative to the control; they are made absolute only for the
            // hit test against mapRectangle, which is in screen coordinates.
            int relMX = this.absoluteBounds.X + eX;
            int relMY = this.absoluteBounds.Y + eY;

            if (this.mapRectangle.Contains(relMX, relMY))
            {
                // compute coordinates from point
                relMX = eX - (this.mapRectangle.X - this.absoluteBounds.X);
                relMY = eY - (this.mapRectangle.Y - this.absoluteBounds.Y);
                // Example: e.X 13 becomes 10 inside the picture and, with a factor of 2, field
                // column 20.
                this.boardGUI.centerTo(new Coordinate((int)((FPint)relMX * this.xFactor),
                    (int)((FPint)relMY * this.yFactor)));
            }
        }
    }
}
