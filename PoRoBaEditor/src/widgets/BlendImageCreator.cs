/*
 * Lets the user paint a TILE_SIZE-square tile by blending pixels from two source images, A and B,
 * into a shared working grid, or by laying a pen colour with random variation, and finally saves
 * the grid as an image file. Mouse handlers on a custom paint panel map screen cells back to tile
 * pixels, ask computeChangedCoords for a soft circular brush footprint, and mix colours into
 * currentPainting. The footprint can wrap across tile edges. The panel draws the tile four times,
 * shifted by half a tile, so its edges meet in the middle. Each finished stroke is snapshotted
 * into a fixed ring that undo and redo walk through. Source grids are filled by drag and drop,
 * library selectors, file loading, and mirror or transpose buttons. Done refuses to close the form
 * until store has written a file, which produces the image exposed as BlendImage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor.widgets
{
	/// <summary>
	/// Summary description for BlendImageCreator.
	/// </summary>
	public class BlendImageCreator : System.Windows.Forms.Form
	{
        /// <summary>
        /// Capacity of the snapshot ring; one slot is always kept invalid as the redo boundary, so
        /// at most UNDO_STEPS - 1 snapshots can be reached.
        /// </summary>
        private static int UNDO_STEPS = 15;

        /// <summary>
        /// Library whose tile types and graphic objects fill both selectors on every activation.
        /// </summary>
        private Library library = null;

        /// <summary>
        /// Image browsers placed above each source panel and fed by the matching selector's
        /// SelectedIndexChanged handler.
        /// </summary>
        private ImagePanel sourcesA;
        private ImagePanel sourcesB;

        /// <summary>
        /// Working tile, indexed [x, y], that every tool reads and writes and that store saves;
        /// starts out dark grey.
        /// </summary>
        private Color[,] currentPainting;
        /// <summary>
        /// Per-pixel copies of the A and B source images, indexed [x, y]; blending reads these
        /// instead of querying the bitmaps, and mirroring edits them in place.
        /// </summary>
        private Color[,] sourceAcolors;
        private Color[,] sourceBcolors;

        /// <summary>
        /// Ring of stroke snapshots, written on mouse-up at undoNowIndex.
        /// </summary>
        private Color[][,] undos;
        /// <summary>
        /// Marks which ring slots hold a usable snapshot; an invalid slot stops both undo and redo.
        /// </summary>
        private bool[] valids;
        /// <summary>
        /// Next slot to write; the newest snapshot, which equals the current painting, sits one
        /// slot behind it.
        /// </summary>
        private int undoNowIndex;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Null until store has succeeded at least once; afterwards it wraps the file that was last
        /// written.
        /// </summary>
        public GAPIimageSaver BlendImage
        {
            get
            {
                return endImage;
            }
        }

        /// <summary>
        /// Starts true, so Done always asks to store at least once and BlendImage gets a value even
        /// when nothing was painted.
        /// </summary>
        private bool changed = true;

		public BlendImageCreator(Library library)
		{
            this.library = library;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Must run after InitializeComponent, because it adds controls into colorPanel and
            // grpOverview and hooks events on sourceA and sourceB, all created there.
            myInit();
		}

        /// <summary>
        /// Only has an effect if called before the form is activated, since the Activated handler
        /// reads it to preselect the matching library entry.
        /// </summary>
        public void setStartImage(GAPIimageSaver startImage)
        {
            this.startImage = startImage;
        }

        /// <summary>
        /// Builds the controls the designer does not create: the two image browsers, the colour
        /// palette, the paint and overview panels, the off-screen buffer and the undo ring.
        /// </summary>
        private void myInit()
        {
            sourcesA = new ImagePanel();
            sourcesA.Bounds = new Rectangle(3, 33, 297, 267);
            Controls.Add(sourcesA);

            sourcesB = new ImagePanel();
            sourcesB.Bounds = new Rectangle(594, 33, 297, 267);
            Controls.Add(sourcesB);

            // All three grids are TILE_SIZE square and start dark grey, so blending from a source
            // that has never been loaded mixes towards grey.
            currentPainting = new Color[Constants.TILE_SIZE, Constants.TILE_SIZE];
            sourceAcolors = new Color[Constants.TILE_SIZE, Constants.TILE_SIZE];
            sourceBcolors = new Color[Constants.TILE_SIZE, Constants.TILE_SIZE];
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    currentPainting[x, y] = Color.DarkGray;
                    sourceAcolors[x, y] = Color.DarkGray;
                    sourceBcolors[x, y] = Color.DarkGray;
                }
            }

            // Fifty swatches in a 10 by 5 grid of 20-pixel buttons fill the 200 by 100 colorPanel
            // exactly. Because they share one parent they act as a single radio group, and
            // checking one copies its colour to the pen.
            colorRadioButtons = new RadioButton[50];
            int i = 0;
            for (int y = 0; y < 5; y++)
            {
                for (int x = 0; x < 10; x++)
                {
                    colorRadioButtons[i] = new RadioButton();
                    colorRadioButtons[i].Bounds = new Rectangle(x * 20, y * 20, 20, 20);
                    colorRadioButtons[i].Text = "";
                    colorRadioButtons[i].BackColor = Color.Gray;
                    colorRadioButtons[i].Appearance = Appearance.Button;
                    colorRadioButtons[i].CheckedChanged += new EventHandler(BlendImageCreator_CheckedChanged);
                    i++;
                }
            }
            // Checked is set while swatch 0 is still grey, so the CheckedChanged handler fires
            // with that grey before the named colours below are applied.
            colorRadioButtons[0].Checked = true;
            colorPanel.Controls.AddRange(colorRadioButtons);
            // Only the first 21 swatches get named colours; the rest stay grey until newPaintColor
            // shifts picked colours into them.
            Color[] nuColors = { 
                Color.White, Color.WhiteSmoke, Color.LightGray, Color.Silver, Color.DarkGray, Color.Gray, Color.DimGray, Color.Black, 
                Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Cyan, Color.Blue, Color.Violet, 
                Color.DarkRed, Color.DarkOrange, Color.Khaki, Color.DarkGreen, Color.DarkCyan, Color.DarkViolet };
            for (int j = 0; j < nuColors.Length; j++)
            {
                colorRadioButtons[j].BackColor = nuColors[j];
            }

            // The paint panel shows a 2 by 2 arrangement of the tile at 6 screen pixels per tile
            // pixel; the mouse handlers divide by that same 6.
            paintPanel = new PaintPanel();
            paintPanel.Location = new Point(304, 210);
            paintPanel.Size = new Size(288, 288);
            paintPanel.Paint += new PaintEventHandler(paintPanel_Paint);
            paintPanel.MouseDown += new MouseEventHandler(paintPanel_MouseDown);
            paintPanel.MouseMove += new MouseEventHandler(paintPanel_MouseMove);
            paintPanel.MouseUp += new MouseEventHandler(paintPanel_MouseUp);
            paintPanel.Cursor = Cursors.Cross;
            Controls.Add(paintPanel);
            // Off-screen bitmap the size of the paint panel; paintPanel_Paint draws into it first
            // and then copies it in one step.
            buffer = new Bitmap(paintPanel.Width, paintPanel.Height);

            // Central cell of the overview cross, drawn at 2 screen pixels per tile pixel; the
            // four designer panels around it only show dropped neighbour images.
            overviewCenter = new PaintPanel();
            overviewCenter.Bounds = new Rectangle(76, 61, 48, 48);
            overviewCenter.Paint += new PaintEventHandler(overviewCenter_Paint);
            grpOverview.Controls.Add(overviewCenter);

            // The designer hooks the four overview panels to the same drag handlers;
            // image_DragDrop tells the cases apart by sender.
            sourceA.DragOver += new DragEventHandler(image_DragOver);
            sourceA.DragDrop += new DragEventHandler(image_DragDrop);
            sourceB.DragOver += new DragEventHandler(image_DragOver);
            sourceB.DragDrop += new DragEventHandler(image_DragDrop);

            undos = new Color[UNDO_STEPS][,];
            valids = new bool[UNDO_STEPS];

            this.Activated += new EventHandler(BlendImageCreator_Activated);
        }

        /// <summary>
        /// Rebuilds both selectors on each activation, so tile types added to the library while the
        /// form was hidden appear. Each list ends with an extra "&lt;GraphicObjects&gt;" entry at
        /// index tileTypes.Count.
        /// </summary>
        private void BlendImageCreator_Activated(object sender, EventArgs e)
        {
            sourceASelector.Items.Clear();
            sourceBSelector.Items.Clear();

            for (int i = 0; i < library.tileTypes.Count; i++)
            {
                sourceASelector.Items.Add(((TileTypeSaver)library.tileTypes[i]).name);
                sourceBSelector.Items.Add(((TileTypeSaver)library.tileTypes[i]).name);
            }
            // This entry always exists, so index 0 is valid even for an empty library; with no
            // tile types it is the graphic-objects entry.
            sourceASelector.Items.Add("<GraphicObjects>");
            sourceBSelector.Items.Add("<GraphicObjects>");

            bool found = false;
            // Looks for the start image first among the bound images of each tile type. The break
            // leaves only the inner loop, so a later tile type that also holds the image overrides
            // the selection.
            if (startImage != null)
            {
                for (int i = 0; i < library.tileTypes.Count; i++)
                {
                    for (int j = 0; j < ((TileTypeSaver)library.tileTypes[i]).boundImages.Count; j++)
                    {
                        if (startImage.equals((GAPIimageSaver)((TileTypeSaver)library.tileTypes[i]).boundImages[j]))
                        {
                            sourceASelector.SelectedIndex = i;
                            sourceBSelector.SelectedIndex = i;
                            found = true;
                            break;
                        }
                    }
                }
                // Falls back to the graphic objects; any match selects the shared
                // "<GraphicObjects>" entry rather than a single object.
                if (!found)
                {
                    for (int i = 0; i < library.graphicObjects.Count; i++)
                    {
                        if (((GraphicObjectSaver)library.graphicObjects[i]).pic.equals(startImage))
                        {
                            sourceASelector.SelectedIndex = library.tileTypes.Count;
                            sourceBSelector.SelectedIndex = library.tileTypes.Count;
                            found = true;
                        }
                    }
                }
            }
            // Neither a start image nor a match: both selectors show the first entry. Setting
            // SelectedIndex fires the selector handlers, which fill the image browsers.
            if (!found)
            {
                sourceASelector.SelectedIndex = 0;
                sourceBSelector.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Redraws the overview centre from currentPainting at 2 by 2 screen pixels per tile pixel,
        /// drawn in plain tile order with no half-tile shift.
        /// </summary>
        private void overviewCenter_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = overviewCenter.CreateGraphics();
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    g.FillRectangle(new SolidBrush(currentPainting[x, y]), x * 2, y * 2, 2, 2);
                }
            }
            g.Dispose();
        }

        /// <summary>
        /// Fills the buffer with 2 * TILE_SIZE cells per axis of 6 pixels each. Screen cell x shows
        /// tile column (x + TILE_SIZE/2) % TILE_SIZE, so the panel centre is where the right and
        /// left edges of the tile meet and seams show up.
        /// </summary>
        private void paintPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gg = Graphics.FromImage(buffer);
            for (int y = 0; y < Constants.TILE_SIZE * 2; y++)
            {
                // Example: screen row TILE_SIZE/2 maps to (TILE_SIZE/2 + TILE_SIZE/2) % TILE_SIZE
                // = 0. The outline drawn below therefore frames one whole tile in its normal
                // orientation.
                int yy = (y + (Constants.TILE_SIZE / 2)) % Constants.TILE_SIZE;
                for (int x = 0; x < Constants.TILE_SIZE * 2; x++)
                {
                    int xx = (x + (Constants.TILE_SIZE / 2)) % Constants.TILE_SIZE;
                    gg.FillRectangle(new SolidBrush(currentPainting[xx, yy]), x * 6, y * 6, 6, 6);
                }
            }
            int ss = Constants.TILE_SIZE * 6;
            // ss is one tile's width in screen pixels; the square from ss/2 to 3ss/2 is the copy
            // of the tile that starts at tile pixel (0, 0).
            gg.DrawRectangle(Pens.Black, ss / 2, ss / 2, ss, ss);
            gg.Dispose();

            // The whole panel is covered by the buffer, which is why PaintPanel can skip painting
            // its background.
            gg = e.Graphics;
            gg.DrawImageUnscaled(buffer, 0, 0);
            gg.Dispose();
        }

        /// <summary>
        /// The slot at undoNowIndex - 1 holds the state shown now, so undo restores the slot before
        /// it. Example: snapshots in slots 0, 1 and 2 with undoNowIndex 3 give prevIndex 1; after
        /// the call undoNowIndex is 2.
        /// </summary>
        private void butUndo_Click(object sender, EventArgs e)
        {
            int prevIndex = undoNowIndex - 2;
            // Wraps the index around the ring; the modulo further down does the same for
            // undoNowIndex itself.
            if (prevIndex < 0) prevIndex += UNDO_STEPS;
            if (!valids[prevIndex])
                return;
            // Clones the snapshot so that later strokes cannot change the stored copy.
            currentPainting = (Color[,])undos[prevIndex].Clone();
            butRedo.Enabled = true;
            int prevPrevIndex = prevIndex - 1;
            if (prevPrevIndex < 0) prevPrevIndex += UNDO_STEPS;
            // Undo stays enabled only if one more step back is still a valid snapshot.
            butUndo.Enabled = valids[prevPrevIndex];
            undoNowIndex = (undoNowIndex - 1 + UNDO_STEPS) % UNDO_STEPS;

            paintPanel.Refresh();
            overviewCenter.Refresh();
        }

        /// <summary>
        /// Restores the snapshot at undoNowIndex, which is the state undo just stepped back from,
        /// then moves forward. In the example above, with undoNowIndex 2 it restores slot 2 and
        /// returns to 3.
        /// </summary>
        private void butRedo_Click(object sender, EventArgs e)
        {
            if (!valids[undoNowIndex])
                return;
            currentPainting = (Color[,])undos[undoNowIndex].Clone();
            butUndo.Enabled = true;
            // Redo stays enabled only if the next slot also holds a snapshot. Mouse-up clears that
            // slot, so redo ends at the newest stroke.
            butRedo.Enabled = valids[(undoNowIndex + 1) % UNDO_STEPS];
            undoNowIndex = (undoNowIndex + 1) % UNDO_STEPS;

            paintPanel.Refresh();
            overviewCenter.Refresh();
        }

        /// <summary>
        /// Ends a stroke. It snapshots the whole painting into the current slot, advances, and
        /// invalidates the new slot, so any redo history beyond this stroke is cut off.
        /// </summary>
        private void paintPanel_MouseUp(object sender, MouseEventArgs e)
        {
            painting = false;
            // Fires on every mouse-up over the panel, including pipette clicks, so those also use
            // up a ring slot.
            undos[undoNowIndex] = (Color[,])currentPainting.Clone();
            valids[undoNowIndex] = true;
            undoNowIndex = (undoNowIndex + 1) % UNDO_STEPS;
            valids[undoNowIndex] = false;

            butUndo.Enabled = true;
            butRedo.Enabled = false;
        }

        /// <summary>
        /// Continues a stroke while a button is held. A middle drag with the pipette selected only
        /// samples the colour under the cursor.
        /// </summary>
        private void paintPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!painting)
                return;
            // The pipette is the middle button's alternative to rbMbPen; the left and right
            // buttons have no pipette.
            if (e.Button == MouseButtons.Middle && rbPipette.Checked)
            {
                int px = (e.X / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE;
                int py = (e.Y / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE;
                // Checks for a negative result only: C# % keeps the sign of a negative dividend
                // once the drag leaves the panel well past its left or top edge. A drag past the
                // right or bottom edge wraps around through the modulo instead.
                if (px < 0 || py < 0)
                    return;
                butColor.BackColor = currentPainting[px, py];
                butColor.Refresh();
                colorRadioButtons[0].BackColor = butColor.BackColor;
                colorRadioButtons[0].Refresh();
                return;
            }
            // Each mouse-move event applies the brush again, so slow drags stack alpha on the same
            // pixels.
            applyTool(e.X, e.Y, e.Button);
        }

        /// <summary>
        /// Starts a stroke. painting gates MouseMove until the matching MouseUp.
        /// </summary>
        private void paintPanel_MouseDown(object sender, MouseEventArgs e)
        {
            painting = true;
            if (e.Button == MouseButtons.Middle && rbPipette.Checked)
            {
                // The pipette puts the sampled colour at the front of the palette history and
                // makes it the pen colour.
                newPaintColor(currentPainting[
                    (e.X / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE,
                    (e.Y / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE
                    ]);
                // Selects swatch 0, which now holds the sampled colour; its CheckedChanged handler
                // copies that colour to the pen again.
                colorRadioButtons[0].Checked = true;
                return;
            }
            applyTool(e.X, e.Y, e.Button);
        }

        /// <summary>
        /// Applies whichever tool is assigned to the pressed button at the tile pixel under the
        /// mouse. The source tools mix source pixels into the painting; the pen tools mix the
        /// current colour into it.
        /// </summary>
        private void applyTool(int mouseX, int mouseY, MouseButtons button)
        {
            // Same screen-to-tile mapping as paintPanel_Paint, so clicking a cell edits the pixel
            // it displays.
            int px = (mouseX / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE;
            int py = (mouseY / 6 + Constants.TILE_SIZE / 2) % Constants.TILE_SIZE;
            if (px < 0 || px >= Constants.TILE_SIZE || py < 0 || py >= Constants.TILE_SIZE)
                return;
            // Each button has its own radio group (grpLMB, grpRMB, grpMMB). Only left and right
            // can blend from a source; the middle button can only use the pen.
            if ( (button == MouseButtons.Left && (rbLbSourceA.Checked || rbLbSourceB.Checked)) ||
                (button == MouseButtons.Right && (rbRbSourceA.Checked || rbRbSourceB.Checked)))
            {
                Color[,] source;
                if (button == MouseButtons.Left)
                {
                    source = rbLbSourceA.Checked ? sourceAcolors : sourceBcolors;
                }
                else
                {
                    source = rbRbSourceA.Checked ? sourceAcolors : sourceBcolors;
                }
                // coords[0] holds Points and coords[1] holds the matching alpha (double) at the
                // same index.
                System.Collections.ArrayList[] coords = computeChangedCoords(px, py);
                for (int i = 0; i < coords[0].Count; i++)
                {
                    Point point = (Point)coords[0][i];
                    double alpha = (double)coords[1][i];
                    double rAlpha = 1 - alpha;
                    // Linear mix truncated to int: new = (1 - alpha) * current + alpha * source.
                    // Example: alpha 0.5, current 100, source 200 gives 150. With alpha clamped to
                    // 0..1 the result stays within 0..255.
                    int nuR = (int)(rAlpha * currentPainting[point.X, point.Y].R + alpha * source[point.X, point.Y].R);
                    int nuG = (int)(rAlpha * currentPainting[point.X, point.Y].G + alpha * source[point.X, point.Y].G);
                    int nuB = (int)(rAlpha * currentPainting[point.X, point.Y].B + alpha * source[point.X, point.Y].B);
                    currentPainting[point.X, point.Y] = Color.FromArgb(nuR, nuG, nuB);
                }
            }
            else if ( (button == MouseButtons.Left && rbLbPen.Checked) || 
                (button == MouseButtons.Middle && rbMbPen.Checked) || 
                (button == MouseButtons.Right && rbRbPen.Checked))
            {
                System.Collections.ArrayList[] coords = computeChangedCoords(px, py);
                // Seeded from the tick count, as are the generators in computeChangedCoords and
                // butAlterColor.
                Random r = new Random(Environment.TickCount);
                for (int i = 0; i < coords[0].Count; i++)
                {
                    // Each channel moves by a random whole number in [-colorVary, +colorVary] per
                    // pixel, giving a speckled pen. Example: R 250 with colorVary 10 gives
                    // 240..260, clamped to 240..255.
                    int nuRr = butColor.BackColor.R + r.Next((int)colorVary.Value * 2 + 1) - (int)colorVary.Value;
                    if (nuRr < 0)
                        nuRr = 0;
                    if (nuRr > 255)
                        nuRr = 255;
                    int nuRg = butColor.BackColor.G + r.Next((int)colorVary.Value * 2 + 1) - (int)colorVary.Value;
                    if (nuRg < 0)
                        nuRg = 0;
                    if (nuRg > 255)
                        nuRg = 255;
                    int nuRb = butColor.BackColor.B + r.Next((int)colorVary.Value * 2 + 1) - (int)colorVary.Value;
                    if (nuRb < 0)
                        nuRb = 0;
                    if (nuRb > 255)
                        nuRb = 255;
                    Point point = (Point)coords[0][i];
                    double alpha = (double)coords[1][i];
                    double rAlpha = 1 - alpha;
                    // Same linear mix as the source tools, with the varied pen colour in place of
                    // the source pixel.
                    int nuR = (int)(rAlpha * currentPainting[point.X, point.Y].R + alpha * nuRr);
                    int nuG = (int)(rAlpha * currentPainting[point.X, point.Y].G + alpha * nuRg);
                    int nuB = (int)(rAlpha * currentPainting[point.X, point.Y].B + alpha * nuRb);
                    currentPainting[point.X, point.Y] = Color.FromArgb(nuR, nuG, nuB);
                }
            }
            // Refresh repaints the large panel at once so the stroke follows the mouse; the
            // overview is only invalidated and repaints later.
            paintPanel.Refresh();
            overviewCenter.Invalidate();
            // Marks unsaved work, so Done will ask to store again.
            changed = true;
        }

        /// <summary>
        /// Builds the brush footprint around tile pixel (pixelX, pixelY). It returns two parallel
        /// lists: the pixels whose distance is at most size - 1, and an alpha for each.
        /// </summary>
        private System.Collections.ArrayList[] computeChangedCoords(int pixelX, int pixelY)
        {
            System.Collections.ArrayList[] coords = new System.Collections.ArrayList[2];

            int size = (int)this.size.Value;
            Random r = new Random(Environment.TickCount);
            // r.Next(sizeVary + 1) - sizeVary lies in [-sizeVary, 0], so variation only ever
            // shrinks the brush. Example: size 5 with vary 2 gives 3, 4 or 5.
            size += r.Next((int)sizeVary.Value + 1) - (int)sizeVary.Value;
            // Clamping keeps the radius at least 1. The size trackbar goes up to 15, but 14 is the
            // most that is used.
            if (size < 1)
                size = 1;
            if (size > 14)
                size = 14;
            // The capacity is only a starting size hint; the loop below tests every tile pixel
            // whatever the brush size.
            coords[0] = new System.Collections.ArrayList(size * size);
            coords[1] = new System.Collections.ArrayList(size * size);
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    // Index 0 is the plain distance. Indexes 1 to 8 measure to the eight copies of
                    // the pixel shifted by one tile, so a brush near an edge also paints the
                    // opposite edge and the tile wraps seamlessly.
                    double[] distances = new double[9];
                    distances[0] = Math.Sqrt(Math.Pow(pixelX-x, 2) + Math.Pow(pixelY-y, 2));
                    // A disabled direction gets double.MaxValue, so it can never become the
                    // minimum.
                    if (chkXOverlap.Checked)
                    {
                        distances[1] = Math.Sqrt(Math.Pow(pixelX - x - Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y, 2));
                        distances[2] = Math.Sqrt(Math.Pow(pixelX - x + Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y, 2));
                    }
                    else
                    {
                        distances[1] = double.MaxValue;
                        distances[2] = double.MaxValue;
                    }
                    if (chkYOverlap.Checked)
                    {
                        distances[3] = Math.Sqrt(Math.Pow(pixelX - x, 2) + Math.Pow(pixelY - y - Constants.TILE_SIZE, 2));
                        distances[4] = Math.Sqrt(Math.Pow(pixelX - x, 2) + Math.Pow(pixelY - y + Constants.TILE_SIZE, 2));
                    }
                    else
                    {
                        distances[3] = double.MaxValue;
                        distances[4] = double.MaxValue;
                    }
                    // The four diagonal copies count only when both wrap directions are enabled.
                    if (chkXOverlap.Checked && chkYOverlap.Checked)
                    {
                        distances[5] = Math.Sqrt(Math.Pow(pixelX - x - Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y - Constants.TILE_SIZE, 2));
                        distances[6] = Math.Sqrt(Math.Pow(pixelX - x + Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y + Constants.TILE_SIZE, 2));
                        distances[7] = Math.Sqrt(Math.Pow(pixelX - x + Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y - Constants.TILE_SIZE, 2));
                        distances[8] = Math.Sqrt(Math.Pow(pixelX - x - Constants.TILE_SIZE, 2) + Math.Pow(pixelY - y + Constants.TILE_SIZE, 2));
                    }
                    else
                    {
                        distances[5] = double.MaxValue;
                        distances[6] = double.MaxValue;
                        distances[7] = double.MaxValue;
                        distances[8] = double.MaxValue;
                    }
                    // Keeps the smallest distance across all copies, so the nearest wrapped
                    // position sets both the hit test and the falloff.
                    double distance = distances[0];
                    for (int i = 1; i < distances.Length; i++)
                    {
                        if (distances[i] < distance)
                            distance = distances[i];
                    }
                    // Example: size 3 covers pixels at distance 0, 1, 1.41, 2, but not 2.24.
                    if (distance <= size - 1)
                    {
                        // Transparency 0..99 % becomes an opacity transp from 1.0 down to 0.01.
                        double transp = 1d - ((double)transparency.Value) / 100d;
                        // 0 at the clicked pixel and 1 at the brush rim. With size 1 this is 0/0
                        // and gives NaN, which the IsNaN check below replaces with transp.
                        double dotAlpha = distance / (size - 1);
                        double nuAlpha = transp;
                        // With falloff k (100, 75, 50 or 25 %), alpha drops linearly from transp
                        // at the centre to transp * (1 - k) at the rim; rbFallOff0 matches no
                        // branch and keeps transp everywhere. Example: transparency 20, size 3, 75
                        // %, distance 1: 0.8 - 0.5 * 0.75 * 0.8 = 0.5.
                        if (rbFallOff100.Checked)
                        {
                            nuAlpha -= dotAlpha*(transp);
                        }
                        else if (rbFallOff75.Checked)
                        {
                            nuAlpha -= dotAlpha * 0.75 * (transp);
                        }
                        else if (rbFallOff50.Checked)
                        {
                            nuAlpha -= dotAlpha * 0.5 * (transp);
                        }
                        else if (rbFallOff25.Checked)
                        {
                            nuAlpha -= dotAlpha * 0.25 * (transp);
                        }
                        if (double.IsNaN(nuAlpha))
                            nuAlpha = transp;
                        // Clamping keeps the colour mix in applyTool within 0..255 per channel.
                        if (nuAlpha <= 0)
                            nuAlpha = 0.0;
                        if (nuAlpha >= 1)
                            nuAlpha = 1.0;
                        coords[0].Add(new Point(x, y));
                        coords[1].Add(nuAlpha);
                    }
                }
            }
            return coords;
        }

        /// <summary>
        /// Shared by all fifty swatches. It also fires when a swatch is unchecked, but the newly
        /// checked one fires too and sets the final colour.
        /// </summary>
        private void BlendImageCreator_CheckedChanged(object sender, EventArgs e)
        {
            butColor.BackColor = ((RadioButton)sender).BackColor;
        }

        /// <summary>
        /// Accepts only drags that carry a GAPIimageSaver object, typed by class, and offers a
        /// copy.
        /// </summary>
        private void image_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GAPIimageSaver)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles drops on sourceA, sourceB and the four overview panels. Every target keeps the
        /// image in Tag and shows it. Only the two source panels also copy its pixels into a colour
        /// grid.
        /// </summary>
        private void image_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GAPIimageSaver)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            // The image is read and used without checking that GetDataPresent succeeded.
            GAPIimageSaver image = (GAPIimageSaver)e.Data.GetData(typeof(GAPIimageSaver));
            ((Panel)sender).Tag = image;
            ((Panel)sender).BackgroundImage = image.getBitmap();
            if (sender == sourceA || sender == sourceB)
            {
                // Reads the top-left TILE_SIZE square pixel by pixel. A smaller bitmap would make
                // GetPixel throw.
                Color[,] thisColors = sender == sourceA ? sourceAcolors : sourceBcolors;
                for (int y = 0; y < Constants.TILE_SIZE; y++)
                {
                    for (int x = 0; x < Constants.TILE_SIZE; x++)
                    {
                        thisColors[x, y] = image.getBitmap().GetPixel(x, y);
                    }
                }
                // Dropping onto a source also assigns that source to the left button.
                if (sender == sourceA)
                    rbLbSourceA.Checked = true;
                else
                    rbLbSourceB.Checked = true;
            }
        }

        /// <summary>
        /// Opens the colour dialog on the current pen colour. Any result except Cancel adopts the
        /// colour and switches the left button to the pen.
        /// </summary>
        private void butColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = butColor.BackColor;
            if (colorDialog.ShowDialog() != DialogResult.Cancel)
            {
                newPaintColor(colorDialog.Color);
                rbLbPen.Checked = true;
            }
        }

        /// <summary>
        /// Puts a new colour first in the palette history. Each swatch takes the colour of the one
        /// before it and the colour in slot 49 is dropped.
        /// </summary>
        private void newPaintColor(Color nuColor)
        {
            butColor.BackColor = nuColor;
            butColor.Invalidate();
            // Walks from the end backwards so that each colour is copied before its own slot is
            // overwritten.
            for (int i = 49; i > 0; i--)
            {
                colorRadioButtons[i].BackColor = colorRadioButtons[i - 1].BackColor;
            }
            colorRadioButtons[0].BackColor = nuColor;
        }

        /// <summary>
        /// Fills browser A from the chosen entry: either every graphic object's picture, or the
        /// bound images of one tile type.
        /// </summary>
        private void sourceASelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selector can be without a selection (-1), for example while its items are being
            // rebuilt.
            if (sourceASelector.SelectedIndex < 0)
                return;
            // Index tileTypes.Count is the "<GraphicObjects>" entry added last in the Activated
            // handler.
            if (sourceASelector.SelectedIndex >= library.tileTypes.Count)
            {
                System.Collections.ArrayList graphics = new System.Collections.ArrayList(library.graphicObjects.Count);
                for (int i = 0; i < library.graphicObjects.Count; i++)
                {
                    graphics.Add(((GraphicObjectSaver)library.graphicObjects[i]).pic);
                }
                sourcesA.setImages(graphics);
                return;
            }

            // Copies the bound images into a new list, so the browser does not hold the tile
            // type's own list.
            TileTypeSaver tt = (TileTypeSaver)library.tileTypes[sourceASelector.SelectedIndex];
            System.Collections.ArrayList sources = new System.Collections.ArrayList(tt.boundImages.Count);
            for (int i = 0; i < tt.boundImages.Count; i++)
            {
                sources.Add(tt.boundImages[i]);
            }
            sourcesA.setImages(sources);

        }

        /// <summary>
        /// Does for selector B and browser B what the handler above does for A.
        /// </summary>
        private void sourceBSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sourceBSelector.SelectedIndex < 0)
                return;
            if (sourceBSelector.SelectedIndex >= library.tileTypes.Count)
            {
                System.Collections.ArrayList graphics = new System.Collections.ArrayList(library.graphicObjects.Count);
                for (int i = 0; i < library.graphicObjects.Count; i++)
                {
                    graphics.Add(((GraphicObjectSaver)library.graphicObjects[i]).pic);
                }
                sourcesB.setImages(graphics);
                return;
            }

            TileTypeSaver tt = (TileTypeSaver)library.tileTypes[sourceBSelector.SelectedIndex];
            System.Collections.ArrayList sources = new System.Collections.ArrayList(tt.boundImages.Count);
            for (int i = 0; i < tt.boundImages.Count; i++)
            {
                sources.Add(tt.boundImages[i]);
            }
            sourcesB.setImages(sources);
        }

        /// <summary>
        /// Only updates the label; computeChangedCoords reads the trackbar value itself on each
        /// stroke.
        /// </summary>
        private void transparency_Scroll(object sender, EventArgs e)
        {
            transparencyValue.Text = transparency.Value + " %";
        }

        /// <summary>
        /// Only updates the label; the brush reads size.Value directly.
        /// </summary>
        private void size_Scroll(object sender, EventArgs e)
        {
            sizeValue.Text = size.Value + "";
        }

        /// <summary>
        /// Saves without closing. A cancelled or failed save leaves changed set.
        /// </summary>
        private void butStore_Click(object sender, EventArgs e)
        {
            store();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// butDone has DialogResult OK in the designer, so a click would close the form. Setting
        /// None after a failed or cancelled store keeps it open.
        /// </summary>
        private void butDone_Click(object sender, EventArgs e)
        {
            // Skips the save dialog when the current painting is already stored, so BlendImage
            // keeps the file written last.
            if (changed)
            {
                bool store = this.store();
                if (!store)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Asks for a target file and writes currentPainting pixel by pixel into a TILE_SIZE-square
        /// bitmap. Returns false on cancel or on any exception while saving; on success it sets
        /// endImage and clears changed.
        /// </summary>
        private bool store()
        {
            SaveFileDialog dialog1 = new SaveFileDialog();
            // The dialog starts in the process's current directory.
            dialog1.InitialDirectory = System.Environment.CurrentDirectory;
            dialog1.OverwritePrompt = true;
            dialog1.Title = "Select, where to store the current image";
            dialog1.AddExtension = true;
            dialog1.DefaultExt = "png";
            dialog1.Filter = "PiNG (*.png)|*.png|JPEG (*.jpg)|*.jpg";
            DialogResult selected = dialog1.ShowDialog();
            if (selected != DialogResult.OK)
                return false;
            try
            {
                Bitmap bmp = new System.Drawing.Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
                for (int y = 0; y < Constants.TILE_SIZE; y++)
                {
                    for (int x = 0; x < Constants.TILE_SIZE; x++)
                    {
                        bmp.SetPixel(x, y, currentPainting[x, y]);
                    }
                }
                bmp.Save(dialog1.FileName);
            }
            catch
            {
                return false;
            }
            // Created only after the file is written, because it is built from the saved path.
            endImage = new GAPIimageSaver((int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE, dialog1.FileName);

            changed = false;

            return true;
        }

        /// <summary>
        /// Calls update on the image stored in Tag, which holds a dropped or loaded image, then
        /// re-reads its bitmap into the A grid. Mirroring or transposing is lost, because the grid
        /// is rebuilt from the image.
        /// </summary>
        private void butSourceACycle_Click(object sender, EventArgs e)
        {
            // Tag stays null until something is dropped onto or loaded into source A.
            if (sourceA.Tag == null)
                return;
            ((GAPIimageSaver)sourceA.Tag).update();
            sourceA.BackgroundImage = ((GAPIimageSaver)sourceA.Tag).getBitmap();
            copyColors(((GAPIimageSaver)sourceA.Tag).getBitmap(), sourceAcolors);
        }

        private void butSourceBCycle_Click(object sender, EventArgs e)
        {
            if (sourceB.Tag == null)
                return;
            ((GAPIimageSaver)sourceB.Tag).update();
            sourceB.BackgroundImage = ((GAPIimageSaver)sourceB.Tag).getBitmap();
            copyColors(((GAPIimageSaver)sourceB.Tag).getBitmap(), sourceBcolors);
        }

        /// <summary>
        /// Copies the top-left TILE_SIZE square of bmp into colors[x, y]. A smaller bitmap makes
        /// GetPixel throw.
        /// </summary>
        private void copyColors(Bitmap bmp, Color[,] colors)
        {
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    colors[x, y] = bmp.GetPixel(x, y);
                }
            }
        }

        /// <summary>
        /// Flips source A top to bottom in both the colour grid and a new preview bitmap. Tag is
        /// not changed, so cycle brings back the unflipped image.
        /// </summary>
        private void butSrcAMirrorV_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
            // Works from a clone because writing in place would read rows that were already
            // replaced.
            Color[,] oldColors = (Color[,])sourceAcolors.Clone();
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    // Row y takes row TILE_SIZE - 1 - y; for example row 0 swaps with the last
                    // row.
                    bmp.SetPixel(x, y, oldColors[x, Constants.TILE_SIZE - y - 1]);
                    sourceAcolors[x, y] = oldColors[x, Constants.TILE_SIZE - y - 1];
                }
            }
            sourceA.BackgroundImage = (Bitmap)bmp;
            sourceA.Invalidate();
        }

        /// <summary>
        /// Flips source A left to right; row order and Tag stay the same.
        /// </summary>
        private void butSrcAMirrorH_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
            Color[,] oldColors = (Color[,])sourceAcolors.Clone();
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    bmp.SetPixel(x, y, oldColors[Constants.TILE_SIZE - x - 1, y]);
                    sourceAcolors[x, y] = oldColors[Constants.TILE_SIZE - x - 1, y];
                }
            }
            sourceA.BackgroundImage = bmp;
            sourceA.Invalidate();
        }

        /// <summary>
        /// Flips source B top to bottom, the same way as for A.
        /// </summary>
        private void butSrcBMirrorV_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
            Color[,] oldColors = (Color[,])sourceBcolors.Clone();
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    bmp.SetPixel(x, y, oldColors[x, Constants.TILE_SIZE - y - 1]);
                    sourceBcolors[x, y] = oldColors[x, Constants.TILE_SIZE - y - 1];
                }
            }
            sourceB.BackgroundImage = bmp;
            sourceB.Invalidate();
        }

        /// <summary>
        /// Flips source B left to right, the same way as for A.
        /// </summary>
        private void butSrcBMirrorH_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
            Color[,] oldColors = (Color[,])sourceBcolors.Clone();
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    bmp.SetPixel(x, y, oldColors[Constants.TILE_SIZE - x - 1, y]);
                    sourceBcolors[x, y] = oldColors[Constants.TILE_SIZE - x - 1, y];
                }
            }
            sourceB.BackgroundImage = bmp;
            sourceB.Invalidate();
        }

        /// <summary>
        /// Nudges the pen colour by a small random step and writes it into swatch 0 without moving
        /// the history.
        /// </summary>
        private void butAlterColor_Click(object sender, EventArgs e)
        {
            Color nuColor = butColor.BackColor;
            Random r = new Random(Environment.TickCount);
            // r.Next(10) - 5 gives -5..+4 per channel; the result is clamped to 0..255.
            int nuRr = nuColor.R + r.Next(10) - 5;
            if (nuRr < 0)
                nuRr = 0;
            if (nuRr > 255)
                nuRr = 255;
            int nuRg = nuColor.G + r.Next(10) - 5;
            if (nuRg < 0)
                nuRg = 0;
            if (nuRg > 255)
                nuRg = 255;
            int nuRb = nuColor.B + r.Next(10) - 5;
            if (nuRb < 0)
                nuRb = 0;
            if (nuRb > 255)
                nuRb = 255;
            butColor.BackColor = Color.FromArgb(nuRr, nuRg, nuRb);
            colorRadioButtons[0].BackColor = butColor.BackColor;
            butColor.Invalidate();
            colorRadioButtons[0].Invalidate();
        }

        /// <summary>
        /// Builds a new A grid with newColors[x, y] = old[y, x], which mirrors the image across its
        /// main diagonal, and shows it.
        /// </summary>
        private void butSrcArot_Click(object sender, EventArgs e)
        {
            Color[,] oldColors = (Color[,])sourceAcolors.Clone();
            Color[,] newColors = new Color[Constants.TILE_SIZE, Constants.TILE_SIZE];
            Bitmap newBmp = new Bitmap(Constants.TILE_SIZE, Constants.TILE_SIZE);
            for (int y = 0; y < Constants.TILE_SIZE; y++)
            {
                for (int x = 0; x < Constants.TILE_SIZE; x++)
                {
                    newColors[x, y] = oldColors[y, x];
                    newBmp.SetPixel(x, y, oldColors[y, x]);
                }
            }

            // Replaces the grid reference instead of writing in place, because the loop reads from
            // the unchanged clone.
            sourceAcolors = newColors;
            sourceA.BackgroundImage = newBmp;
            sourceA.Invalidate();
        }

        #region event-handling stuff

        /// <summary>
        /// Ctrl+Z and Ctrl+Y call the undo and redo handlers directly, so the same ring checks
        /// apply as for the buttons.
        /// </summary>
        private void BlendImageCreator_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Z)
            {
                e.Handled = true;
                butUndo_Click(this, new EventArgs());
            }
            else if (e.Control && e.KeyCode == Keys.Y)
            {
                e.Handled = true;
                butRedo_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Loads any image file into source A. Tag gets a new GAPIimageSaver built from the path,
        /// so cycle can reload it afterwards.
        /// </summary>
        private void butLoadSrcA_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog1 = new OpenFileDialog();
            dialog1.CheckFileExists = true;
            dialog1.CheckPathExists = true;
            dialog1.Filter = "PiNG (*.png)|*.png|JPEG (*.jpg)|*.jpg";
            dialog1.Multiselect = false;
            dialog1.Title = "Select an image as source";
            DialogResult selected = dialog1.ShowDialog();
            if (selected != DialogResult.OK)
                return;
            try
            {
                // The image must be at least TILE_SIZE square, or GetPixel throws and the catch
                // below shows the message.
                Bitmap newImage = new Bitmap(dialog1.FileName);
                for (int y = 0; y < Constants.TILE_SIZE; y++)
                {
                    for (int x = 0; x < Constants.TILE_SIZE; x++)
                    {
                        sourceAcolors[x, y] = newImage.GetPixel(x, y);
                    }
                }
                sourceA.BackgroundImage = newImage;
                sourceA.Invalidate();
                // Set only after the pixels were read successfully, so a failed load leaves the
                // previous Tag in place. Unlike a drop, loading does not change the left-button
                // tool.
                sourceA.Tag = new GAPIimageSaver(Constants.TILE_SIZE, Constants.TILE_SIZE, dialog1.FileName);
            }
            catch
            {
                // Any exception from opening or reading the file ends up here, including a file
                // that is too small.
                MessageBox.Show("Sorry, the file " + dialog1.FileName + " couldn't be loaded as image :(");
            }
        }

        /// <summary>
        /// Loads into source B, the same way as for A.
        /// </summary>
        private void butLoadSrcB_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog1 = new OpenFileDialog();
            dialog1.CheckFileExists = true;
            dialog1.CheckPathExists = true;
            dialog1.Filter = "PiNG (*.png)|*.png|JPEG (*.jpg)|*.jpg";
            dialog1.Multiselect = false;
            dialog1.Title = "Select an image as source";
            DialogResult selected = dialog1.ShowDialog();
            if (selected != DialogResult.OK)
                return;
            try
            {
                Bitmap newImage = new Bitmap(dialog1.FileName);
                for (int y = 0; y < Constants.TILE_SIZE; y++)
                {
                    for (int x = 0; x < Constants.TILE_SIZE; x++)
                    {
                        sourceBcolors[x, y] = newImage.GetPixel(x, y);
                    }
                }
                sourceB.BackgroundImage = newImage;
                sourceB.Invalidate();
                sourceB.Tag = new GAPIimageSaver(Constants.TILE_SIZE, Constants.TILE_SIZE, dialog1.FileName);
            }
            catch
            {
                MessageBox.Show("Sorry, the file " + dialog1.FileName + " couldn't be loaded as image :(");
            }
        }

        /// <summary>
        /// Changing the colour variation implies pen work, so the left button switches to the pen.
        /// </summary>
        private void colorVary_ValueChanged(object sender, EventArgs e)
        {
            rbLbPen.Checked = true;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlendImageCreator));
            this.sourceBSelector = new System.Windows.Forms.ComboBox();
            this.labSourcesB = new System.Windows.Forms.Label();
            this.grpOverview = new System.Windows.Forms.GroupBox();
            this.overviewUp = new System.Windows.Forms.Panel();
            this.overviewLeft = new System.Windows.Forms.Panel();
            this.overviewDown = new System.Windows.Forms.Panel();
            this.overviewRight = new System.Windows.Forms.Panel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butDone = new System.Windows.Forms.Button();
            this.rbLbSourceA = new System.Windows.Forms.RadioButton();
            this.butUndo = new System.Windows.Forms.Button();
            this.butRedo = new System.Windows.Forms.Button();
            this.rbLbSourceB = new System.Windows.Forms.RadioButton();
            this.rbPipette = new System.Windows.Forms.RadioButton();
            this.rbLbPen = new System.Windows.Forms.RadioButton();
            this.transparency = new System.Windows.Forms.TrackBar();
            this.labTransparency = new System.Windows.Forms.Label();
            this.transparencyValue = new System.Windows.Forms.Label();
            this.sizeValue = new System.Windows.Forms.Label();
            this.labSize = new System.Windows.Forms.Label();
            this.size = new System.Windows.Forms.TrackBar();
            this.falloffPanel = new System.Windows.Forms.Panel();
            this.rbFallOff100 = new System.Windows.Forms.RadioButton();
            this.rbFallOff75 = new System.Windows.Forms.RadioButton();
            this.rbFallOff50 = new System.Windows.Forms.RadioButton();
            this.rbFallOff25 = new System.Windows.Forms.RadioButton();
            this.rbFallOff0 = new System.Windows.Forms.RadioButton();
            this.labSourcesA = new System.Windows.Forms.Label();
            this.sourceASelector = new System.Windows.Forms.ComboBox();
            this.sourceA = new System.Windows.Forms.Panel();
            this.sourceB = new System.Windows.Forms.Panel();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.butColor = new System.Windows.Forms.Button();
            this.labCurrentColor = new System.Windows.Forms.Label();
            this.butSourceACycle = new System.Windows.Forms.Button();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.butStore = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labFalloff = new System.Windows.Forms.Label();
            this.butSourceBCycle = new System.Windows.Forms.Button();
            this.butSrcAMirrorH = new System.Windows.Forms.Button();
            this.butSrcAMirrorV = new System.Windows.Forms.Button();
            this.butSrcBMirrorV = new System.Windows.Forms.Button();
            this.butSrcBMirrorH = new System.Windows.Forms.Button();
            this.butAlterColor = new System.Windows.Forms.Button();
            this.butSrcArot = new System.Windows.Forms.Button();
            this.butSrcBRot = new System.Windows.Forms.Button();
            this.chkXOverlap = new System.Windows.Forms.CheckBox();
            this.chkYOverlap = new System.Windows.Forms.CheckBox();
            this.butLoadSrcA = new System.Windows.Forms.Button();
            this.butLoadSrcB = new System.Windows.Forms.Button();
            this.sizeVary = new System.Windows.Forms.NumericUpDown();
            this.labSizeVary = new System.Windows.Forms.Label();
            this.labColorVary = new System.Windows.Forms.Label();
            this.colorVary = new System.Windows.Forms.NumericUpDown();
            this.grpLMB = new System.Windows.Forms.GroupBox();
            this.grpRMB = new System.Windows.Forms.GroupBox();
            this.rbRbSourceA = new System.Windows.Forms.RadioButton();
            this.rbRbPen = new System.Windows.Forms.RadioButton();
            this.rbRbSourceB = new System.Windows.Forms.RadioButton();
            this.grpMMB = new System.Windows.Forms.GroupBox();
            this.rbMbPen = new System.Windows.Forms.RadioButton();
            this.grpOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.size)).BeginInit();
            this.falloffPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeVary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorVary)).BeginInit();
            this.grpLMB.SuspendLayout();
            this.grpRMB.SuspendLayout();
            this.grpMMB.SuspendLayout();
            this.SuspendLayout();
            // 
            // sourceBSelector
            // 
            this.sourceBSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceBSelector.FormattingEnabled = true;
            this.sourceBSelector.Location = new System.Drawing.Point(715, 6);
            this.sourceBSelector.Name = "sourceBSelector";
            this.sourceBSelector.Size = new System.Drawing.Size(121, 21);
            this.sourceBSelector.TabIndex = 1;
            this.sourceBSelector.SelectedIndexChanged += new System.EventHandler(this.sourceBSelector_SelectedIndexChanged);
            // 
            // labSourcesB
            // 
            this.labSourcesB.AutoSize = true;
            this.labSourcesB.Location = new System.Drawing.Point(632, 9);
            this.labSourcesB.Name = "labSourcesB";
            this.labSourcesB.Size = new System.Drawing.Size(57, 13);
            this.labSourcesB.TabIndex = 2;
            this.labSourcesB.Text = "sources B:";
            // 
            // grpOverview
            // 
            this.grpOverview.Controls.Add(this.overviewUp);
            this.grpOverview.Controls.Add(this.overviewLeft);
            this.grpOverview.Controls.Add(this.overviewDown);
            this.grpOverview.Controls.Add(this.overviewRight);
            this.grpOverview.Location = new System.Drawing.Point(354, 6);
            this.grpOverview.Name = "grpOverview";
            this.grpOverview.Size = new System.Drawing.Size(201, 170);
            this.grpOverview.TabIndex = 3;
            this.grpOverview.TabStop = false;
            this.grpOverview.Text = "overview";
            // 
            // overviewUp
            // 
            this.overviewUp.AllowDrop = true;
            this.overviewUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.overviewUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.overviewUp.Location = new System.Drawing.Point(76, 13);
            this.overviewUp.Name = "overviewUp";
            this.overviewUp.Size = new System.Drawing.Size(48, 48);
            this.overviewUp.TabIndex = 9;
            this.overviewUp.DragOver += new System.Windows.Forms.DragEventHandler(this.image_DragOver);
            this.overviewUp.DragDrop += new System.Windows.Forms.DragEventHandler(this.image_DragDrop);
            // 
            // overviewLeft
            // 
            this.overviewLeft.AllowDrop = true;
            this.overviewLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.overviewLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.overviewLeft.Location = new System.Drawing.Point(28, 61);
            this.overviewLeft.Name = "overviewLeft";
            this.overviewLeft.Size = new System.Drawing.Size(48, 48);
            this.overviewLeft.TabIndex = 8;
            this.overviewLeft.DragOver += new System.Windows.Forms.DragEventHandler(this.image_DragOver);
            this.overviewLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.image_DragDrop);
            // 
            // overviewDown
            // 
            this.overviewDown.AllowDrop = true;
            this.overviewDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.overviewDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.overviewDown.Location = new System.Drawing.Point(76, 109);
            this.overviewDown.Name = "overviewDown";
            this.overviewDown.Size = new System.Drawing.Size(48, 48);
            this.overviewDown.TabIndex = 6;
            this.overviewDown.DragOver += new System.Windows.Forms.DragEventHandler(this.image_DragOver);
            this.overviewDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.image_DragDrop);
            // 
            // overviewRight
            // 
            this.overviewRight.AllowDrop = true;
            this.overviewRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.overviewRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.overviewRight.Location = new System.Drawing.Point(124, 61);
            this.overviewRight.Name = "overviewRight";
            this.overviewRight.Size = new System.Drawing.Size(48, 48);
            this.overviewRight.TabIndex = 5;
            this.overviewRight.DragOver += new System.Windows.Forms.DragEventHandler(this.image_DragOver);
            this.overviewRight.DragDrop += new System.Windows.Forms.DragEventHandler(this.image_DragDrop);
            // 
            // butCancel
            // 
            this.butCancel.BackColor = System.Drawing.Color.Brown;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(688, 681);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(192, 32);
            this.butCancel.TabIndex = 19;
            this.butCancel.Text = "cancel";
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butDone
            // 
            this.butDone.BackColor = System.Drawing.Color.ForestGreen;
            this.butDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butDone.Location = new System.Drawing.Point(688, 641);
            this.butDone.Name = "butDone";
            this.butDone.Size = new System.Drawing.Size(192, 32);
            this.butDone.TabIndex = 18;
            this.butDone.Text = "store && add";
            this.butDone.UseVisualStyleBackColor = false;
            this.butDone.Click += new System.EventHandler(this.butDone_Click);
            // 
            // rbLbSourceA
            // 
            this.rbLbSourceA.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbLbSourceA.Checked = true;
            this.rbLbSourceA.Location = new System.Drawing.Point(3, 12);
            this.rbLbSourceA.Name = "rbLbSourceA";
            this.rbLbSourceA.Size = new System.Drawing.Size(50, 50);
            this.rbLbSourceA.TabIndex = 20;
            this.rbLbSourceA.TabStop = true;
            this.rbLbSourceA.Text = "from A";
            this.rbLbSourceA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLbSourceA.UseVisualStyleBackColor = true;
            // 
            // butUndo
            // 
            this.butUndo.Enabled = false;
            this.butUndo.Location = new System.Drawing.Point(373, 182);
            this.butUndo.Name = "butUndo";
            this.butUndo.Size = new System.Drawing.Size(75, 23);
            this.butUndo.TabIndex = 22;
            this.butUndo.Text = "< undo";
            this.butUndo.UseVisualStyleBackColor = true;
            this.butUndo.Click += new System.EventHandler(this.butUndo_Click);
            // 
            // butRedo
            // 
            this.butRedo.Enabled = false;
            this.butRedo.Location = new System.Drawing.Point(455, 182);
            this.butRedo.Name = "butRedo";
            this.butRedo.Size = new System.Drawing.Size(75, 23);
            this.butRedo.TabIndex = 23;
            this.butRedo.Text = "redo >";
            this.butRedo.UseVisualStyleBackColor = true;
            this.butRedo.Click += new System.EventHandler(this.butRedo_Click);
            // 
            // rbLbSourceB
            // 
            this.rbLbSourceB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbLbSourceB.Location = new System.Drawing.Point(103, 12);
            this.rbLbSourceB.Name = "rbLbSourceB";
            this.rbLbSourceB.Size = new System.Drawing.Size(50, 50);
            this.rbLbSourceB.TabIndex = 30;
            this.rbLbSourceB.Text = "from B";
            this.rbLbSourceB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLbSourceB.UseVisualStyleBackColor = true;
            // 
            // rbPipette
            // 
            this.rbPipette.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbPipette.Location = new System.Drawing.Point(57, 12);
            this.rbPipette.Name = "rbPipette";
            this.rbPipette.Size = new System.Drawing.Size(50, 50);
            this.rbPipette.TabIndex = 32;
            this.rbPipette.Text = "pipette";
            this.rbPipette.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbPipette.UseVisualStyleBackColor = true;
            // 
            // rbLbPen
            // 
            this.rbLbPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbLbPen.Image = ((System.Drawing.Image)(resources.GetObject("rbLbPen.Image")));
            this.rbLbPen.Location = new System.Drawing.Point(53, 12);
            this.rbLbPen.Name = "rbLbPen";
            this.rbLbPen.Size = new System.Drawing.Size(50, 50);
            this.rbLbPen.TabIndex = 33;
            this.rbLbPen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLbPen.UseVisualStyleBackColor = true;
            // 
            // transparency
            // 
            this.transparency.Location = new System.Drawing.Point(87, 591);
            this.transparency.Maximum = 99;
            this.transparency.Name = "transparency";
            this.transparency.Size = new System.Drawing.Size(163, 45);
            this.transparency.TabIndex = 34;
            this.transparency.TickFrequency = 10;
            this.transparency.Scroll += new System.EventHandler(this.transparency_Scroll);
            // 
            // labTransparency
            // 
            this.labTransparency.Location = new System.Drawing.Point(3, 591);
            this.labTransparency.Name = "labTransparency";
            this.labTransparency.Size = new System.Drawing.Size(84, 34);
            this.labTransparency.TabIndex = 35;
            this.labTransparency.Text = "transparency:";
            this.labTransparency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // transparencyValue
            // 
            this.transparencyValue.Location = new System.Drawing.Point(246, 586);
            this.transparencyValue.Name = "transparencyValue";
            this.transparencyValue.Size = new System.Drawing.Size(35, 34);
            this.transparencyValue.TabIndex = 36;
            this.transparencyValue.Text = "0%";
            this.transparencyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sizeValue
            // 
            this.sizeValue.Location = new System.Drawing.Point(248, 622);
            this.sizeValue.Name = "sizeValue";
            this.sizeValue.Size = new System.Drawing.Size(27, 34);
            this.sizeValue.TabIndex = 39;
            this.sizeValue.Text = "3";
            this.sizeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labSize
            // 
            this.labSize.Location = new System.Drawing.Point(37, 623);
            this.labSize.Name = "labSize";
            this.labSize.Size = new System.Drawing.Size(50, 34);
            this.labSize.TabIndex = 38;
            this.labSize.Text = "size:";
            this.labSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // size
            // 
            this.size.Location = new System.Drawing.Point(87, 625);
            this.size.Maximum = 15;
            this.size.Minimum = 1;
            this.size.Name = "size";
            this.size.Size = new System.Drawing.Size(163, 45);
            this.size.TabIndex = 37;
            this.size.TickFrequency = 2;
            this.size.Value = 3;
            this.size.Scroll += new System.EventHandler(this.size_Scroll);
            // 
            // falloffPanel
            // 
            this.falloffPanel.Controls.Add(this.rbFallOff100);
            this.falloffPanel.Controls.Add(this.rbFallOff75);
            this.falloffPanel.Controls.Add(this.rbFallOff50);
            this.falloffPanel.Controls.Add(this.rbFallOff25);
            this.falloffPanel.Controls.Add(this.rbFallOff0);
            this.falloffPanel.Location = new System.Drawing.Point(54, 668);
            this.falloffPanel.Name = "falloffPanel";
            this.falloffPanel.Size = new System.Drawing.Size(250, 50);
            this.falloffPanel.TabIndex = 41;
            // 
            // rbFallOff100
            // 
            this.rbFallOff100.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFallOff100.Image = ((System.Drawing.Image)(resources.GetObject("rbFallOff100.Image")));
            this.rbFallOff100.Location = new System.Drawing.Point(200, 0);
            this.rbFallOff100.Name = "rbFallOff100";
            this.rbFallOff100.Size = new System.Drawing.Size(50, 50);
            this.rbFallOff100.TabIndex = 37;
            this.rbFallOff100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFallOff100.UseVisualStyleBackColor = true;
            // 
            // rbFallOff75
            // 
            this.rbFallOff75.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFallOff75.Checked = true;
            this.rbFallOff75.Image = ((System.Drawing.Image)(resources.GetObject("rbFallOff75.Image")));
            this.rbFallOff75.Location = new System.Drawing.Point(150, 0);
            this.rbFallOff75.Name = "rbFallOff75";
            this.rbFallOff75.Size = new System.Drawing.Size(50, 50);
            this.rbFallOff75.TabIndex = 36;
            this.rbFallOff75.TabStop = true;
            this.rbFallOff75.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFallOff75.UseVisualStyleBackColor = true;
            // 
            // rbFallOff50
            // 
            this.rbFallOff50.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFallOff50.Image = ((System.Drawing.Image)(resources.GetObject("rbFallOff50.Image")));
            this.rbFallOff50.Location = new System.Drawing.Point(100, 0);
            this.rbFallOff50.Name = "rbFallOff50";
            this.rbFallOff50.Size = new System.Drawing.Size(50, 50);
            this.rbFallOff50.TabIndex = 35;
            this.rbFallOff50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFallOff50.UseVisualStyleBackColor = true;
            // 
            // rbFallOff25
            // 
            this.rbFallOff25.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFallOff25.Image = ((System.Drawing.Image)(resources.GetObject("rbFallOff25.Image")));
            this.rbFallOff25.Location = new System.Drawing.Point(50, 0);
            this.rbFallOff25.Name = "rbFallOff25";
            this.rbFallOff25.Size = new System.Drawing.Size(50, 50);
            this.rbFallOff25.TabIndex = 34;
            this.rbFallOff25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFallOff25.UseVisualStyleBackColor = true;
            // 
            // rbFallOff0
            // 
            this.rbFallOff0.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFallOff0.Image = ((System.Drawing.Image)(resources.GetObject("rbFallOff0.Image")));
            this.rbFallOff0.Location = new System.Drawing.Point(0, 0);
            this.rbFallOff0.Name = "rbFallOff0";
            this.rbFallOff0.Size = new System.Drawing.Size(50, 50);
            this.rbFallOff0.TabIndex = 33;
            this.rbFallOff0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFallOff0.UseVisualStyleBackColor = true;
            // 
            // labSourcesA
            // 
            this.labSourcesA.AutoSize = true;
            this.labSourcesA.Location = new System.Drawing.Point(39, 9);
            this.labSourcesA.Name = "labSourcesA";
            this.labSourcesA.Size = new System.Drawing.Size(57, 13);
            this.labSourcesA.TabIndex = 43;
            this.labSourcesA.Text = "sources A:";
            // 
            // sourceASelector
            // 
            this.sourceASelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceASelector.FormattingEnabled = true;
            this.sourceASelector.Location = new System.Drawing.Point(122, 6);
            this.sourceASelector.Name = "sourceASelector";
            this.sourceASelector.Size = new System.Drawing.Size(121, 21);
            this.sourceASelector.TabIndex = 42;
            this.sourceASelector.SelectedIndexChanged += new System.EventHandler(this.sourceASelector_SelectedIndexChanged);
            // 
            // sourceA
            // 
            this.sourceA.AllowDrop = true;
            this.sourceA.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sourceA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.sourceA.Location = new System.Drawing.Point(39, 306);
            this.sourceA.Name = "sourceA";
            this.sourceA.Size = new System.Drawing.Size(192, 192);
            this.sourceA.TabIndex = 44;
            // 
            // sourceB
            // 
            this.sourceB.AllowDrop = true;
            this.sourceB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sourceB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sourceB.Location = new System.Drawing.Point(661, 306);
            this.sourceB.Name = "sourceB";
            this.sourceB.Size = new System.Drawing.Size(192, 192);
            this.sourceB.TabIndex = 45;
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            this.colorDialog.SolidColorOnly = true;
            // 
            // butColor
            // 
            this.butColor.BackColor = System.Drawing.Color.White;
            this.butColor.Location = new System.Drawing.Point(502, 575);
            this.butColor.Name = "butColor";
            this.butColor.Size = new System.Drawing.Size(82, 35);
            this.butColor.TabIndex = 46;
            this.butColor.UseVisualStyleBackColor = false;
            this.butColor.Click += new System.EventHandler(this.butColor_Click);
            // 
            // labCurrentColor
            // 
            this.labCurrentColor.AutoSize = true;
            this.labCurrentColor.Location = new System.Drawing.Point(431, 575);
            this.labCurrentColor.Name = "labCurrentColor";
            this.labCurrentColor.Size = new System.Drawing.Size(69, 13);
            this.labCurrentColor.TabIndex = 47;
            this.labCurrentColor.Text = "current color:";
            // 
            // butSourceACycle
            // 
            this.butSourceACycle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSourceACycle.Location = new System.Drawing.Point(59, 526);
            this.butSourceACycle.Name = "butSourceACycle";
            this.butSourceACycle.Size = new System.Drawing.Size(84, 30);
            this.butSourceACycle.TabIndex = 49;
            this.butSourceACycle.Text = "<  cycle  >";
            this.butSourceACycle.UseVisualStyleBackColor = true;
            this.butSourceACycle.Click += new System.EventHandler(this.butSourceACycle_Click);
            // 
            // colorPanel
            // 
            this.colorPanel.Location = new System.Drawing.Point(411, 611);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(200, 100);
            this.colorPanel.TabIndex = 52;
            // 
            // butStore
            // 
            this.butStore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.butStore.Location = new System.Drawing.Point(688, 603);
            this.butStore.Name = "butStore";
            this.butStore.Size = new System.Drawing.Size(192, 32);
            this.butStore.TabIndex = 53;
            this.butStore.Text = "store";
            this.butStore.UseVisualStyleBackColor = false;
            this.butStore.Click += new System.EventHandler(this.butStore_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(384, 595);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "previous colors:";
            // 
            // labFalloff
            // 
            this.labFalloff.AutoSize = true;
            this.labFalloff.Location = new System.Drawing.Point(13, 687);
            this.labFalloff.Name = "labFalloff";
            this.labFalloff.Size = new System.Drawing.Size(35, 13);
            this.labFalloff.TabIndex = 55;
            this.labFalloff.Text = "falloff:";
            // 
            // butSourceBCycle
            // 
            this.butSourceBCycle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSourceBCycle.Location = new System.Drawing.Point(752, 526);
            this.butSourceBCycle.Name = "butSourceBCycle";
            this.butSourceBCycle.Size = new System.Drawing.Size(84, 30);
            this.butSourceBCycle.TabIndex = 56;
            this.butSourceBCycle.Text = "<  cycle  >";
            this.butSourceBCycle.UseVisualStyleBackColor = true;
            this.butSourceBCycle.Click += new System.EventHandler(this.butSourceBCycle_Click);
            // 
            // butSrcAMirrorH
            // 
            this.butSrcAMirrorH.Location = new System.Drawing.Point(93, 497);
            this.butSrcAMirrorH.Name = "butSrcAMirrorH";
            this.butSrcAMirrorH.Size = new System.Drawing.Size(75, 23);
            this.butSrcAMirrorH.TabIndex = 57;
            this.butSrcAMirrorH.Text = "<- mirror ->";
            this.butSrcAMirrorH.UseVisualStyleBackColor = true;
            this.butSrcAMirrorH.Click += new System.EventHandler(this.butSrcAMirrorH_Click);
            // 
            // butSrcAMirrorV
            // 
            this.butSrcAMirrorV.Location = new System.Drawing.Point(19, 360);
            this.butSrcAMirrorV.Name = "butSrcAMirrorV";
            this.butSrcAMirrorV.Size = new System.Drawing.Size(21, 86);
            this.butSrcAMirrorV.TabIndex = 58;
            this.butSrcAMirrorV.Text = "^\r\nm\r\nv";
            this.butSrcAMirrorV.UseVisualStyleBackColor = true;
            this.butSrcAMirrorV.Click += new System.EventHandler(this.butSrcAMirrorV_Click);
            // 
            // butSrcBMirrorV
            // 
            this.butSrcBMirrorV.Location = new System.Drawing.Point(852, 360);
            this.butSrcBMirrorV.Name = "butSrcBMirrorV";
            this.butSrcBMirrorV.Size = new System.Drawing.Size(21, 86);
            this.butSrcBMirrorV.TabIndex = 59;
            this.butSrcBMirrorV.Text = "^\r\nm\r\nv";
            this.butSrcBMirrorV.UseVisualStyleBackColor = true;
            this.butSrcBMirrorV.Click += new System.EventHandler(this.butSrcBMirrorV_Click);
            // 
            // butSrcBMirrorH
            // 
            this.butSrcBMirrorH.Location = new System.Drawing.Point(715, 497);
            this.butSrcBMirrorH.Name = "butSrcBMirrorH";
            this.butSrcBMirrorH.Size = new System.Drawing.Size(75, 23);
            this.butSrcBMirrorH.TabIndex = 60;
            this.butSrcBMirrorH.Text = "<- mirror ->";
            this.butSrcBMirrorH.UseVisualStyleBackColor = true;
            this.butSrcBMirrorH.Click += new System.EventHandler(this.butSrcBMirrorH_Click);
            // 
            // butAlterColor
            // 
            this.butAlterColor.Location = new System.Drawing.Point(583, 575);
            this.butAlterColor.Name = "butAlterColor";
            this.butAlterColor.Size = new System.Drawing.Size(35, 35);
            this.butAlterColor.TabIndex = 61;
            this.butAlterColor.Text = "alter";
            this.butAlterColor.UseVisualStyleBackColor = true;
            this.butAlterColor.Click += new System.EventHandler(this.butAlterColor_Click);
            // 
            // butSrcArot
            // 
            this.butSrcArot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSrcArot.BackgroundImage")));
            this.butSrcArot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.butSrcArot.Location = new System.Drawing.Point(13, 496);
            this.butSrcArot.Name = "butSrcArot";
            this.butSrcArot.Size = new System.Drawing.Size(28, 28);
            this.butSrcArot.TabIndex = 62;
            this.butSrcArot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSrcArot.UseVisualStyleBackColor = true;
            this.butSrcArot.Click += new System.EventHandler(this.butSrcArot_Click);
            // 
            // butSrcBRot
            // 
            this.butSrcBRot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSrcBRot.BackgroundImage")));
            this.butSrcBRot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.butSrcBRot.Location = new System.Drawing.Point(852, 497);
            this.butSrcBRot.Name = "butSrcBRot";
            this.butSrcBRot.Size = new System.Drawing.Size(28, 28);
            this.butSrcBRot.TabIndex = 63;
            this.butSrcBRot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSrcBRot.UseVisualStyleBackColor = true;
            // 
            // chkXOverlap
            // 
            this.chkXOverlap.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkXOverlap.AutoSize = true;
            this.chkXOverlap.Checked = true;
            this.chkXOverlap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkXOverlap.Location = new System.Drawing.Point(325, 668);
            this.chkXOverlap.Name = "chkXOverlap";
            this.chkXOverlap.Size = new System.Drawing.Size(71, 23);
            this.chkXOverlap.TabIndex = 65;
            this.chkXOverlap.Text = "overpaint X";
            this.chkXOverlap.UseVisualStyleBackColor = true;
            // 
            // chkYOverlap
            // 
            this.chkYOverlap.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkYOverlap.AutoSize = true;
            this.chkYOverlap.Checked = true;
            this.chkYOverlap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkYOverlap.Location = new System.Drawing.Point(325, 690);
            this.chkYOverlap.Name = "chkYOverlap";
            this.chkYOverlap.Size = new System.Drawing.Size(71, 23);
            this.chkYOverlap.TabIndex = 66;
            this.chkYOverlap.Text = "overpaint Y";
            this.chkYOverlap.UseVisualStyleBackColor = true;
            // 
            // butLoadSrcA
            // 
            this.butLoadSrcA.Location = new System.Drawing.Point(3, 306);
            this.butLoadSrcA.Name = "butLoadSrcA";
            this.butLoadSrcA.Size = new System.Drawing.Size(38, 23);
            this.butLoadSrcA.TabIndex = 68;
            this.butLoadSrcA.Text = "load";
            this.butLoadSrcA.UseVisualStyleBackColor = true;
            this.butLoadSrcA.Click += new System.EventHandler(this.butLoadSrcA_Click);
            // 
            // butLoadSrcB
            // 
            this.butLoadSrcB.Location = new System.Drawing.Point(852, 306);
            this.butLoadSrcB.Name = "butLoadSrcB";
            this.butLoadSrcB.Size = new System.Drawing.Size(38, 23);
            this.butLoadSrcB.TabIndex = 69;
            this.butLoadSrcB.Text = "load";
            this.butLoadSrcB.UseVisualStyleBackColor = true;
            this.butLoadSrcB.Click += new System.EventHandler(this.butLoadSrcB_Click);
            // 
            // sizeVary
            // 
            this.sizeVary.Location = new System.Drawing.Point(298, 629);
            this.sizeVary.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.sizeVary.Name = "sizeVary";
            this.sizeVary.Size = new System.Drawing.Size(34, 20);
            this.sizeVary.TabIndex = 70;
            // 
            // labSizeVary
            // 
            this.labSizeVary.AutoSize = true;
            this.labSizeVary.Location = new System.Drawing.Point(265, 633);
            this.labSizeVary.Name = "labSizeVary";
            this.labSizeVary.Size = new System.Drawing.Size(30, 13);
            this.labSizeVary.TabIndex = 71;
            this.labSizeVary.Text = "vary:";
            // 
            // labColorVary
            // 
            this.labColorVary.AutoSize = true;
            this.labColorVary.Location = new System.Drawing.Point(622, 573);
            this.labColorVary.Name = "labColorVary";
            this.labColorVary.Size = new System.Drawing.Size(30, 13);
            this.labColorVary.TabIndex = 73;
            this.labColorVary.Text = "vary:";
            // 
            // colorVary
            // 
            this.colorVary.Location = new System.Drawing.Point(618, 589);
            this.colorVary.Name = "colorVary";
            this.colorVary.Size = new System.Drawing.Size(34, 20);
            this.colorVary.TabIndex = 72;
            this.colorVary.ValueChanged += new System.EventHandler(this.colorVary_ValueChanged);
            // 
            // grpLMB
            // 
            this.grpLMB.Controls.Add(this.rbLbSourceA);
            this.grpLMB.Controls.Add(this.rbLbPen);
            this.grpLMB.Controls.Add(this.rbLbSourceB);
            this.grpLMB.Location = new System.Drawing.Point(228, 500);
            this.grpLMB.Name = "grpLMB";
            this.grpLMB.Size = new System.Drawing.Size(156, 64);
            this.grpLMB.TabIndex = 74;
            this.grpLMB.TabStop = false;
            this.grpLMB.Text = "left button";
            // 
            // grpRMB
            // 
            this.grpRMB.Controls.Add(this.rbRbSourceA);
            this.grpRMB.Controls.Add(this.rbRbPen);
            this.grpRMB.Controls.Add(this.rbRbSourceB);
            this.grpRMB.Location = new System.Drawing.Point(506, 500);
            this.grpRMB.Name = "grpRMB";
            this.grpRMB.Size = new System.Drawing.Size(156, 64);
            this.grpRMB.TabIndex = 75;
            this.grpRMB.TabStop = false;
            this.grpRMB.Text = "right button";
            // 
            // rbRbSourceA
            // 
            this.rbRbSourceA.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbRbSourceA.Location = new System.Drawing.Point(3, 12);
            this.rbRbSourceA.Name = "rbRbSourceA";
            this.rbRbSourceA.Size = new System.Drawing.Size(50, 50);
            this.rbRbSourceA.TabIndex = 20;
            this.rbRbSourceA.Text = "from A";
            this.rbRbSourceA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRbSourceA.UseVisualStyleBackColor = true;
            // 
            // rbRbPen
            // 
            this.rbRbPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbRbPen.Image = ((System.Drawing.Image)(resources.GetObject("rbRbPen.Image")));
            this.rbRbPen.Location = new System.Drawing.Point(53, 12);
            this.rbRbPen.Name = "rbRbPen";
            this.rbRbPen.Size = new System.Drawing.Size(50, 50);
            this.rbRbPen.TabIndex = 33;
            this.rbRbPen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRbPen.UseVisualStyleBackColor = true;
            // 
            // rbRbSourceB
            // 
            this.rbRbSourceB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbRbSourceB.Checked = true;
            this.rbRbSourceB.Location = new System.Drawing.Point(103, 12);
            this.rbRbSourceB.Name = "rbRbSourceB";
            this.rbRbSourceB.Size = new System.Drawing.Size(50, 50);
            this.rbRbSourceB.TabIndex = 30;
            this.rbRbSourceB.TabStop = true;
            this.rbRbSourceB.Text = "from B";
            this.rbRbSourceB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRbSourceB.UseVisualStyleBackColor = true;
            // 
            // grpMMB
            // 
            this.grpMMB.Controls.Add(this.rbMbPen);
            this.grpMMB.Controls.Add(this.rbPipette);
            this.grpMMB.Location = new System.Drawing.Point(390, 500);
            this.grpMMB.Name = "grpMMB";
            this.grpMMB.Size = new System.Drawing.Size(110, 64);
            this.grpMMB.TabIndex = 76;
            this.grpMMB.TabStop = false;
            this.grpMMB.Text = "middle button";
            // 
            // rbMbPen
            // 
            this.rbMbPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbMbPen.Checked = true;
            this.rbMbPen.Image = ((System.Drawing.Image)(resources.GetObject("rbMbPen.Image")));
            this.rbMbPen.Location = new System.Drawing.Point(6, 12);
            this.rbMbPen.Name = "rbMbPen";
            this.rbMbPen.Size = new System.Drawing.Size(50, 50);
            this.rbMbPen.TabIndex = 33;
            this.rbMbPen.TabStop = true;
            this.rbMbPen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbMbPen.UseVisualStyleBackColor = true;
            // 
            // BlendImageCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 723);
            this.Controls.Add(this.grpMMB);
            this.Controls.Add(this.grpRMB);
            this.Controls.Add(this.grpLMB);
            this.Controls.Add(this.labColorVary);
            this.Controls.Add(this.colorVary);
            this.Controls.Add(this.labSizeVary);
            this.Controls.Add(this.sizeVary);
            this.Controls.Add(this.butLoadSrcB);
            this.Controls.Add(this.butLoadSrcA);
            this.Controls.Add(this.chkYOverlap);
            this.Controls.Add(this.chkXOverlap);
            this.Controls.Add(this.butSrcBRot);
            this.Controls.Add(this.butSrcArot);
            this.Controls.Add(this.butAlterColor);
            this.Controls.Add(this.butSrcBMirrorH);
            this.Controls.Add(this.butSrcBMirrorV);
            this.Controls.Add(this.butSrcAMirrorV);
            this.Controls.Add(this.butSrcAMirrorH);
            this.Controls.Add(this.butSourceBCycle);
            this.Controls.Add(this.labFalloff);
            this.Controls.Add(this.butStore);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.colorPanel);
            this.Controls.Add(this.butSourceACycle);
            this.Controls.Add(this.labCurrentColor);
            this.Controls.Add(this.butColor);
            this.Controls.Add(this.sourceB);
            this.Controls.Add(this.sourceA);
            this.Controls.Add(this.labSourcesA);
            this.Controls.Add(this.sourceASelector);
            this.Controls.Add(this.falloffPanel);
            this.Controls.Add(this.sizeValue);
            this.Controls.Add(this.labSize);
            this.Controls.Add(this.size);
            this.Controls.Add(this.transparencyValue);
            this.Controls.Add(this.labTransparency);
            this.Controls.Add(this.transparency);
            this.Controls.Add(this.butRedo);
            this.Controls.Add(this.butUndo);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butDone);
            this.Controls.Add(this.grpOverview);
            this.Controls.Add(this.labSourcesB);
            this.Controls.Add(this.sourceBSelector);
            this.Name = "BlendImageCreator";
            this.Text = "BlendImageCreator";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BlendImageCreator_KeyUp);
            this.grpOverview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.size)).EndInit();
            this.falloffPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sizeVary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorVary)).EndInit();
            this.grpLMB.ResumeLayout(false);
            this.grpRMB.ResumeLayout(false);
            this.grpMMB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        private System.Windows.Forms.ComboBox sourceBSelector;
        private System.Windows.Forms.Label labSourcesB;
        private System.Windows.Forms.GroupBox grpOverview;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butDone;
        private System.Windows.Forms.RadioButton rbLbSourceA;
        private System.Windows.Forms.Button butUndo;
        private System.Windows.Forms.Button butRedo;
        private System.Windows.Forms.RadioButton rbLbSourceB;
        private System.Windows.Forms.RadioButton rbPipette;
        private System.Windows.Forms.RadioButton rbLbPen;
        private System.Windows.Forms.TrackBar transparency;
        private System.Windows.Forms.Label labTransparency;
        private System.Windows.Forms.Label transparencyValue;
        private System.Windows.Forms.Label sizeValue;
        private System.Windows.Forms.Label labSize;
        private System.Windows.Forms.TrackBar size;
        private System.Windows.Forms.Panel falloffPanel;
        private System.Windows.Forms.RadioButton rbFallOff0;
        private System.Windows.Forms.RadioButton rbFallOff100;
        private System.Windows.Forms.RadioButton rbFallOff75;
        private System.Windows.Forms.RadioButton rbFallOff50;
        private System.Windows.Forms.RadioButton rbFallOff25;
        private System.Windows.Forms.Label labSourcesA;
        private System.Windows.Forms.ComboBox sourceASelector;
        private System.Windows.Forms.Panel sourceA;
        private System.Windows.Forms.Panel sourceB;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button butColor;
        private System.Windows.Forms.Label labCurrentColor;
        private System.Windows.Forms.Button butSourceACycle;
        private System.Windows.Forms.Panel colorPanel;
        private System.Windows.Forms.Button butStore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel overviewUp;
        private System.Windows.Forms.Panel overviewLeft;
        private System.Windows.Forms.Panel overviewDown;
        private System.Windows.Forms.Panel overviewRight;
        private System.Windows.Forms.Label labFalloff;
        private System.Windows.Forms.Button butSourceBCycle;
        private System.Windows.Forms.Button butSrcAMirrorH;
        private System.Windows.Forms.Button butSrcAMirrorV;
        private System.Windows.Forms.Button butSrcBMirrorV;
        private System.Windows.Forms.Button butSrcBMirrorH;
        private System.Windows.Forms.Button butAlterColor;
        private System.Windows.Forms.Button butSrcArot;
        private System.Windows.Forms.Button butSrcBRot;
        private System.Windows.Forms.CheckBox chkXOverlap;
        private System.Windows.Forms.CheckBox chkYOverlap;
        private System.Windows.Forms.Button butLoadSrcA;
        private System.Windows.Forms.Button butLoadSrcB;
        private System.Windows.Forms.NumericUpDown sizeVary;
        private System.Windows.Forms.Label labSizeVary;
        private System.Windows.Forms.Label labColorVary;
        private System.Windows.Forms.NumericUpDown colorVary;
        private System.Windows.Forms.GroupBox grpLMB;
        private System.Windows.Forms.GroupBox grpRMB;
        private System.Windows.Forms.RadioButton rbRbSourceA;
        private System.Windows.Forms.RadioButton rbRbPen;
        private System.Windows.Forms.RadioButton rbRbSourceB;
        private System.Windows.Forms.GroupBox grpMMB;
        private System.Windows.Forms.RadioButton rbMbPen;

        /// <summary>
        /// Control with no background painting. Its owners draw every pixel in their Paint
        /// handlers, so erasing first would only add flicker.
        /// </summary>
        private class PaintPanel : Control
        {
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
            }
        }

        /// <summary>
        /// Created in myInit, not by the designer, and placed by hand.
        /// </summary>
        private PaintPanel paintPanel;
        private PaintPanel overviewCenter;
        /// <summary>
        /// Fifty palette swatches. Index 0 is the most recent colour and newPaintColor shifts older
        /// ones towards 49.
        /// </summary>
        private RadioButton[] colorRadioButtons;
        /// <summary>
        /// Sized once to the paint panel, and reused for every repaint.
        /// </summary>
        private System.Drawing.Bitmap buffer;
        /// <summary>
        /// True between mouse-down and mouse-up on the paint panel; MouseMove ignores events while
        /// it is false.
        /// </summary>
        private bool painting;
        #endregion

        /// <summary>
        /// Image given by setStartImage, used only to preselect the selectors when the form is
        /// activated.
        /// </summary>
        private GAPIimageSaver startImage;
        /// <summary>
        /// Written by store and returned through BlendImage.
        /// </summary>
        private GAPIimageSaver endImage;

	}
}
