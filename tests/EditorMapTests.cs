using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using PoRoBaEditor;
using Xunit;
using static EditorFormAccess;

public class EditorMapTests
{
	static GAPIimageSaver Image(string folder, string name, Color color)
	{
		string path = Path.Combine(folder, name + ".png");
		using (Bitmap bitmap = new Bitmap(24, 24))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			bitmap.Save(path, ImageFormat.Png);
		}
		return new GAPIimageSaver(24, 24, path);
	}

	static GAPIimageSaver[] Images(GAPIimageSaver image)
	{
		return new GAPIimageSaver[] { image, image, image, image };
	}

	static CharakterSaver Charakter(string name, GAPIimageSaver image)
	{
		ActionSaver hit = new ActionSaver();
		hit.name = "hit";
		hit.hitZone = new CoordinateSaver[] { new CoordinateSaver(0, 0) };
		hit.initiatorEffect = hit.targetEffect = hit.projectile = image;
		CharakterSaver charakter = new CharakterSaver();
		charakter.name = name;
		charakter.resistencies = new PoRoBaEditor.Resistency[4];
		charakter.action1 = charakter.action2 = hit;
		charakter.standPix = charakter.movePix = charakter.gotHurtPix = Images(image);
		charakter.detailPic = image;
		return charakter;
	}

	static void Place(EditorForm form, CharakterSaver charakter, int x, int y, byte team)
	{
		TileSaver tile = form.tiles[x, y];
		tile.charakter = charakter;
		tile.charakterHereForTeam = team;
		tile.orderSaver = new OrderSaver();
		tile.orderSaver.pivotPosition = new CoordinateSaver((short)x, (short)y);
		tile.orderSaver.wayPoints = new byte[0];
	}

	static ObjectiveSaver KillTeam(byte team, byte morituri, sbyte talentPoints)
	{
		ObjectiveSaver objective = new ObjectiveSaver();
		objective.type = 1;
		objective.team = team;
		objective.morituriTeam = morituri;
		objective.description = "kill team " + (morituri + 1);
		objective.reward.newTalentPoints = talentPoints;
		return objective;
	}

	// The map is made in the tab as the map creator leaves it (tiles, things on them, start
	// coordinates, objectives), added, picked again, modified, and its export read by the game.
	[Fact]
	public void MapMadeInTheTabIsReadBackByTheGame()
	{
		string folder = Path.Combine(Path.GetTempPath(), "EditorMapTests");
		Directory.CreateDirectory(folder);
		GAPIimageSaver green = Image(folder, "green", Color.Green), blue = Image(folder, "blue", Color.Blue);
		GAPIimageSaver red = Image(folder, "red", Color.Red);
		TileTypeSaver grass = new TileTypeSaver("grass", 1, 0, 0, Color.Green.ToArgb(), new ArrayList { green });
		TileTypeSaver water = new TileTypeSaver("water", 9, 0, 0, Color.Blue.ToArgb(), new ArrayList { blue });
		DecoLivingSaver bird = new DecoLivingSaver();
		bird.name = "bird";
		bird.standImages = bird.moveImages = Images(red);
		MapEventSaver wire = new MapEventSaver();
		wire.name = wire.description = "tripwire";
		wire.image = red;
		wire.showArea = true;
		wire.range = 2;

		EditorForm form = new EditorForm();
		Get<TextBox>(form, "mapName").Text = "valley";
		Get<TextBox>(form, "mapsHTilesCount").Text = "12";
		Get<TextBox>(form, "mapsVTilesCount").Text = "12";
		Call(form, "mapsHTilesCount_Leave", null, null);
		Call(form, "mapsVTilesCount_Leave", null, null);
		for (int x = 0; x < 12; x++)
			for (int y = 0; y < 12; y++)
			{
				form.tiles[x, y].tileType = x < 6 ? grass : water;
				form.tiles[x, y].image = x < 6 ? green : blue;
			}
		form.tiles[2, 2].graphicObject = new GraphicObjectSaver(red);
		form.tiles[3, 3].decoLiving = bird;
		form.tiles[4, 4].mapEvent = wire;
		Place(form, Charakter("knight", red), 1, 1, 0);
		Place(form, Charakter("orc", red), 10, 10, 1);
		form.currentStartCoords[0] = new CoordinateSaver(1, 2);
		form.currentStartCoords[1] = new CoordinateSaver(10, 9);
		Get<ListBox>(form, "mapsObjectivesTeam1").Items.Add(KillTeam(0, 1, 3));
		Get<ListBox>(form, "mapsObjectivesTeam2").Items.Add(KillTeam(1, 0, 0));
		Get<CheckBox>(form, "mapsFogOfWar").Checked = true;
		Get<TrackBar>(form, "mapBackstabFactor").Value = 30;
		// as the rich text creator leaves them: at least one font and one colour
		GAPIrichTextSaver briefing = new GAPIrichTextSaver();
		briefing.taggedText = "go";
		briefing.fonts.Add(new GAPIfontSaver(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "defaultFont9.pft")));
		briefing.colors.Add(new GAPIcolorSaver(200, 255, 200));
		form.GetType().GetField("currentMapBriefing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, briefing);
		form.GetType().GetField("currentMapDebriefing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, briefing);

		Call(form, "butMapAddAsNew_Click", null, null);
		Assert.Single(form.library.maps);
		Get<TextBox>(form, "mapName").Text = "other";
		Get<ListBox>(form, "mapsListBox").SelectedIndex = -1;
		Get<ListBox>(form, "mapsListBox").SelectedIndex = 0;
		Assert.Equal("valley", Get<TextBox>(form, "mapName").Text);
		Get<TrackBar>(form, "mapCritDamageFactor").Value = 20;
		Call(form, "butMapModify_Click", null, null);
		MapSaver map = (MapSaver)form.library.maps[0];
		Assert.Equal(20, map.crithitDamage);

		// "test" with a hero and an item chosen hands the game a campaign whose hero carries it
		HeroSaver hero = new HeroSaver();
		hero.name = hero.description = "hero";
		hero.basicCharakter = Charakter("hero", red);
		hero.detailPic = red;
		HeroItemSaver ring = new HeroItemSaver();
		ring.name = ring.description = "ring";
		ring.image = red;
		form.library.heroes.Add(hero);
		form.library.heroItems.Add(ring);
		TestCreator tester = new TestCreator(form.library, map);
		Get<ListBox>(tester, "heroListBox").SelectedIndex = 0;
		tester.GetType().GetMethod("btnAddThisHero_Click", Private).Invoke(tester, new object[] { null, null });
		Get<ListBox>(tester, "itemsListBox").SelectedIndex = 0;
		tester.GetType().GetMethod("btnAddItem_Click", Private).Invoke(tester, new object[] { null, null });
		Timer answerer = AnswerDialogs(null);
		tester.GetType().GetMethod("btnTestNow_Click", Private).Invoke(tester, new object[] { null, null });
		answerer.Stop();
		tester.Dispose();
		string testCampaign = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "MapTestCampaign");
		JaltaTro.DataExtractor.setNewByPath(testCampaign + ".dat");
		using (BinaryReader reader = new BinaryReader(File.OpenRead(testCampaign + ".cam")))
			Assert.Equal("ring", Assert.Single(JaltaTro.Loader.loadCampaign(reader).PossibleHeroes[0].Items).Name);
		File.Delete(testCampaign + ".cam");
		File.Delete(testCampaign + ".dat");
		form.Dispose();

		DataHandler.clear();
		MemoryStream stream = new MemoryStream();
		map.export(new BinaryWriter(stream));
		string dataPath = Path.Combine(folder, "map.dat");
		DataHandler.export(dataPath);
		JaltaTro.DataExtractor.setNewByPath(dataPath);
		stream.Position = 0;
		JaltaTro.Map loaded = JaltaTro.Loader.loadMap(new BinaryReader(stream));

		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal(12, loaded.getLowerRight().X);
		Assert.Equal("water", loaded.getTileType(11, 0).name);
		Assert.Equal(1, loaded.getCharakterAt(10, 10).OriginalTeam);
		Assert.Equal("knight", loaded.getCharakterAt(1, 1).Name);
		Assert.NotNull(loaded.getMapEvent(4, 4));
		Assert.NotNull(loaded.getDecoLiving(3, 3));
		Assert.Equal(3, loaded.getAllObjectives(0)[0].getReward().TalentPoints);
		Assert.Single(loaded.getAllObjectives(1));
		Assert.Equal(3f, JaltaTro.Constants.BACKSTAB_FACTOR);
		Assert.Equal(2f, JaltaTro.Constants.CRITICAL_HIT_DAMAGE_FACTOR);
	}

	// In the map creator's new objective dialog the user types letters into a coordinate box and
	// presses done; the dialog says so and stays open without an objective.
	[Fact]
	public void ObjectiveWithLettersForACoordinateIsNotDone()
	{
		ObjectiveCreator creator = new ObjectiveCreator((byte)0);
		Get<TextBox>(creator, "objectiveKillCharakX").Text = "abc";
		Timer answerer = AnswerDialogs(null);
		System.Exception thrown = Record.Exception(() =>
			typeof(ObjectiveCreator).GetMethod("butDone_Click", Private).Invoke(creator, new object[] { null, null }));
		answerer.Stop();
		Assert.Null(thrown);
		Assert.NotEqual(DialogResult.OK, creator.DialogResult);
		creator.Dispose();
	}

	// The reward dialog gets a charakter with as many rest promotions as its spinner offers; the
	// reward holds that number.
	[Fact]
	public void RewardCharakterGetsTheMostPromotionsTheSpinnerOffers()
	{
		Library library = new Library();
		library.charakters.Add(Charakter("knight", null));
		RewardCreator creator = new RewardCreator("kill team 2", library);
		NumericUpDown promotions = Get<NumericUpDown>(creator, "restEnhancements");
		promotions.Value = promotions.Maximum;
		Get<ListBox>(creator, "allCharaks").SelectedIndex = 0;
		typeof(RewardCreator).GetMethod("addCharak_Click", Private).Invoke(creator, new object[] { null, null });
		Assert.Equal((byte)255, creator.getReward().charMaxPromotions[0]);
		creator.Dispose();
	}

	// While no tile type is picked in the map creator, painting random tiles asks for one and
	// leaves the tile as it is.
	[Fact]
	public void RandomTilesWithoutAPickedTileTypeLeaveTheMap()
	{
		EditorForm form = new EditorForm();
		MapCreator creator = Get<MapCreator>(form, "mapCreator");
		Get<RadioButton>(creator, "rbRandomTile").Checked = true;
		Timer answerer = AnswerDialogs(null);
		System.Exception thrown = Record.Exception(() => creator.tileSelected(0, 0));
		answerer.Stop();
		Assert.Null(thrown);
		Assert.Null(form.tiles[0, 0].tileType);
		form.Dispose();
	}

	// In the map creator the user places a charakter on one more tile with each stroke, more
	// strokes than the undo history keeps, then clicks undo until it turns off: the map is left
	// at the oldest stroke kept, not at a newer one.
	[Fact]
	public void UndoStopsAtTheOldestStrokeKept()
	{
		string folder = Path.Combine(Path.GetTempPath(), "EditorMapTests");
		Directory.CreateDirectory(folder);
		EditorForm form = new EditorForm();
		form.library.charakters.Add(Charakter("knight", Image(folder, "red", Color.Red)));
		MapCreator creator = Get<MapCreator>(form, "mapCreator");
		creator.Show();
		int kept = Constants.MAX_UNDOS - 1;
		for (short x = 0; x < 2 * kept - 1; x++)
		{
			creator.tileSelected(x, 0);
			creator.selectingEnded();
		}
		Button undo = Get<Button>(creator, "butUndo");
		for (int i = 0; i < Constants.MAX_UNDOS; i++)
			undo.PerformClick();
		Assert.Equal(kept, Enumerable.Range(0, 50).Count(x => form.tiles[x, 0].charakter != null));
		Assert.False(undo.Enabled);
		creator.Hide();
		form.Dispose();
	}

	// A briefing text is wrapped to the width of its widest letter plus spacing, and a text with a
	// letter the font has no glyph for (a euro sign) is measured and wrapped like any other.
	[Fact]
	public void BriefingFontWrapsToItsWidestLetterAndSkipsLettersItLacks()
	{
		GAPIFont font = new GAPIFont(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "defaultFont9.pft"));
		int width = font.getGlyphe('W').width + font.getInterCharSpace();
		Task<string> wrap = Task.Run(() => font.restructText("WW", width, true));
		Assert.True(wrap.Wait(2000));
		Assert.Equal("W\nW", wrap.Result);

		Assert.Equal(font.measureString("ab").Width + font.getInterCharSpace(), font.measureString("a\u20ACb").Width);
		Assert.Equal("a\u20ACb", font.restructText("a\u20ACb", 100, true));
	}
}
