/*
 * Draws a scrollable window of the editor's tile map into an off-screen bitmap and copies it onto
 * the control, and turns mouse input into tile selection and panning. The map array, start points
 * and waypoints come from the EditorForm; uL is the map tile shown at the top-left, kept in step
 * with the two scrollbars. Left drags and middle clicks select tiles and report them to the
 * MapCreator when one is given, or otherwise show the tile's description on the form. Right drags
 * pan the view. Every change of view or selection ends in a full repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Drawing2D;

namespace PoRoBaEditor
{
    public class MapPainter : Control
    {
        //transfer to editor
        private static int SCROLLBAR_SIZE = 15;

        //position of the scrollbars helping us with creating the map
        HScrollBar horiScroll;
        VScrollBar vertiScroll;

        //fonts and paintstuff
        Font stdFont, startPointFont;
        /// <summary>
        /// undefinedBrush fills cells outside the map gray, and blackBrush fills map tiles that
        /// have no ground image.
        /// </summary>
        Brush stdBrush, blackBrush, undefinedBrush;
        Pen stdPen;

        //aLL FUCKING TEAM COLORS
        Color[] teamColors;

        //the information we need to show
        EditorForm dataSource;
        //needed for tileSelected
        MapCreator mapCreator;

        //our buffers
        PicBuffer picBuffer, goBuffer;

        //the Tile where the painting begins
        CoordinateSaver uL;
        //the tile the user has selected
        CoordinateSaver selected;

        //client size
        short yTiles, xTiles; //how many Tiles can we paint

        //mouse state
        bool dragging;
        /// <summary>
        /// rightDragging marks a pan in progress; rightDragStart holds the last pointer tile
        /// relative to the control, not to the map, so moves can be measured as deltas.
        /// </summary>
        bool rightDragging;
        CoordinateSaver rightDragStart;

        //the Picture on which the Tiles are painted
        //has to be global because we want to redraw the image on single tile changes
        Bitmap buffer;

        /// <summary>
        /// The EditorForm's tiles array must already exist, because the scrollbar ranges are taken
        /// from it here; mapCreator may be null, which switches selection to showing descriptions.
        /// </summary>
        public MapPainter(EditorForm dataSource, MapCreator mapCreator, int width, int height)
        {
            this.dataSource = dataSource;
            this.mapCreator = mapCreator;

            //set the size
            Width = width;
            Height = height;

            picBuffer = new PicBuffer();
            goBuffer = new PicBuffer();

            // The off-screen bitmap is sized once to the control and reused by every repaint.
            buffer = new Bitmap(width, height);

            // Counts the whole tiles that fit beside the scrollbars, rounding down; with a
            // 32-pixel tile and a height of 655, (655 - 15) / 32 gives 20 rows.
            yTiles = (short)((height - SCROLLBAR_SIZE) / Constants.TILE_SIZE);
            xTiles = (short)((width - SCROLLBAR_SIZE) / Constants.TILE_SIZE);

            uL = new CoordinateSaver(0, 0);
            selected = new CoordinateSaver(0, 0);
            rightDragStart = new CoordinateSaver(0, 0);

            horiScroll = new HScrollBar();
            horiScroll.Location = new Point(0, Height - SCROLLBAR_SIZE);
            horiScroll.Size = new Size(Width - SCROLLBAR_SIZE, SCROLLBAR_SIZE);
            horiScroll.Minimum = 0;
            // With LargeChange 1 the bar can reach its Maximum, so uL.x runs from 0 to the map
            // width minus xTiles; a 40-column map with 20 visible columns scrolls to 20, showing
            // columns 20 to 39.
            horiScroll.Maximum = dataSource.tiles.GetLength(0) - xTiles;
            horiScroll.LargeChange = 1;
            horiScroll.Value = 0;
            horiScroll.ValueChanged += new EventHandler(horiScroll_ValueChanged);
            Controls.Add(horiScroll);

            vertiScroll = new VScrollBar();
            vertiScroll.Location = new Point(Width - SCROLLBAR_SIZE, 0);
            vertiScroll.Size = new Size(SCROLLBAR_SIZE, Height - SCROLLBAR_SIZE);
            vertiScroll.Minimum = 0;
            vertiScroll.Maximum = dataSource.tiles.GetLength(1) - yTiles;
            vertiScroll.LargeChange = 1;
            vertiScroll.Value = 0;
            vertiScroll.ValueChanged += new EventHandler(vertiScroll_ValueChanged);
            Controls.Add(vertiScroll);

            // Left and middle presses select, right presses start panning; a release or leaving
            // the control ends any drag.
            MouseDown += new MouseEventHandler(MapPainter_MouseDown);
            MouseMove += new MouseEventHandler(MapPainter_MouseMove);
            MouseUp += new MouseEventHandler(MapPainter_MouseUp);
            MouseLeave += new EventHandler(MapPainter_MouseLeave);

            //init teamColors
            teamColors = new Color[4];
            teamColors[0] = Color.Gold;
            teamColors[1] = Color.BlueViolet;
            teamColors[2] = Color.Azure;
            teamColors[3] = Color.LightSeaGreen;

            //init stuff
            stdFont = new Font(FontFamily.GenericSansSerif, 8.5f);
            startPointFont = new Font(FontFamily.GenericSansSerif, 9.5f, FontStyle.Bold);
            stdBrush = new SolidBrush(Color.Yellow);
            blackBrush = new SolidBrush(Color.Black);
            undefinedBrush = new SolidBrush(Color.Gray);
            stdPen = new Pen(new SolidBrush(Color.Black));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Redraws the whole map into the buffer and draws it through the control's own
            // Graphics rather than the one in e.
            repaint();
        }

        /// <summary>
        /// rendert alle sichtbaren Tiles
        /// rendert alles in den Bildspeicher buffer, zeichnet danach den komplett aktuellen bildspeicher auf das Objekt.
        /// </summary>
        public void repaint()
        {
            if (dataSource.tiles == null)
            {
                return;
            }

            // The scroll ranges are re-fitted on every repaint because the map can change size;
            // the value is clamped before the maximum shrinks, and a clamp raises ValueChanged,
            // which moves uL and repaints again.
            vertiScroll.Value = Math.Min(vertiScroll.Value, Math.Max(0, dataSource.tiles.GetLength(1) - yTiles));
            vertiScroll.Maximum = Math.Max(dataSource.tiles.GetLength(1) - yTiles, 0);

            horiScroll.Value = Math.Min(horiScroll.Value, Math.Max(0, dataSource.tiles.GetLength(0) - xTiles));
            horiScroll.Maximum = Math.Max(dataSource.tiles.GetLength(0) - xTiles, 0);

            Graphics g = Graphics.FromImage(buffer);

            TileSaver selectedTile;
            //loop over all lines
            for (int yCount = 0; yCount < yTiles; yCount++)
            {
                //loop over all rows
                for (int xCount = 0; xCount < xTiles; xCount++)
                {
                    //here we need to output the empty spaces in a grey color
                    if (xCount + uL.x >= dataSource.tiles.GetLength(0) || yCount + uL.y >= dataSource.tiles.GetLength(1))
                    {
                        g.FillRectangle(undefinedBrush, xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                    }
                    else
                    {
                        //paint Tile as x-th line and y-th row
                        selectedTile = dataSource.tiles[xCount + uL.x, yCount + uL.y];
                        // Ground layer first: black when the tile has no image, otherwise its
                        // first picture scaled to one tile through picBuffer.
                        if (selectedTile.image == null)
                        {
                            g.FillRectangle(blackBrush, xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                        }
                        else
                        {
                            g.DrawImage(picBuffer.getPic(selectedTile.image.PicPaths[0], Constants.TILE_SIZE, Constants.TILE_SIZE), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                        }

                        // Later layers paint over earlier ones: graphic object, then character,
                        // then map event, then living decoration.
                        if (selectedTile.graphicObject != null)
                        {
                            g.DrawImage(selectedTile.graphicObject.pic.getBitmap(), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                        }

                        if (selectedTile.charakter != null)
                        {
                            g.DrawImage(selectedTile.charakter.standPix[0].getBitmap(), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                            // The character gets a one-pixel frame in its team's color, kept
                            // inside the tile by using TILE_SIZE - 1.
                            g.DrawRectangle(new Pen(teamColors[(int)selectedTile.charakterHereForTeam]), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, Constants.TILE_SIZE - 1, Constants.TILE_SIZE - 1);
                        }

                        if (selectedTile.mapEvent != null)
                        {
                            // Map events and living decorations load through goBuffer, kept apart
                            // from the ground pictures in picBuffer.
                            g.DrawImage(goBuffer.getPic(selectedTile.mapEvent.image.PicPaths[0], Constants.TILE_SIZE, Constants.TILE_SIZE), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                        }

                        if (selectedTile.decoLiving != null)
                        {
                            g.DrawImage(goBuffer.getPic(selectedTile.decoLiving.standImages[0].PicPaths[0], Constants.TILE_SIZE, Constants.TILE_SIZE), xCount * Constants.TILE_SIZE, yCount * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
                        }
                    }
                }
                //print info if third row is painted
                if (yCount == 2)
                {
                    // Drawing here, after rows 0 to 2, keeps those rows from painting over the
                    // text at y 1 and 18.
                    drawInfo(g);
                }
            }

            //now draw the startpoints
            for (int iCount = 0; iCount < dataSource.currentStartCoords.Length; iCount++)
            {
                // Start points are labelled from 1 with a violet circle; points outside the
                // visible window or the map are skipped.
                if (isOnScreen(dataSource.currentStartCoords[iCount]))
                {
                    g.DrawEllipse(new Pen(Color.BlueViolet), (dataSource.currentStartCoords[iCount].x - uL.x) * Constants.TILE_SIZE, (dataSource.currentStartCoords[iCount].y - uL.y) * Constants.TILE_SIZE, Constants.TILE_SIZE - 1, Constants.TILE_SIZE - 1);
                    g.DrawString("" + (iCount + 1), startPointFont, new SolidBrush(Color.BlueViolet), (dataSource.currentStartCoords[iCount].x - uL.x) * Constants.TILE_SIZE + 3, (dataSource.currentStartCoords[iCount].y - uL.y) * Constants.TILE_SIZE + 2);
                }
            }

            //now draw the waypoints
            for (int iCount = 0; iCount < dataSource.currentWayPoints.Length; iCount++)
            {
                if (isOnScreen(dataSource.currentWayPoints[iCount]))
                {
                    // Waypoints get a smaller circle, inset 2 pixels on each side, and are
                    // numbered from 1 like start points.
                    g.DrawEllipse(new Pen(Color.LavenderBlush), (dataSource.currentWayPoints[iCount].x - uL.x) * Constants.TILE_SIZE + 2, (dataSource.currentWayPoints[iCount].y - uL.y) * Constants.TILE_SIZE + 2, Constants.TILE_SIZE - 5, Constants.TILE_SIZE - 5);
                    g.DrawString("" + (iCount + 1), startPointFont, new SolidBrush(Color.LavenderBlush), (dataSource.currentWayPoints[iCount].x - uL.x) * Constants.TILE_SIZE + 4, (dataSource.currentWayPoints[iCount].y - uL.y) * Constants.TILE_SIZE + 4);
                }
            }

            //and now draw the selection
            if (isOnScreen((int)selected.x, (int)selected.y))
            {
                // The selection frame is drawn last so it stays above every layer.
                g.DrawRectangle(stdPen, (selected.x - uL.x) * Constants.TILE_SIZE, (selected.y - uL.y) * Constants.TILE_SIZE, Constants.TILE_SIZE - 1, Constants.TILE_SIZE - 1);
            }

            g.Dispose();
            g = this.CreateGraphics();
            // Only the finished bitmap is copied to the screen, in one unscaled draw at the
            // control's origin.
            g.DrawImageUnscaled(buffer, 0, 0);
            g.Dispose();
        }

        /// <summary>
        /// Paints just the ground layer of one tile given in map coordinates, converting realX and
        /// realY to positions relative to uL.
        /// </summary>
        private void reDrawTile(Graphics g, int realX, int realY)
        {
            int x = realX - uL.x;
            int y = realY - uL.y;

            if (!isOnScreen(x, y))
            {
                return;
            }

            if (dataSource.tiles[x + uL.x, y + uL.y].image == null)
            {
                g.FillRectangle(blackBrush, x * Constants.TILE_SIZE, y * Constants.TILE_SIZE, Constants.TILE_SIZE - 1, Constants.TILE_SIZE - 1);
            }
            else
            {
                g.DrawImage(picBuffer.getPic(dataSource.tiles[x + uL.x, y + uL.y].image.PicPaths[0], Constants.TILE_SIZE, Constants.TILE_SIZE), x * Constants.TILE_SIZE, y * Constants.TILE_SIZE, (int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE);
            }
        }

        private void drawInfo(Graphics g)
        {
            // Both lines show map coordinates, in yellow over the top-left corner.
            g.DrawString("upper-left Tile: (" + uL.x + "," + uL.y + ")", stdFont, stdBrush, new PointF(1, 1));
            g.DrawString("selected Tile: (" + selected.x + "," + selected.y + ")", stdFont, stdBrush, new PointF(1, 18));
        }

        private bool isOnScreen(int x, int y)
        {
            // True only when the tile lies inside the map and inside the visible window starting
            // at uL; with uL.x 5 and 20 visible columns, x 5 to 24 pass.
            return x >= uL.x && x >= 0 && x < dataSource.tiles.GetLength(0) && x < uL.x + xTiles && y >= uL.y && y >= 0 && y < dataSource.tiles.GetLength(1) && y < uL.y + yTiles;
        }

        private bool isOnScreen(CoordinateSaver coord)
        {
            return isOnScreen((int)coord.x, (int)coord.y);
        }

        #region bodys for the events
        void horiScroll_ValueChanged(object sender, EventArgs e)
        {
            // The scrollbar value is the top-left tile directly, since each step is one tile.
            uL.x = (short)horiScroll.Value;
            repaint();
        }

        void vertiScroll_ValueChanged(object sender, EventArgs e)
        {
            uL.y = (short)vertiScroll.Value;
            repaint();
        }


        void MapPainter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Cursor = Cursors.Cross;
                // Converts the pixel to a map tile: with 32-pixel tiles, e.X 70 and uL.x 5 give 70
                // / 32 + 5 = 7.
                short x = (short)(e.X / Constants.TILE_SIZE + uL.x);
                short y = (short)(e.Y / Constants.TILE_SIZE + uL.y);
                if (isOnScreen(x, y))
                {
                    selected.x = x;
                    selected.y = y;

                    if (mapCreator != null)
                    {
                        // With a MapCreator the click is handed on as a tile selection; without
                        // one the form's descriptor box shows the tile's description instead.
                        mapCreator.tileSelected(selected.x, selected.y);
                    }
                    else
                    {
                        dataSource.mapsRewardDescriptor.Text = dataSource.tiles[selected.x, selected.y].getDescription();
                    }

                    repaint();
                }

                // Set even when the press lands off the map, so a later move onto the map still
                // selects.
                dragging = true;
            }
            else if (e.Button == MouseButtons.Right)
            {
                Cursor = Cursors.NoMove2D;
                rightDragging = true;
                // The start is stored in control tiles, not map tiles, so changes to uL during the
                // drag do not skew the next delta.
                rightDragStart.x = (short)(e.X / Constants.TILE_SIZE);
                rightDragStart.y = (short)(e.Y / Constants.TILE_SIZE);
            }
            else if (e.Button == MouseButtons.Middle)
            {
                Cursor = Cursors.Help;
                short x = (short)(e.X / Constants.TILE_SIZE + uL.x);
                short y = (short)(e.Y / Constants.TILE_SIZE + uL.y);
                if (isOnScreen(x, y))
                {
                    selected.x = x;
                    selected.y = y;

                    if (mapCreator != null)
                    {
                        // Middle clicks report through midSelected only; without a MapCreator they
                        // change the selection but show no description.
                        mapCreator.midSelected(selected.x, selected.y);
                    }

                    repaint();
                }
            }
        }

        void MapPainter_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                int x = (short)(e.X / Constants.TILE_SIZE + uL.x);
                int y = (short)(e.Y / Constants.TILE_SIZE + uL.y);
                // Acts only when the pointer enters a different tile; off-map tiles are ignored,
                // but the drag continues.
                if (x != selected.x || y != selected.y)
                {
                    if (!isOnScreen(x, y))
                    {
                        return;
                    }

                    selected.x = (short)x;
                    selected.y = (short)y;

                    if (mapCreator != null)
                    {
                        mapCreator.tileSelected(selected.x, selected.y);
                    }
                    else
                    {
                        dataSource.mapsRewardDescriptor.Text = dataSource.tiles[selected.x, selected.y].getDescription();
                    }

                    repaint();
                }
            }

            if (rightDragging)
            {
                // Delta in whole tiles since the last anchor; moving the pointer one tile right
                // gives x = 1 and advances uL.x by one.
                int x = e.X / Constants.TILE_SIZE - rightDragStart.x;
                int y = e.Y / Constants.TILE_SIZE - rightDragStart.y;

                if (x == 0 && y == 0)
                {
                    return;
                }

                // Each axis moves only if the whole window stays inside the map, so a drag past
                // one edge still pans along the other axis.
                if (uL.x + x + xTiles <= dataSource.tiles.GetLength(0) && uL.x + x >= 0)
                {
                    uL.x += (short)x;
                    // Setting the scrollbar raises ValueChanged, which writes the same value into
                    // uL and repaints.
                    horiScroll.Value += x;
                }
                if (uL.y + y + yTiles <= dataSource.tiles.GetLength(1) && uL.y + y >= 0)
                {
                    uL.y += (short)y;
                    vertiScroll.Value += y;
                }

                // Resetting the anchor makes the next move measure only new motion.
                rightDragStart.x = (short)(e.X / Constants.TILE_SIZE);
                rightDragStart.y = (short)(e.Y / Constants.TILE_SIZE);
                repaint();
            }
        }
        
        void MapPainter_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
            // Left and middle releases end a selection for the MapCreator; ending a right drag
            // does not.
            if (!rightDragging && mapCreator != null)
            {
                mapCreator.selectingEnded();
            }
            dragging = false;
            rightDragging = false;
        }

        void MapPainter_MouseLeave(object sender, EventArgs e)
        {
            // Leaving clears both drags without calling selectingEnded, unlike a release.
            Cursor = Cursors.Default;
            dragging = false;
            rightDragging = false;
        }
        #endregion
    }
}
