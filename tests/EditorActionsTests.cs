/*
 * Drives the action tab as a user would, through reflection on its private controls and handlers:
 * a temporary effect is added and bound, then an action is added and modified. The library's
 * single action is exported into memory, read back by the game's private Loader.loadAction and
 * compared with what the controls held.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JaltaTro;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorActionsTests
{
	static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	// An action is made and modified on the tab, with a temporary effect bound through "<- set",
	// exported as the campaign export does and read by the game's Loader.
	[Fact]
	public void ActionAddedAndModifiedInTheFormIsReadByTheGame()
	{
		EditorForm form = new EditorForm();
		Get<TextBox>(form, "teStatName").Text = "poison";
		Get<TextBox>(form, "teStatDescription").Text = "hurts each round";
		Get<NumericUpDown>(form, "teStatDuration").Value = 3;
		Get<NumericUpDown>(form, "teRoundlyHpChange").Value = -5;
		// The effect becomes a library entry before it is bound, and the loaded action's round
		// change of -5 shows that it travelled with the action.
		Call(form, "butTeStatAddAsNew_Click", null, null);
		Call(form, "butSetTeStatToAction_Click", null, null);

		Get<TextBox>(form, "actionsName").Text = "sting";
		Get<TextBox>(form, "actionsDescription").Text = "a poisoned sting";
		Get<NumericUpDown>(form, "actionsApCost").Value = 3;
		Get<NumericUpDown>(form, "actionsSpCost").Value = 2;
		Get<NumericUpDown>(form, "actionsRange").Value = 2;
		Get<NumericUpDown>(form, "actionsMinDamageSharp").Value = 5;
		Get<NumericUpDown>(form, "actionsMaxDamageSharp").Value = 9;
		// Index 2 of the type list comes back as enmActionTypes.elemental.
		Get<ComboBox>(form, "actionsTeType").SelectedIndex = 2;
		Get<CheckBox>(form, "actionsGEonNonAffected").Checked = true;
		// The loaded hit zone has both fields, with the one above the target, (0,-1), first.
		Get<HitZoneSelector>(form, "hitZoneSelector").setSelection(
			new CoordinateSaver[] { new CoordinateSaver(0, 0), new CoordinateSaver(0, -1) });
		// The images go straight into the form's private fields, so no image dialog opens.
		foreach (string image in new string[] { "currentInitiatorEffect", "currentTargetEffect", "currentProjectile" })
			typeof(EditorForm).GetField(image, Private).SetValue(form, new GAPIimageSaver(24, 24, image + ".png"));
		Call(form, "butActionAddAsNew_Click", null, null);

		Get<NumericUpDown>(form, "actionsAttackPoints").Value = 70;
		Get<TrackBar>(form, "actionsCriticalHitPossibility").Value = 125;
		// Modify changes the entry added above rather than adding a second one, which
		// Assert.Single checks.
		Call(form, "butActionModify_Click", null, null);

		Assert.Single(form.library.actions);
		MemoryStream stream = new MemoryStream();
		((ActionSaver)form.library.actions[0]).export(new BinaryWriter(stream));
		stream.Position = 0;
		Action loaded = (Action)typeof(Loader).GetMethod("loadAction", BindingFlags.NonPublic | BindingFlags.Static)
			.Invoke(null, new object[] { new BinaryReader(stream) });
		form.Dispose();

		// Equal length and position mean Loader read exactly the bytes export wrote, no more and
		// no fewer.
		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal("sting", loaded.getName());
		// In order: AP cost 3, SP cost 2 and range 2 from the first add, then attack points 70 and
		// critical hit possibility 125 from the modify.
		Assert.Equal(new ushort[] { 3, 2, 2, 70, 125 }, new ushort[] { loaded.getApCost(), loaded.getSpCost(),
			loaded.getRange(), loaded.getAttackPoints(), loaded.getCriticalHitPossibility() });
		Assert.Equal(-1, loaded.getRelativeHitZone()[0].Y);
		Assert.Equal(2, loaded.getRelativeHitZone().Length);
		Assert.True(loaded.getHitsEnemies());
		Assert.False(loaded.getHitsTeamMates());
		Assert.Equal(new ushort[] { 5, 9 }, loaded.getAttack(enmActionTypes.sharp));
		Assert.Equal(enmActionTypes.elemental, loaded.getTempEffectType());
		Assert.Equal(-5, loaded.getTempEffect().HpRoundChange);
		Assert.False(loaded.hasHpHealing());
		Assert.True(loaded.getTargetGEffect().showOnNonAffected());
	}
}
