/*
 * Custom control that draws a scrollable grid of tile images from an ArrayList of GAPIimageSaver.
 * When built as changeable, it adds a button row to add, split, blend and delete images. Cells map
 * to list indices row by row, shifted by the scroll value; the selection is stored as a column
 * plus an absolute row. Each list change made through the control raises PixChanged, then
 * repaints.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PoRoBaEditor {
	public class TilePicShower: Control {
		static int SCROLLBAR_WIDTH = 16;
		/// <summary>
		/// Used only to size the scroll range; the list itself is not capped by it.
		/// </summary>
		static int MAX_PIX_NUMBER = 40;
		static int BUTTON_HEIGHT  = 20;

		EditorForm dataSource;
		PixChangedHandler picChanged;
		VScrollBar scrollBar;
		Button addButton;
		Button addSplit;
		Button addBlend;
		Button deleteSelectedButton;
		Button deleteAllButton;

		bool changeable;
		int xTiles;
		int yTiles;
		GAPIimageCreator imageCreator;
		/// <summary>
		/// Column and absolute row of the selected image; (-1, -1) means no selection.
		/// </summary>
		CoordinateSaver selected = new CoordinateSaver(-1, -1);
		Random randomizer = new Random();
		PicBuffer picBuffer;
		ArrayList images;

		/// <summary>
		/// Forwards subscriptions to picChanged, which OnPixChanged invokes after list changes.
		/// </summary>
		public event PixChangedHandler PixChanged {
			add {
				picChanged += value;
			}
			remove {
				picChanged -= value;
			}
		}

		public TilePicShower(EditorForm dataSource, int width, int height, bool changeable) {
			this.dataSource = dataSource;
			this.Width = width;
			this.Height = height;
			this.changeable = changeable;
			this.picBuffer = new PicBuffer();

			// The button row takes BUTTON_HEIGHT off the grid only when it is shown; e.g. with
			// width 216 and a tile size of 40, xTiles is (216-16)/40 = 5.
			if (changeable) {
				this.xTiles = (width - SCROLLBAR_WIDTH) / Constants.TILE_SIZE;
				this.yTiles = (height - BUTTON_HEIGHT) / Constants.TILE_SIZE;
			} else {
				this.xTiles = (width - SCROLLBAR_WIDTH) / Constants.TILE_SIZE;
				this.yTiles = height / Constants.TILE_SIZE;
			}

			this.imageCreator = new GAPIimageCreator();
			this.images = new ArrayList();

			BackColor = Color.White;
			MouseDown += new MouseEventHandler(TilePicShower_MouseDown);
			DoubleClick += new EventHandler(TilePicShower_DoubleClick);

			scrollBar = new VScrollBar();
			scrollBar.Location = new Point(width - SCROLLBAR_WIDTH, 0);
			scrollBar.Size = new Size(SCROLLBAR_WIDTH, height);
			scrollBar.SmallChange = 1;
			scrollBar.LargeChange = 1;
			scrollBar.Minimum = 0;
			// With 5 columns this gives 40/5+1 = 9 as the maximum, in steps of one row; xTiles
			// must be at least 1 or this division throws.
			scrollBar.Maximum = MAX_PIX_NUMBER / xTiles + 1;
			scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);

			addButton = new Button();
			addButton.Name = "addButton";
			addButton.Location = new Point(0, height - BUTTON_HEIGHT);
			// The five buttons split the grid width into equal fifths side by side under the grid;
			// they are created either way but only added to Controls when changeable.
			addButton.Size = new Size((width-SCROLLBAR_WIDTH)/5, BUTTON_HEIGHT);
			addButton.Text = "+";
			addButton.BackColor = Color.Gray;
			addButton.Click += new EventHandler(this.addButton_Click);

			addSplit = new Button();
			addSplit.Name = "addSplit";
			addSplit.Location = new Point((width-SCROLLBAR_WIDTH)/5, height - BUTTON_HEIGHT);
			addSplit.Size = new Size((width-SCROLLBAR_WIDTH)/5, BUTTON_HEIGHT);
			addSplit.Text = "+ split";
			addSplit.BackColor = Color.Gray;
			addSplit.Click += new EventHandler(this.addSplit_Click);

			addBlend = new Button();
			addBlend.Name = "addBlend";
			addBlend.Location = new Point((width-SCROLLBAR_WIDTH)*2/5, height - BUTTON_HEIGHT);
			addBlend.Size = new Size((width-SCROLLBAR_WIDTH)/5, BUTTON_HEIGHT);
			addBlend.Text = "+ blend";
			addBlend.BackColor = Color.Gray;
			addBlend.Click += new EventHandler(this.addBlend_Click);

			deleteSelectedButton = new Button();
			deleteSelectedButton.Name = "deleteSelectedButton";
			deleteSelectedButton.Location = new Point((width-SCROLLBAR_WIDTH)*3/5, height - BUTTON_HEIGHT);
			deleteSelectedButton.Size = new Size((width-SCROLLBAR_WIDTH)/5, BUTTON_HEIGHT);
			deleteSelectedButton.Text = "- Selected";
			deleteSelectedButton.BackColor = Color.Gray;
			deleteSelectedButton.Click += new EventHandler(this.deleteSelectedButton_Click);

			deleteAllButton = new Button();
			deleteAllButton.Name = "deleteAllButton";
			deleteAllButton.Location = new Point((width-SCROLLBAR_WIDTH)*4/5, height - BUTTON_HEIGHT);
			deleteAllButton.Size = new Size((width-SCROLLBAR_WIDTH)/5, BUTTON_HEIGHT);
			deleteAllButton.Text = "- ALL";
			deleteAllButton.BackColor = Color.Gray;
			deleteAllButton.Click += new EventHandler(this.deleteAllButton_Click);

			this.Controls.Add(this.scrollBar);
			if (changeable) {
				this.Controls.Add(this.addButton);
				this.Controls.Add(this.addSplit);
				this.Controls.Add(this.addBlend);
				this.Controls.Add(this.deleteSelectedButton);
				this.Controls.Add(this.deleteAllButton);
			}
		}

		/// <summary>
		/// Invokes the subscribers with no arguments and does nothing when none are attached.
		/// </summary>
		public virtual void OnPixChanged() {
			if(picChanged!=null)
				picChanged();
		}

		void scrollBar_ValueChanged(object sender, EventArgs e) {
			repaint();
		}

		/// <summary>
		/// Drawing goes through repaint, which uses its own Graphics from CreateGraphics instead of
		/// e.Graphics.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			repaint();
		}

		/// <summary>
		/// This control has no fixed painting behavior, just repaint everything.
		/// </summary>
		void repaint() {
			// A selection left past the end of the list, e.g. after a delete, is cleared before
			// drawing.
			if (coordinateToIndex(selected.x, selected.y-scrollBar.Value) >= images.Count) {
				selected.x = -1;
				selected.y = -1;
			}

			Graphics g = this.CreateGraphics();
			if (changeable) {
				g.FillRectangle(new SolidBrush(Color.White), 0, 0, Width-SCROLLBAR_WIDTH, Height-BUTTON_HEIGHT);
			} else {
				g.FillRectangle(new SolidBrush(Color.White), 0, 0, Width-SCROLLBAR_WIDTH, Height);
			}
			// Tiles are filled row by row from the first visible row; the break ends only the
			// current row, and each later row breaks at once because its indices are larger still.
			for (int y = 0; y < yTiles; y++) {
				for (int x = 0; x < xTiles; x++) {
					if (coordinateToIndex(x, y) >= images.Count) {
						break;
					}
					GAPIimageSaver toPaint = (GAPIimageSaver)images[coordinateToIndex(x, y)];
					g.DrawImage(toPaint.getBitmap(), x*Constants.TILE_SIZE, y*Constants.TILE_SIZE, Constants.TILE_SIZE, Constants.TILE_SIZE);
				}
			}

			// The frame is drawn only when the selected row lies in the visible window, e.g.
			// selected row 3 with scroll value 2 and yTiles 4 is framed at visible row 1.
			if (selected.x>=0 && selected.y>=0 && (selected.y-scrollBar.Value)>=0 && (selected.y-scrollBar.Value)< yTiles) {
				g.DrawRectangle(new Pen(Color.Gray), selected.x*Constants.TILE_SIZE, (selected.y-scrollBar.Value)*Constants.TILE_SIZE,
				                Constants.TILE_SIZE - 1, Constants.TILE_SIZE - 1 );
			}
			g.Dispose();
		}

		/// <summary>
		/// returns a list of all images the shower contains
		/// </summary>
		public ArrayList getImages() {
			// Returns the live list, not a copy, so caller changes show on the next repaint
			// without raising PixChanged.
			return images;
		}

		/// <summary>
		/// returns the index of the selected image, -1 if nothing is selected
		/// </summary>
		public int getSelectedIndex() {
			if (selected.x < 0 || selected.y < 0) {
				return -1;
			}
			// Subtracting the scroll value here offsets the one coordinateToIndex adds, giving the
			// absolute list index; it is not checked against the list size.
			return coordinateToIndex(selected.x, selected.y - scrollBar.Value);
		}
		/// <summary>
		/// returns the current selected image
		/// </summary>
		public GAPIimageSaver getSelectedImage() {
			if (selected.x < 0 || selected.y < 0) {
				return null;
			}
			// Returns a copy, so editing the result leaves the listed image unchanged.
			GAPIimageSaver toPaint = (GAPIimageSaver) images[coordinateToIndex(selected.x, selected.y - scrollBar.Value)];
			return toPaint.Clone();
		}

		/// <summary>
		/// Gets any pic from the shower; returns null if none are listed
		/// </summary>
		public GAPIimageSaver getAnyImage() {
			if (images.Count < 1) {
				return null;
			}
			// Random.Next(n) yields 0 to n-1, so any listed entry can be picked.
			GAPIimageSaver toReturn = (GAPIimageSaver) images[randomizer.Next(images.Count)];
			return toReturn.Clone();
		}

		/// <summary>
		/// clears the list of displayed images
		/// </summary>
		public void clear() {
			images.Clear();
			repaint();
		}

		/// <summary>
		/// Selects the image at index
		/// </summary>
		public void setSelection(int index) {
			// The index becomes column index % xTiles and absolute row index / xTiles; an index
			// past the end is cleared by repaint.
			this.selected = indexToCoordinate(index);
			repaint();
		}

		/// <summary>
		/// displays all images listed in the given ArrayList (the listed items must be
		/// of the type GAPIimageSaver)
		/// </summary>
		public void setImages(ArrayList images) {
			// Resets the selection, since old positions do not match the new list.
			this.selected = new CoordinateSaver(-1, -1);
			this.images = (ArrayList) images.Clone(); //clone the list, or the embedded pics won't be referenced
			OnPixChanged();
			repaint();
		}

		public void setPicPathListsbyGraphicObjectSavers(ArrayList goSavers) {
			this.selected = new CoordinateSaver(-1, -1);
			this.images = new ArrayList();
			for (int i=0; i<goSavers.Count; i++) {
				// Each entry must be a GraphicObjectSaver; its pic becomes a tile, in list order.
				images.Add(((GraphicObjectSaver)goSavers[i]).pic);
			}
			OnPixChanged();
			repaint();
		}

		int coordinateToIndex(int x, int y) {
			// y is a visible row; e.g. with 5 columns, scroll value 2 and visible cell (3, 1), the
			// index is (2+1)*5+3 = 18.
			return (scrollBar.Value + y) * xTiles + x;
		}

		CoordinateSaver indexToCoordinate(int index) {
			// Returns an absolute row, matching how selected is stored: index 18 with 5 columns
			// gives (3, 3).
			return new CoordinateSaver((short)(index % xTiles), (short)(index / xTiles));
		}

		void TilePicShower_MouseDown(object sender, MouseEventArgs e) {
			// The pixel position becomes a visible cell; clicks on cells past the last image
			// return early and keep the old selection.
			int x = e.X / Constants.TILE_SIZE;
			int y = e.Y / Constants.TILE_SIZE;
			if (coordinateToIndex(x, y) >= images.Count) {
				return;
			}
			this.selected.x = (short) x;
			this.selected.y = (short) (y+scrollBar.Value);

			//Animation
			int index = coordinateToIndex(x, y);
			GAPIimageSaver selectedPix = (GAPIimageSaver) images[index];
			Graphics g = this.CreateGraphics();
			//the following for animates the image:
			for (int i = 0; i < selectedPix.PicPaths.Length; i++) {
				// One frame is drawn per picture path, with update called after each; the UI
				// thread sleeps ANIMATION_DELAY between frames, so the control does not respond
				// until the loop ends.
				g.FillRectangle(Brushes.White, x*Constants.TILE_SIZE, y*Constants.TILE_SIZE, Constants.TILE_SIZE, Constants.TILE_SIZE);
				g.DrawImage(selectedPix.getBitmap(), x*Constants.TILE_SIZE, y*Constants.TILE_SIZE, Constants.TILE_SIZE, Constants.TILE_SIZE);
				selectedPix.update();
				Thread.Sleep(Constants.ANIMATION_DELAY);
			}

			g.Dispose();
			repaint();
		}

		void TilePicShower_DoubleClick(object sender, EventArgs e) {
			// Windows Forms raises MouseDown before DoubleClick, so the cell under the pointer is
			// already selected here.
			if (selected.x < 0 || selected.y < 0) {
				return;
			}
			int x = selected.x;
			int y = selected.y - scrollBar.Value;
			if (coordinateToIndex(x, y) >= images.Count) {
				return;
			}
			this.selected.x = (short) x;
			this.selected.y = (short) (y + scrollBar.Value);

			// The editor starts from the selected image, and an OK result replaces that list slot.
			imageCreator.reset((GAPIimageSaver) images[coordinateToIndex(x, y)]);
			if (imageCreator.ShowDialog() == DialogResult.OK) {
				GAPIimageSaver toAdd = imageCreator.getGAPIimageSaver();
				// If the edited image equals another entry, that other entry is removed and this
				// slot keeps its old image, so the edit adds no duplicate.
				for (int i = 0; i < images.Count; i++) {
					if (i != coordinateToIndex(x, y) && toAdd.equals((GAPIimageSaver)images[i])) {
						images.RemoveAt(i);
						OnPixChanged();
						repaint();
						MessageBox.Show("this image was already listed!");
						return; //we don't want empty-slots, so lets leave now
					}
				}
				images[coordinateToIndex(x, y)] = toAdd; //overwrite image
				OnPixChanged();
			}
			repaint();
		}

		void addButton_Click(object sender, EventArgs e) {
			// The editor is reset and locked to one tile square before each add.
			imageCreator.reset();
			imageCreator.lockOnSize(Constants.TILE_SIZE, Constants.TILE_SIZE);
			if (imageCreator.ShowDialog() == DialogResult.OK) {
				GAPIimageSaver toAdd = imageCreator.getGAPIimageSaver();
				// An image equal to a listed one is rejected; the early return also skips the
				// repaint below.
				for (int i = 0; i < images.Count; i++) {
					if (toAdd.equals((GAPIimageSaver)images[i])) {
						MessageBox.Show("this images(s) is already listed");
						return; //no image will be added, since that image already exists
					}
				}
				images.Add(toAdd);
				OnPixChanged();
			}

			repaint();
		}

		void addBlend_Click(object sender, EventArgs e) {
			widgets.BlendImageCreator blendCreator = new widgets.BlendImageCreator(dataSource.library);

			GAPIimageSaver tempStart = null;
			if (images.Count > 0) {
				tempStart = (GAPIimageSaver) images[0];
			}
			blendCreator.setStartImage(tempStart);

			DialogResult result = blendCreator.ShowDialog();
			if (result == DialogResult.OK) {
				// The blend result is appended with no duplicate check.
				images.Add(blendCreator.BlendImage);
				OnPixChanged();
				repaint();
			}
		}

		void deleteSelectedButton_Click(object sender, EventArgs e) {
			if (selected.x < 0 || selected.y < 0) {
				return;
			}
			// The absolute row is turned back into a visible row because coordinateToIndex adds
			// the scroll value again; the selection stays, and repaint clears it if it now lies
			// past the end.
			images.RemoveAt(coordinateToIndex(selected.x, selected.y - scrollBar.Value));
			OnPixChanged();
			repaint();
		}

		void deleteAllButton_Click(object sender, EventArgs e) {
			images.Clear();
			OnPixChanged();
			repaint();
		}

		void addSplit_Click(object sender, EventArgs e) {
			SplitImageCreator splitter = new SplitImageCreator();
			if (splitter.ShowDialog() == DialogResult.OK) {
				bool alreadyContainsSplit;
				GAPIimageSaver[] toAdd = splitter.getSplitImages();
				// Each piece is compared against the list as it grows, so pieces equal to listed
				// images or to earlier pieces of the same split are skipped.
				for (int i=0; i<toAdd.Length; i++) {
					alreadyContainsSplit = false;
					for (int j=0; j<images.Count; j++) {
						if (toAdd[i].equals((GAPIimageSaver)images[j])) {
							alreadyContainsSplit = true;
							break;
						}
					}
					if (!alreadyContainsSplit) {
						images.Add(toAdd[i]);
					}
				}
			}

			// PixChanged is raised and the grid repainted even when the dialog was not confirmed.
			OnPixChanged();
			repaint();
		}
	}
}
