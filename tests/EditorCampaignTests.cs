/*
 * Builds library entries directly, each sharing one picture written to disk, then puts a campaign
 * together on the campaign tab by selecting entries in its lists and invoking the button handlers.
 * The campaign is exported to a .cam file in the temp folder and read back with the game's
 * DataExtractor and Loader: first the campaign itself, then each map in turn from the same stream.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorCampaignTests
{
	// selects the entry in the list of available ones and clicks the button that adds it
	static void Add(EditorForm form, string list, object entry, string button)
	{
		// Sets the selection first, then invokes the handler, as a click after selecting would.
		Get<ListBox>(form, list).SelectedItem = entry;
		Call(form, button, null, EventArgs.Empty);
	}

	static ActionSaver NewAction(string name, GAPIimageSaver pic)
	{
		ActionSaver action = new ActionSaver();
		action.name = name;
		action.hitZone = new CoordinateSaver[] { new CoordinateSaver(0, 0) };
		// One picture object serves as initiator effect, target effect and projectile.
		action.initiatorEffect = action.targetEffect = action.projectile = pic;
		return action;
	}

	static CharakterSaver NewCharakter(string name, GAPIimageSaver pic)
	{
		CharakterSaver charakter = new CharakterSaver();
		charakter.name = name;
		charakter.maxHP = 10;
		charakter.resistencies = new Resistency[] { Resistency.normal, Resistency.normal, Resistency.normal, Resistency.normal };
		charakter.action1 = charakter.action2 = NewAction("hit", pic);
		for (int i = 0; i < 4; i++)
			charakter.standPix[i] = charakter.movePix[i] = charakter.gotHurtPix[i] = pic;
		charakter.detailPic = pic;
		return charakter;
	}

	static HeroSaver NewHero(string name, GAPIimageSaver pic)
	{
		HeroSaver hero = new HeroSaver();
		hero.name = name;
		hero.description = "";
		hero.basicCharakter = NewCharakter(name, pic);
		hero.detailPic = pic;
		return hero;
	}

	// the game draws a rich text only with a font and a color
	static GAPIrichTextSaver NewText()
	{
		GAPIrichTextSaver text = new GAPIrichTextSaver();
		// The font file is looked up under resources in the test run's base directory.
		text.fonts.Add(new GAPIfontSaver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "defaultFont9.pft")));
		text.colors.Add(new GAPIcolorSaver(200, 255, 200));
		return text;
	}

	// a map of width tiles in one row, the start of every team on its last tile
	static MapSaver NewMap(string name, int width, GAPIimageSaver pic)
	{
		MapSaver map = new MapSaver();
		map.name = name;
		map.briefing = map.debriefing = NewText();
		map.tiles = new TileSaver[width, 1];
		TileTypeSaver grass = new TileTypeSaver("grass", 2, 0, 0, -16744448, new ArrayList());
		for (int x = 0; x < width; x++)
		{
			map.tiles[x, 0] = new TileSaver();
			map.tiles[x, 0].tileType = grass;
			map.tiles[x, 0].image = pic;
		}
		map.startCoordinates = new CoordinateSaver[4];
		for (int i = 0; i < 4; i++)
			map.startCoordinates[i] = new CoordinateSaver((short)(width - 1), 0);
		map.wayPoints = new CoordinateSaver[256];
		for (int i = 0; i < 256; i++)
			map.wayPoints[i] = new CoordinateSaver(-1, -1);
		return map;
	}

	// The tab's maps (second one moved up), heroes, start charakter and start action make the
	// campaign that the export writes; the game's Loader reads it back with its two maps in order.
	[Fact]
	public void CampaignExportedFromTheTabLoadsInTheGame()
	{
		string dir = Path.Combine(Path.GetTempPath(), "EditorCampaignTests");
		Directory.CreateDirectory(dir);
		string picPath = Path.Combine(dir, "pic.png");
		// The picture is written to disk because the image savers refer to it by path.
		new Bitmap(2, 2).Save(picPath);
		GAPIimageSaver pic = new GAPIimageSaver(Constants.TILE_SIZE, Constants.TILE_SIZE, picPath);

		EditorForm form = new EditorForm();
		MapSaver wide = NewMap("wide", 2, pic), narrow = NewMap("narrow", 1, pic);
		HeroSaver knight = NewHero("knight", pic), witch = NewHero("witch", pic);
		CharakterSaver dog = NewCharakter("dog", pic);
		ActionSaver heal = NewAction("heal", pic);
		form.library.maps.AddRange(new object[] { wide, narrow });
		form.library.heroes.AddRange(new object[] { knight, witch });
		form.library.charakters.Add(dog);
		form.library.actions.Add(heal);
		// Entering the tab fills the lists of available entries that the Add calls below select
		// from.
		Call(form, "campaignTab_Enter", null, EventArgs.Empty);

		Get<TextBox>(form, "campaignsName").Text = "two maps";
		// Briefing and debriefing are set on the form's private fields, with the font and color
		// that NewText supplies.
		typeof(EditorForm).GetField("campaignBriefing", Private).SetValue(form, NewText());
		typeof(EditorForm).GetField("campaignDebriefing", Private).SetValue(form, NewText());
		Get<ComboBox>(form, "campaignTeamSelector").SelectedIndex = 0;
		Add(form, "campaignsAvailableMaps", wide, "butCampaignsAddMap_Click");
		Add(form, "campaignsAvailableMaps", narrow, "butCampaignsAddMap_Click");
		// Moving narrow up gives the order narrow, wide, so the first map loaded starts at X 0 and
		// the second at X 1.
		Get<ListBox>(form, "campaignsAssignedMaps").SelectedItem = narrow;
		Call(form, "butCampaignsMoveMapUp_Click", null, EventArgs.Empty);
		Add(form, "campaignsAvailableHeroes", knight, "butCampaignsAddHero_Click");
		Add(form, "campaignsAvailableHeroes", witch, "butCampaignsAddHero_Click");
		// These are set before dog is added as a start charakter; its MaxHP and RestPromotions are
		// checked below.
		Get<HScrollBar>(form, "camGeneralLevel").Value = 50;
		Get<NumericUpDown>(form, "numCamRelativeLevel").Value = -2;
		Get<NumericUpDown>(form, "numCamPromotions").Value = 3;
		Add(form, "campaignsAvailableCharaks", dog, "butCampaignsAddStartCharakter_Click");
		Add(form, "campaignsAvailableActions", heal, "butAddStartAction_Click");
		Call(form, "butAddAsNewCampaign_Click", null, EventArgs.Empty);
		// exportCampaign is private and takes the campaign and the target path.
		Call(form, "exportCampaign", form.library.campaigns[0], Path.Combine(dir, "two maps.cam"));
		form.Dispose();

		// The game's data file is the .dat named like the .cam; setNewByPath must return true for
		// it before the Loader runs.
		Assert.True(JaltaTro.DataExtractor.setNewByPath(Path.Combine(dir, "two maps.dat")));
		using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(dir, "two maps.cam"))))
		{
			// loadCampaign reads the campaign's own entries; the maps follow in the same stream
			// and are read one by one with loadMap.
			JaltaTro.Campaign campaign = JaltaTro.Loader.loadCampaign(reader);
			Assert.Equal("two maps", campaign.Name);
			Assert.Equal(0, campaign.PlayerTeam);
			Assert.Equal(new[] { "knight", "witch" }, Array.ConvertAll(campaign.PossibleHeroes, h => h.Name));
			Assert.Equal("dog", campaign.AllCompanions[0].Name);
			// 10 hp two levels below, with a general gain of 50 % per level
			Assert.Equal(4, campaign.AllCompanions[0].MaxHP);
			Assert.Equal(3, campaign.AllCompanions[0].RestPromotions);
			Assert.Equal("heal", campaign.PossibleActions[0].getName());
			Assert.Equal(2, campaign.MapCount);
			Assert.Equal(0, JaltaTro.Loader.loadMap(reader).getStartCoordinate(0).X);
			Assert.Equal(1, JaltaTro.Loader.loadMap(reader).getStartCoordinate(0).X);
			// After both maps the whole stream has been read.
			Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
		}
	}
}
