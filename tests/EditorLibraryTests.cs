using System.Collections;
using System.IO;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorLibraryTests
{
	// Save Library and Load/Add Library pass the file chosen in their dialog to saveLibrary and
	// loadLibrary; the menu "Save Library - ok" saves to the library's own file without a dialog.
	[Fact]
	public void LibrarySavedThroughTheFileMenuComesBackAndAddsUp()
	{
		string path = Path.Combine(Path.GetTempPath(), "EditorLibraryTests.pol");
		EditorForm form = new EditorForm();
		form.library.tileTypes.Add(new TileTypeSaver("grass", 2, 0, 0, -16744448, new ArrayList()));
		ActionSaver slash = new ActionSaver();
		slash.name = "slash";
		form.library.actions.Add(slash);

		Call(form, "saveLibrary", path);
		Call(form, "menuPointNewLibrary_Click", null, null);
		Assert.Empty(form.library.tileTypes);

		Call(form, "loadLibrary", path, false);
		Assert.Equal("grass", ((TileTypeSaver)form.library.tileTypes[0]).name);
		Assert.Equal("slash", ((ActionSaver)form.library.actions[0]).name);

		Call(form, "loadLibrary", path, true);
		Call(form, "saveLibMenuOK_Click", null, null);
		Call(form, "menuPointNewLibrary_Click", null, null);
		Call(form, "loadLibrary", path, false);
		Assert.Equal(2, form.library.tileTypes.Count);
		Assert.Equal(2, form.library.actions.Count);
		form.Dispose();
		File.Delete(path);
	}

	// Files - Exit closes the editor straight after its start, while its name boxes are empty;
	// the boxes tell the user and do not keep the form open.
	[Fact]
	public void ExitClosesTheEditorWithEmptyNameBoxes()
	{
		EditorForm form = new EditorForm();
		form.Show();
		System.Windows.Forms.Timer answerer = EditorFormAccess.AnswerDialogs(null);
		Call(form, "menuPointExit_Click", null, null);
		answerer.Stop();
		Assert.True(form.IsDisposed);
	}
}
