using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;
using Xunit;

public class EditorTilesTests
{
	static object Field(EditorForm form, string name)
	{
		return typeof(EditorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	static void Call(EditorForm form, string name)
	{
		typeof(EditorForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
	}

	// Add as new takes the tab's values, images and transitions; modify changes the selected tile
	// type in place.
	[Fact]
	public void TileTypeIsAddedAndModifiedThroughTheTab()
	{
		EditorForm form = new EditorForm();
		ArrayList images = ((TilePicShower)Field(form, "tileTypesPicShower")).getImages();
		ListBox transitsOver = (ListBox)Field(form, "tileTypeTransitsOver");
		images.Add(new GAPIimageSaver(24, 24, "grass.png"));
		((TextBox)Field(form, "tileTypeName")).Text = "grass";
		((NumericUpDown)Field(form, "tileTypeTrespassCost")).Value = 3;
		Call(form, "butTileTypeAddAsNew_Click");
		TileTypeSaver grass = (TileTypeSaver)form.library.tileTypes[0];
		Assert.Equal(3, grass.trespassCost);
		Assert.Single(grass.boundImages);

		((TextBox)Field(form, "tileTypeName")).Text = "sand";
		transitsOver.Items.Add(new TransitionSaver("grass"));
		Call(form, "butTileTypeAddAsNew_Click");
		Assert.Equal(2, form.library.tileTypes.Count);

		((ListBox)Field(form, "tileTypeListbox")).SelectedIndex = 0;
		Assert.Empty(transitsOver.Items);
		((TextBox)Field(form, "tileTypeName")).Text = "meadow";
		((NumericUpDown)Field(form, "tileTypeAttackModifier")).Value = -2;
		Call(form, "butTileTypeModify_Click");
		Assert.Same(grass, form.library.tileTypes[0]);
		Assert.Equal("meadow", grass.name);
		Assert.Equal(-2, grass.attackModifier);
		Assert.Equal("grass", ((TransitionSaver)((TileTypeSaver)form.library.tileTypes[1]).transitions[0]).transitsOver);
		form.Dispose();
	}
}
