using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;
using PoRoBaEditor.widgets;
using Xunit;
using static EditorFormAccess;

public class EditorTilesTests
{
	// Add as new takes the tab's values, images and transitions; modify changes the selected tile
	// type in place.
	[Fact]
	public void TileTypeIsAddedAndModifiedThroughTheTab()
	{
		EditorForm form = new EditorForm();
		ArrayList images = (Get<TilePicShower>(form, "tileTypesPicShower")).getImages();
		ListBox transitsOver = Get<ListBox>(form, "tileTypeTransitsOver");
		images.Add(new GAPIimageSaver(24, 24, "grass.png"));
		(Get<TextBox>(form, "tileTypeName")).Text = "grass";
		(Get<NumericUpDown>(form, "tileTypeTrespassCost")).Value = 3;
		Call(form, "butTileTypeAddAsNew_Click", null, null);
		TileTypeSaver grass = (TileTypeSaver)form.library.tileTypes[0];
		Assert.Equal(3, grass.trespassCost);
		Assert.Single(grass.boundImages);

		(Get<TextBox>(form, "tileTypeName")).Text = "sand";
		transitsOver.Items.Add(new TransitionSaver("grass"));
		Call(form, "butTileTypeAddAsNew_Click", null, null);
		Assert.Equal(2, form.library.tileTypes.Count);

		(Get<ListBox>(form, "tileTypeListbox")).SelectedIndex = 0;
		Assert.Empty(transitsOver.Items);
		(Get<TextBox>(form, "tileTypeName")).Text = "meadow";
		(Get<NumericUpDown>(form, "tileTypeAttackModifier")).Value = -2;
		Call(form, "butTileTypeModify_Click", null, null);
		Assert.Same(grass, form.library.tileTypes[0]);
		Assert.Equal("meadow", grass.name);
		Assert.Equal(-2, grass.attackModifier);
		Assert.Equal("grass", ((TransitionSaver)((TileTypeSaver)form.library.tileTypes[1]).transitions[0]).transitsOver);
		form.Dispose();
	}

	// After a deco living's picture is chosen, the image dialog takes pictures of any size again.
	[Fact]
	public void DecoLivingPictureLeavesTheImageSizeUnlocked()
	{
		EditorForm form = new EditorForm();
		Timer answerer = AnswerDialogs(null);
		Call(form, "butDecoStandUp_Click", null, null);
		answerer.Stop();
		Assert.True(Get<NumericUpDown>(Get<GAPIimageCreator>(form, "imageCreator"), "imageWidth").Enabled);
		form.Dispose();
	}

	// A split source wider than the image dialog's width box, set again, reopens the dialog with
	// that picture listed, and "done" takes it once more at its own size.
	[Fact]
	public void SplitSourceWiderThanTheImageDialogIsSetAgain()
	{
		string wide = Path.Combine(Path.GetTempPath(), "split_wide.png");
		new Bitmap(600, 300).Save(wide);
		SplitImageCreator splitter = new SplitImageCreator();
		GAPIimageCreator imageCreator = Get<GAPIimageCreator>(splitter, "imageCreator");
		ListBox assignedPaths = Get<ListBox>(imageCreator, "assignedPaths");
		List<int> listed = new List<int>();
		Timer done = new Timer();
		done.Tick += (s, e) =>
		{
			if (!imageCreator.Visible)
				return;
			listed.Add(assignedPaths.Items.Count);
			if (assignedPaths.Items.Count == 0)
				assignedPaths.Items.Add(wide);
			Get<Button>(imageCreator, "butDone").PerformClick();
		};
		done.Start();
		MethodInfo setImage = typeof(SplitImageCreator).GetMethod("butSetImage_Click", Private);
		setImage.Invoke(splitter, new object[] { null, null });
		setImage.Invoke(splitter, new object[] { null, null });
		done.Dispose();
		Assert.Equal(new[] { 0, 1 }, listed);
		Assert.Equal(600, Get<GAPIimageSaver>(splitter, "originalImage").Width);
		splitter.Dispose();
		File.Delete(wide);
	}

	// Before any source picture is set, clicking the split result or a blend source's cycle or
	// mirror buttons does nothing.
	[Fact]
	public void ImageToolsWithoutASourceIgnoreClicks()
	{
		SplitImageCreator splitter = new SplitImageCreator();
		Assert.Null(Record.Exception(() => typeof(SplitImageCreator).GetMethod("resultPreview_MouseUp", Private)
			.Invoke(splitter, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) })));
		splitter.Dispose();

		BlendImageCreator blender = new BlendImageCreator(new Library());
		foreach (string button in new[] { "butSourceACycle_Click", "butSourceBCycle_Click", "butSrcAMirrorV_Click",
			"butSrcAMirrorH_Click", "butSrcBMirrorV_Click", "butSrcBMirrorH_Click" })
			Assert.Null(Record.Exception(() => typeof(BlendImageCreator).GetMethod(button, Private)
				.Invoke(blender, new object[] { null, null })));
		blender.Dispose();
	}

	// In the image dialog, move down with no path selected leaves the paths as they are, and
	// animate goes past a path whose file has gone since it was assigned.
	[Fact]
	public void ImageDialogMovesNoUnselectedPathAndAnimatesPastAGoneFile()
	{
		string picture = Path.Combine(Path.GetTempPath(), "assigned.png"), gone = Path.Combine(Path.GetTempPath(), "gone.png");
		new Bitmap(24, 24).Save(picture);
		GAPIimageCreator imageCreator = new GAPIimageCreator();
		ListBox assignedPaths = Get<ListBox>(imageCreator, "assignedPaths");
		assignedPaths.Items.AddRange(new object[] { picture, gone });
		foreach (string button in new[] { "butDown_Click", "butAnimate_Click" })
			Assert.Null(Record.Exception(() => typeof(GAPIimageCreator).GetMethod(button, Private)
				.Invoke(imageCreator, new object[] { null, null })));
		Assert.Equal(new object[] { picture, gone }, assignedPaths.Items.Cast<object>());
		imageCreator.Dispose();
		File.Delete(picture);
	}
}
