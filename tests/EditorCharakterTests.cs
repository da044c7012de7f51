/*
 * Builds a charakter on the charakter tab through reflection, with two library actions as its
 * actions and every picture label filled, adds it, changes two trackbars and modifies it. The
 * modified entry is exported into memory and read back with the game's private
 * Loader.loadCharakter, and the loaded values are compared with what the tab's labels show.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JaltaTro;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorCharakterTests
{
	static ActionSaver NewAction(string name)
	{
		GAPIimageSaver pic = new GAPIimageSaver(24, 24, "effect.png");
		ActionSaver action = new ActionSaver();
		action.name = name;
		action.hitZone = new CoordinateSaver[] { new CoordinateSaver(0, 0) };
		action.initiatorEffect = pic;
		action.targetEffect = pic;
		action.projectile = pic;
		return action;
	}

	// A charakter is put together on the tab, added, changed and modified; the entry the game
	// reads from it has the values the tab's labels show.
	[Fact]
	public void CharakterAddedAndModifiedOnTheTabReachesTheGameAsShown()
	{
		EditorForm form = new EditorForm();
		form.library.actions.Add(NewAction("slash"));
		form.library.actions.Add(NewAction("heal"));
		Call(form, "menuItem2_Click", null, null);
		Get<TextBox>(form, "charakterName").Text = "orc";
		ListBox actions = Get<ListBox>(form, "charakterActionSelectionListBox");
		actions.SelectedIndex = 0;
		Call(form, "butCharakterSetAsAction1_Click", null, null);
		actions.SelectedIndex = 1;
		Call(form, "butCharakterSetAsAction2_Click", null, null);
		// Twelve labels, named like charakterStandPicUp, one for each kind of picture and each
		// direction.
		foreach (string pic in new string[] { "Stand", "Move", "GotHurt" })
			foreach (string direction in new string[] { "Up", "Right", "Down", "Left" })
				Call(form, "showCharakterPic", Get<Label>(form, "charakter" + pic + "Pic" + direction),
					new GAPIimageSaver(24, 24, pic + direction + ".png"));
		Call(form, "showCharakterPic", Get<Label>(form, "charakterDetailPic"), new GAPIimageSaver(30, 30, "detail.png"));

		Call(form, "butCharakterAddAsNew_Click", null, null);
		CharakterSaver orc = (CharakterSaver)form.library.charakters[0];
		Assert.Equal("heal", orc.action2.name);

		Get<TrackBar>(form, "charakterEgoism").Value = 25;
		// Setting a TrackBar's Value from code does not raise Scroll, so the handler behind the
		// value label is called by hand.
		Call(form, "charakterEgoism_Scroll", null, null);
		Get<TrackBar>(form, "charakterHpRegRate").Value = 3;
		Call(form, "charakterHpRegRate_Scroll", null, null);
		// Egoism 25 shows 2.5 and loads as 2.5f; HP regeneration 3 shows 30 % and loads as 0.3f.
		Assert.Equal("2.5", Get<Label>(form, "charakterEgoismValue").Text);
		Assert.Equal("30 %", Get<Label>(form, "labCharacterHpRegValue").Text);
		Call(form, "butCharakterModify_Click", null, null);
		Assert.Single(form.library.charakters);
		// Modify changes the same object in place rather than adding a second entry.
		Assert.Same(orc, form.library.charakters[0]);

		MemoryStream stream = new MemoryStream();
		orc.export(new BinaryWriter(stream));
		stream.Position = 0;
		Charakter loaded = (Charakter)typeof(Loader).GetMethod("loadCharakter", BindingFlags.NonPublic | BindingFlags.Static)
			.Invoke(null, new object[] { new BinaryReader(stream) });
		Assert.Equal(2.5f, loaded.Ganglyon.Egoism);
		Assert.Equal(0.3f, loaded.OriginalHpRegRate);
		// Position at the end means the Loader consumed every byte export wrote.
		Assert.Equal(stream.Length, stream.Position);
		form.Dispose();
	}
}
