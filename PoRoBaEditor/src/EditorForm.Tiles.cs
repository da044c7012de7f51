/*
 * Handlers that edit the library's tile types with their transitions, its graphic objects and its
 * deco livings. Tile types and deco livings are always built as fresh objects from the controls
 * and checked with checkForCorrectness. Add then appends them, and Modify copies their fields onto
 * the selected library object, so existing references follow the change. Transitions and their
 * images are edited on copies held in the transitions listbox, and they reach the library only
 * through Add or Modify. The changed counters are cleared when a listbox selection loads an entry
 * and raised by each edit. The image dialog imageCreator is shared with the other tabs and is
 * locked to tile size only while it is open.
 */
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Handlers of the tab 'Tiles / GraphicObjects / DecoLivings'; the designer code wires them up.
	/// </summary>
	public partial class EditorForm
	{
		//###################################################################### TileTypes

		private void tileTypeListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The listbox holds the library's TileTypeSaver objects, so the selected item is the
			// library entry itself.
			TileTypeSaver tileType = (TileTypeSaver)tileTypeListbox.SelectedItem;
			if (tileType == null)
				return;
			tileTypeName.Text = tileType.name;
			tileTypeTrespassCost.Value = tileType.trespassCost;
			tileTypeAttackModifier.Value = tileType.attackModifier;
			tileEffectModifier.Value = tileType.effectModifier;
			butChangeTileTypeColor.BackColor = Color.FromArgb(tileType.color);
			tileTypesPicShower.setImages(tileType.boundImages);
			tileTypeTransitsOver.Items.Clear();
			// The listbox gets copies of the transitions, so editing them there leaves the
			// library's tile type unchanged until Modify or Add.
			tileTypeTransitsOver.Items.AddRange(copyTransitions(tileType.transitions).ToArray());
			// The transition shower is emptied because no transition is selected in the refilled
			// list yet.
			tileTypesTransitionPicShower.clear();
			tileTypesExampleTransitions.Invalidate();
			// After loading, the controls match the stored tile type, so the change counter starts
			// again at 0.
			changedTileType = 0;
		}

		private void tileTypeModified(object sender, System.EventArgs e)
		{
			// The counter stops at byte.MaxValue instead of growing past it; any value above 0
			// means unsaved edits.
			if (changedTileType < byte.MaxValue)
				changedTileType++;
		}

		private void butChangeTileTypeColor_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the current color, so cancelling leaves the button's color as it
			// was.
			tileTypeColorChooser.Color = butChangeTileTypeColor.BackColor;
			if (tileTypeColorChooser.ShowDialog() == DialogResult.OK)
			{
				butChangeTileTypeColor.BackColor = tileTypeColorChooser.Color;
				tileTypeModified(sender, e);
			}
		}

		/// <summary>
		/// The tile type as the controls show it, with copies of its images and transitions.
		/// </summary>
		private TileTypeSaver tileTypeFromControls()
		{
			// The image list is cloned, so later edits in the picture shower don't alter the list
			// this tile type keeps.
			TileTypeSaver tileType = new TileTypeSaver(tileTypeName.Text, (short)tileTypeTrespassCost.Value, (short)tileTypeAttackModifier.Value,
				(short)tileEffectModifier.Value, butChangeTileTypeColor.BackColor.ToArgb(), (ArrayList)tileTypesPicShower.getImages().Clone());
			tileType.transitions = copyTransitions(tileTypeTransitsOver.Items);
			return tileType;
		}

		private ArrayList copyTransitions(IList transitions)
		{
			ArrayList copies = new ArrayList();
			// Each copy gets its own cloned image list. ArrayList.Clone is shallow, so the image
			// objects themselves are shared.
			foreach (TransitionSaver transition in transitions)
			{
				TransitionSaver copy = new TransitionSaver(transition.transitsOver);
				copy.transitionImages = (ArrayList)transition.transitionImages.Clone();
				copies.Add(copy);
			}
			return copies;
		}

		private void butTileTypeAddAsNew_Click(object sender, System.EventArgs e)
		{
			TileTypeSaver tileType = tileTypeFromControls();
			string error = tileType.checkForCorrectness();
			// checkForCorrectness returns an empty string when the tile type is fine; any other
			// text is shown as the reason.
			if (error != "")
			{
				MessageBox.Show(error, "TileType not added");
				return;
			}
			library.tileTypes.Add(tileType);
			fillList(tileTypeListbox, library.tileTypes);
			// The new tile type is the library's last entry, so the last index selects it.
			tileTypeListbox.SelectedIndex = library.tileTypes.Count - 1;
		}

		/// <summary>
		/// Changes the selected tile type in place, so that the maps' tiles which use it follow.
		/// </summary>
		private void butTileTypeModify_Click(object sender, System.EventArgs e)
		{
			// The listbox index is used as the library index, since fillList refills the listbox
			// from library.tileTypes.
			int index = tileTypeListbox.SelectedIndex;
			if (index < 0)
				return;
			TileTypeSaver changed = tileTypeFromControls();
			string error = changed.checkForCorrectness();
			if (error != "")
			{
				MessageBox.Show(error, "TileType not modified");
				return;
			}
			// The fields are copied onto the existing object rather than replacing it in the list,
			// which keeps every reference to it valid.
			TileTypeSaver tileType = (TileTypeSaver)library.tileTypes[index];
			tileType.name = changed.name;
			tileType.trespassCost = changed.trespassCost;
			tileType.attackModifier = changed.attackModifier;
			tileType.effectModifier = changed.effectModifier;
			tileType.color = changed.color;
			tileType.boundImages = changed.boundImages;
			tileType.transitions = changed.transitions;
			fillList(tileTypeListbox, library.tileTypes);
			tileTypeListbox.SelectedIndex = index;
		}

		private void butTileTypeDelete_Click(object sender, System.EventArgs e)
		{
			if (tileTypeListbox.SelectedIndex < 0)
				return;
			// The listbox index matches the library index because the listbox is filled from
			// library.tileTypes.
			library.tileTypes.RemoveAt(tileTypeListbox.SelectedIndex);
			fillList(tileTypeListbox, library.tileTypes);
		}

		//###################################################################### Transitions

		private void butTransitionAdd_Click(object sender, System.EventArgs e)
		{
			// The names of tile types that already have a transition are passed to the selector
			// together with this type's name.
			ArrayList placed = new ArrayList();
			foreach (TransitionSaver transition in tileTypeTransitsOver.Items)
				placed.Add(transition.transitsOver);
			TileTypeSelector selector = new TileTypeSelector(library, tileTypeName.Text, placed);
			if (selector.ShowDialog() == DialogResult.OK && selector.SelectedTileType != null)
			{
				// Items.Add returns the new item's index, which selects the new transition
				// straight away.
				tileTypeTransitsOver.SelectedIndex = tileTypeTransitsOver.Items.Add(new TransitionSaver(selector.SelectedTileType.name));
				tileTypeModified(sender, e);
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			selector.Dispose();
		}

		private void butRemoveTransition_Click(object sender, System.EventArgs e)
		{
			if (tileTypeTransitsOver.SelectedIndex < 0)
				return;
			tileTypeTransitsOver.Items.RemoveAt(tileTypeTransitsOver.SelectedIndex);
			// The removed transition's images were the ones shown, so the shower is emptied.
			tileTypesTransitionPicShower.clear();
			tileTypeModified(sender, e);
		}

		private void tileTypeTransitsOver_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			TransitionSaver transition = (TransitionSaver)tileTypeTransitsOver.SelectedItem;
			if (transition != null)
				tileTypesTransitionPicShower.setImages(transition.transitionImages);
		}

		/// <summary>
		/// The selected transition keeps the images its shower lists.
		/// </summary>
		private void tileTypesTransitionPicShower_PixChanged()
		{
			TransitionSaver transition = (TransitionSaver)tileTypeTransitsOver.SelectedItem;
			if (transition != null)
				transition.transitionImages = (ArrayList)tileTypesTransitionPicShower.getImages().Clone();
		}

		/// <summary>
		/// For each image of the selected transition a column: the tile type transited over, the
		/// same with this tile type laid over it by the image's brightness (white opaque, black
		/// not at all), and below it this tile type.
		/// </summary>
		private void butUpdateTransitionPreview_Click(object sender, System.EventArgs e)
		{
			TransitionSaver transition = (TransitionSaver)tileTypeTransitsOver.SelectedItem;
			if (transition == null)
				return;
			GAPIimageSaver under = null;
			// When several tile types match the name, the last one with images wins, and one of
			// its bound images is picked at random.
			foreach (TileTypeSaver other in library.tileTypes)
				if (other.name == transition.transitsOver && other.boundImages.Count > 0)
					under = (GAPIimageSaver)other.boundImages[new System.Random().Next(other.boundImages.Count)];
			// The preview needs an image of both tile types, or it stops with a message.
			GAPIimageSaver over = tileTypesPicShower.getAnyImage();
			if (under == null || over == null)
			{
				MessageBox.Show("Both tile types need bound images for a preview.");
				return;
			}
			int size = Constants.TILE_SIZE;
			Bitmap underPic = new Bitmap(under.getBitmap(), size, size);
			Bitmap overPic = new Bitmap(over.getBitmap(), size, size);
			Graphics g = tileTypesExampleTransitions.CreateGraphics();
			g.Clear(Color.White);
			// Columns are TILE_SIZE wide and stop at the last one that fits the panel's width,
			// even when the transition has more images.
			for (int i = 0; i < transition.transitionImages.Count && (i + 1) * size <= tileTypesExampleTransitions.ClientSize.Width; i++)
			{
				// Only the first frame of an animated mask is used, scaled to the tile size.
				Bitmap mask = new Bitmap(((GAPIimageSaver)transition.transitionImages[i]).getFirstFrame().getBitmap(), size, size);
				Bitmap blended = new Bitmap(size, size);
				for (int y = 0; y < size; y++)
					for (int x = 0; x < size; x++)
					{
						Color m = mask.GetPixel(x, y);
						// The mask's brightness is the mean of its channels, e.g. (255,255,255)
						// gives 255, all this tile type, and (0,0,0) gives 0, all the other tile
						// type.
						int opacity = (m.R + m.G + m.B) / 3;
						Color a = underPic.GetPixel(x, y);
						Color b = overPic.GetPixel(x, y);
						// Each channel is a weighted mean, e.g. under 200, over 100 and opacity
						// 128 give (200*127 + 100*128)/255 = 149.
						blended.SetPixel(x, y, Color.FromArgb((a.R * (255 - opacity) + b.R * opacity) / 255,
							(a.G * (255 - opacity) + b.G * opacity) / 255, (a.B * (255 - opacity) + b.B * opacity) / 255));
					}
				// Row 0 shows the tile type transited over, row 1 the blend and row 2 this tile
				// type.
				g.DrawImage(underPic, i * size, 0);
				g.DrawImage(blended, i * size, size);
				g.DrawImage(overPic, i * size, 2 * size);
			}
			// The preview is drawn straight onto the control, so it lasts only until the control
			// repaints.
			g.Dispose();
		}

		//###################################################################### GraphicObjects

		/// <summary>
		/// The library's graphic objects are the images their shower lists.
		/// </summary>
		private void graphicObjectsPicShower_PixChanged()
		{
			// The whole list is rebuilt from the shower on each change, so its order follows the
			// shower's.
			library.graphicObjects = new ArrayList();
			foreach (GAPIimageSaver pic in graphicObjectsPicShower.getImages())
				library.graphicObjects.Add(new GraphicObjectSaver(pic));
		}

		//###################################################################### DecoLivings
		// The labels hold the images in their Tag, in the game's direction order up, right, down, left.

		private Label[] decoStandLabels()
		{
			// Index i of both label arrays is index i of the deco living's stand and move images.
			return new Label[] { labDecoStandShowUp, labDecoStandShowRight, labDecoStandShowDown, labDecoStandShowLeft };
		}

		private Label[] decoMoveLabels()
		{
			return new Label[] { labDecoMoveShowUp, labDecoMoveShowRight, labDecoMoveShowDown, labDecoMoveShowLeft };
		}

		private void showDecoImage(Label label, GAPIimageSaver image)
		{
			label.Tag = image;
			label.Image = image == null ? null : image.getBitmap();
		}

		private void setDecoImage(Label label)
		{
			if (label.Tag != null)
				imageCreator.reset((GAPIimageSaver)label.Tag);
			else
				imageCreator.reset();
			// Deco images are locked to one tile, and the lock is lifted again after the dialog
			// whatever its result.
			imageCreator.lockOnSize(Constants.TILE_SIZE, Constants.TILE_SIZE);
			DialogResult result = imageCreator.ShowDialog();
			imageCreator.unlockSize();
			if (result == DialogResult.OK)
			{
				showDecoImage(label, imageCreator.getGAPIimageSaver());
				// Only an accepted image counts as a change; the counter stops at byte.MaxValue.
				if (changedDecoLiving < byte.MaxValue)
					changedDecoLiving++;
			}
		}

		/// <summary>
		/// Plays the frames of the label's image once.
		/// </summary>
		private void animateDecoImage(Label label)
		{
			GAPIimageSaver image = (GAPIimageSaver)label.Tag;
			if (image == null)
				return;
			// The image is advanced once per frame path and repainted each time, so playing takes
			// frames times ANIMATION_DELAY milliseconds.
			for (int i = 0; i < image.PicPaths.Length; i++)
			{
				image.update();
				label.Image = image.getBitmap();
				// Refresh paints at once, because Thread.Sleep keeps the UI thread from painting
				// in between.
				label.Refresh();
				Thread.Sleep(Constants.ANIMATION_DELAY);
			}
		}

		/// <summary>
		/// The deco living as the controls show it.
		/// </summary>
		private DecoLivingSaver decoLivingFromControls()
		{
			DecoLivingSaver decoLiving = new DecoLivingSaver();
			decoLiving.name = decoLivingName.Text;
			for (int i = 0; i < 4; i++)
			{
				// A label with no chosen image leaves a null in that direction, and
				// checkForCorrectness then judges the deco living.
				decoLiving.standImages[i] = (GAPIimageSaver)decoStandLabels()[i].Tag;
				decoLiving.moveImages[i] = (GAPIimageSaver)decoMoveLabels()[i].Tag;
			}
			return decoLiving;
		}

		private void decoLivingListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DecoLivingSaver decoLiving = (DecoLivingSaver)decoLivingListBox.SelectedItem;
			if (decoLiving == null)
				return;
			decoLivingName.Text = decoLiving.name;
			for (int i = 0; i < 4; i++)
			{
				showDecoImage(decoStandLabels()[i], decoLiving.standImages[i]);
				showDecoImage(decoMoveLabels()[i], decoLiving.moveImages[i]);
			}
			// After loading, the controls match the stored deco living, so the change counter
			// starts again at 0.
			changedDecoLiving = 0;
		}

		private void butDecoLivingAdd_Click(object sender, System.EventArgs e)
		{
			DecoLivingSaver decoLiving = decoLivingFromControls();
			string error = decoLiving.checkForCorrectness();
			if (error != "")
			{
				MessageBox.Show(error, "DecoLiving not added");
				return;
			}
			library.decoLivings.Add(decoLiving);
			fillList(decoLivingListBox, library.decoLivings);
			// The new deco living is the library's last entry, so the last index selects it.
			decoLivingListBox.SelectedIndex = library.decoLivings.Count - 1;
		}

		/// <summary>
		/// Changes the selected deco living in place, so that the maps which place it follow.
		/// </summary>
		private void butDecoLivingModify_Click(object sender, System.EventArgs e)
		{
			int index = decoLivingListBox.SelectedIndex;
			if (index < 0)
				return;
			DecoLivingSaver changed = decoLivingFromControls();
			string error = changed.checkForCorrectness();
			if (error != "")
			{
				MessageBox.Show(error, "DecoLiving not modified");
				return;
			}
			// The fields go onto the existing object, so maps that place it keep the same
			// reference.
			DecoLivingSaver decoLiving = (DecoLivingSaver)library.decoLivings[index];
			decoLiving.name = changed.name;
			// The arrays of the fresh object are taken over whole; nothing else holds them.
			decoLiving.standImages = changed.standImages;
			decoLiving.moveImages = changed.moveImages;
			fillList(decoLivingListBox, library.decoLivings);
			decoLivingListBox.SelectedIndex = index;
		}

		private void butDeleteDecoLiving_Click(object sender, System.EventArgs e)
		{
			if (decoLivingListBox.SelectedIndex < 0)
				return;
			// The listbox index matches the library index because fillList fills it from
			// library.decoLivings.
			library.decoLivings.RemoveAt(decoLivingListBox.SelectedIndex);
			fillList(decoLivingListBox, library.decoLivings);
		}

		private void butDecoStandUp_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoStandShowUp);
		}

		private void butDecoStandRight_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoStandShowRight);
		}

		private void butDecoStandDown_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoStandShowDown);
		}

		private void butDecoStandLeft_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoStandShowLeft);
		}

		private void butDecoMoveUp_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoMoveShowUp);
		}

		private void butDecoMoveRight_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoMoveShowRight);
		}

		private void butDecoMoveDown_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoMoveShowDown);
		}

		private void butDecoMoveLeft_Click(object sender, System.EventArgs e)
		{
			setDecoImage(labDecoMoveShowLeft);
		}

		private void labDecoStandShowUp_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoStandShowUp);
		}

		private void labDecoStandShowRight_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoStandShowRight);
		}

		private void labDecoStandShowDown_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoStandShowDown);
		}

		private void labDecoStandShowLeft_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoStandShowLeft);
		}

		private void labDecoMoveShowUp_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoMoveShowUp);
		}

		private void labDecoMoveShowRight_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoMoveShowRight);
		}

		private void labDecoMoveShowDown_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoMoveShowDown);
		}

		private void labDecoMoveShowLeft_Click(object sender, System.EventArgs e)
		{
			animateDecoImage(labDecoMoveShowLeft);
		}
	}
}
