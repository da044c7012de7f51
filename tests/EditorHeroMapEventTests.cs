/*
 * Exercises the tiles tab's map events and hero abilities and the hero tab's items and heroes
 * through reflection on the form's private members. Each test starts from a form whose library
 * holds one action and one charakter, shown in the given tab's lists. Entries are added, then
 * changed in the controls and modified, and the tests check that modify keeps the same library
 * object while its fields change.
 */
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorHeroMapEventTests
{
	/// <summary>
	/// Handlers are invoked with a null sender and null event args.
	/// </summary>
	static void Click(EditorForm form, string handler)
	{
		Call(form, handler, null, null);
	}

	// The image dialog is modal, so the tests put the chosen image where the dialog leaves it.
	static void SetImage(EditorForm form, string label)
	{
		Call(form, "showImage", Get<Label>(form, label), new GAPIimageSaver(24, 24, "/tmp/none.png"));
	}

	static EditorForm FormWithActionAndCharakter(string tab)
	{
		EditorForm form = new EditorForm();
		ActionSaver fireball = new ActionSaver();
		fireball.name = "fireball";
		form.library.actions.Add(fireball);
		CharakterSaver wolf = new CharakterSaver();
		wolf.name = "wolf";
		wolf.resistencies = new Resistency[4];
		form.library.charakters.Add(wolf);
		// Refreshing the tab's lists makes the action and charakter selectable at index 0.
		Call(form, "updateLists", Get<TabPage>(form, tab));
		return form;
	}

	[Fact]
	public void MapEventAndHeroAbilityAreAddedAndModifiedThroughTheForm()
	{
		EditorForm form = FormWithActionAndCharakter("tilesTab");
		Get<TextBox>(form, "mapEventName").Text = "trap";
		Get<RadioButton>(form, "mapEventStep").Checked = true;
		Get<ListBox>(form, "mapEventAvailableActions").SelectedIndex = 0;
		Click(form, "butMapEventTakeThisAction_Click");
		SetImage(form, "mapEventShow");
		Click(form, "butAddNewMapEvent_Click");
		MapEventSaver trap = (MapEventSaver)Assert.Single(form.library.mapEvents);
		Assert.True(trap.executeOnStep && trap.executeAction);
		Assert.Same(form.library.actions[0], trap.action);

		Get<TextBox>(form, "mapEventName").Text = "den";
		// Choosing a charakter for the event turns executeAction off after the modify.
		Get<RadioButton>(form, "mapEventCharakter").Checked = true;
		Get<ListBox>(form, "mapEventAvailableCharakters").SelectedIndex = 0;
		Click(form, "butMapEventTakeThisCharakter_Click");
		// Team index 1 comes back as createForTeam 1.
		Get<ComboBox>(form, "mapEventCreateForTeam").SelectedIndex = 1;
		Click(form, "butModifyMapEvent_Click");
		Assert.Same(trap, Assert.Single(form.library.mapEvents));
		Assert.Equal("den", trap.name);
		Assert.False(trap.executeAction);
		Assert.Same(form.library.charakters[0], trap.charakter);
		Assert.Equal(1, trap.createForTeam);

		// No kind of ability is chosen, and the added ability comes out as far-see.
		Get<TextBox>(form, "heroAbilityName").Text = "far eye";
		SetImage(form, "heroAbilityImageShow");
		Click(form, "butHeroAbilityAdd_Click");
		HeroAbilitySaver ability = (HeroAbilitySaver)Assert.Single(form.library.heroAbilities);
		Assert.True(ability.farSee);

		Get<RadioButton>(form, "heroAbilityAction").Checked = true;
		Get<ListBox>(form, "heroAbilityAvailableActions").SelectedIndex = 0;
		Click(form, "butHeroAbilityTakeThisAction_Click");
		Click(form, "butHeroAbilityModify_Click");
		Assert.Same(ability, Assert.Single(form.library.heroAbilities));
		// Switching to an action makes the ability unleashing and clears far-see.
		Assert.True(ability.unleashing && !ability.farSee);
		Assert.Same(form.library.actions[0], ability.action);
		form.Dispose();
	}

	[Fact]
	public void HeroAndItemAreAddedAndModifiedThroughTheForm()
	{
		EditorForm form = FormWithActionAndCharakter("heroTab");
		Get<TextBox>(form, "heroItemName").Text = "helmet of might";
		// Index 3 of the item types is HeroItemType.helmet.
		Get<ComboBox>(form, "heroItemType").SelectedIndex = 3;
		SetImage(form, "heroItemImage");
		// The test picks virtue types by the int value of ItemEffect, so the list's order follows
		// the enum.
		Get<ComboBox>(form, "heroItemVirtueType").SelectedIndex = (int)ItemEffect.armorChange;
		Get<TextBox>(form, "heroItemAmount").Text = "2";
		Click(form, "butAddVirtue_Click");
		Get<ComboBox>(form, "heroItemVirtueType").SelectedIndex = (int)ItemEffect.maxHPChange;
		Get<TextBox>(form, "heroItemAmount").Text = "-5";
		// Enhance-times index 3 is stored as enhancables 3.
		Get<ComboBox>(form, "heroItemEnhanceTimes").SelectedIndex = 3;
		Click(form, "butAddVirtue_Click");
		Click(form, "butHeroItemAdd_Click");
		HeroItemSaver item = (HeroItemSaver)Assert.Single(form.library.heroItems);
		Assert.Equal(HeroItemType.helmet, item.type);
		Assert.Equal(2, item.virtues.Count);
		HeroItemSaver.HeroItemVirtue virtue = (HeroItemSaver.HeroItemVirtue)item.virtues[1];
		Assert.Equal(ItemEffect.maxHPChange, virtue.itemEffect);
		Assert.Equal(-5, virtue.amount);
		Assert.Equal(3, virtue.enhancables);

		Get<ListBox>(form, "heroItemVirtues").SelectedIndex = 0;
		// Removes the armor virtue, so the maxHP virtue is the one left after the modify.
		Click(form, "butHeroItemRemoveVirtue_Click");
		// The picture, opened again in its dialog after another one was chosen, keeps its size.
		Call(form, "showImage", Get<Label>(form, "heroItemImage"), new GAPIimageSaver(60, 40, "/tmp/none.png"));
		// The dialog is loaded with a 24 by 24 picture, different from the 60 by 40 one in the
		// label.
		Get<GAPIimageCreator>(form, "imageCreator").reset(new GAPIimageSaver(24, 24, "/tmp/none.png"));
		Timer done = new Timer();
		// The dialog is modal, and a Windows Forms timer still ticks in its message loop, so each
		// tick clicks its Done button while heroItemImage_Click waits.
		done.Tick += (s, e) => Get<Button>(Get<GAPIimageCreator>(form, "imageCreator"), "butDone").PerformClick();
		done.Start();
		Click(form, "heroItemImage_Click");
		// Disposing the timer stops further clicks once the dialog has returned.
		done.Dispose();
		Click(form, "butHeroItemModify_Click");
		Assert.Same(item, Assert.Single(form.library.heroItems));
		Assert.Same(virtue, Assert.Single(item.virtues));
		Assert.Equal(60, item.image.Width);
		Assert.Equal(40, item.image.Height);

		HeroAbilitySaver farEye = new HeroAbilitySaver();
		farEye.name = "far eye";
		form.library.heroAbilities.Add(farEye);
		// Refreshes the hero tab so the new ability appears among the available ones.
		Call(form, "updateLists", Get<TabPage>(form, "heroTab"));
		Get<TextBox>(form, "heroName").Text = "Ana";
		Get<TextBox>(form, "heroDescription").Text = "a wanderer";
		Get<ListBox>(form, "heroBaseCharakters").SelectedIndex = 0;
		// The hero keeps a reference to the library's charakter, checked with Assert.Same below.
		Click(form, "butHeroBaseOnSelectedCharakter_Click");
		Get<ListBox>(form, "heroAvailableAbilities").SelectedIndex = 0;
		Click(form, "butHeroAddAbility_Click");
		Get<ListBox>(form, "heroAvailableItems").SelectedIndex = 0;
		Click(form, "butHeroAddItem_Click");
		Get<TrackBar>(form, "heroTalentsPower").Value = 5;
		// Called by hand because setting Value from code does not raise Scroll.
		Click(form, "heroTalentsPower_Scroll");
		Assert.Equal("5", Get<Label>(form, "heroTalentsPowerValue").Text);
		SetImage(form, "heroDetailImage");
		Click(form, "butAddAsNewHero_Click");
		HeroSaver hero = (HeroSaver)Assert.Single(form.library.heroes);
		Assert.Same(form.library.charakters[0], hero.basicCharakter);
		Assert.Same(farEye, Assert.Single(hero.abilities));
		Assert.Same(item, Assert.Single(hero.items));
		Assert.Equal(5, hero.talentsPower);

		Get<ListBox>(form, "heroAssignedItems").SelectedIndex = 0;
		Click(form, "butHeroRemoveItem_Click");
		Get<TextBox>(form, "heroName").Text = "Ana the Bold";
		// Removing the only item before the modify leaves the hero with none.
		Click(form, "butModifyHero_Click");
		Assert.Same(hero, Assert.Single(form.library.heroes));
		Assert.Equal("Ana the Bold", hero.name);
		Assert.Empty(hero.items);
		form.Dispose();
	}

	// A hero item added with no type chosen gets the first type, which the game knows, and is
	// shown again when it is picked.
	[Fact]
	public void HeroItemAddedWithNoTypeIsPickedAgain()
	{
		EditorForm form = FormWithActionAndCharakter("heroTab");
		Get<TextBox>(form, "heroItemName").Text = "ring";
		SetImage(form, "heroItemImage");
		// heroItemType is never touched before the add.
		Click(form, "butHeroItemAdd_Click");
		Assert.Equal(HeroItemType.armor, ((HeroItemSaver)Assert.Single(form.library.heroItems)).type);
		// After the add the type list shows index 0, the armor type.
		Assert.Equal(0, Get<ComboBox>(form, "heroItemType").SelectedIndex);
		form.Dispose();
	}
}
