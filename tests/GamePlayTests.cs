/*
 * Builds a tiny two-map campaign with the editor's savers, writes it to disk as .cam, .dat and
 * .skn, and then loads it through the game's own Loader, DataExtractor and SkinLoader to test
 * play. TinyCampaign.Write must run before any of its picture helpers, because it sets the shared
 * static folder they write into. Load reads the campaign and then the first map from one reader,
 * which it leaves open at the second map. Tests that need the second map read it next, and every
 * caller closes the reader itself. DataHandler, DataExtractor, Saver.CampaignToSave and Constants
 * are process-wide, so each Write and Load replaces what an earlier test put there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaltaTro;
using JaltaTro.gapiControls;
using JaltaTro.gui;
using PoRoBaEditor;
using Xunit;
using Color = System.Drawing.Color;
using Resistency = PoRoBaEditor.Resistency;
using Constants = JaltaTro.Constants;

// A two-map campaign written by the editor's own savers: one hero, one companion, one enemy
// (team 2) and one objective per map; the player is team 1 (0-based 0).
public static class TinyCampaign
{
	/// <summary>
	/// Set by Write and read by Pic; it is shared by every call, so the last Write decides where
	/// all later pictures go.
	/// </summary>
	static string dir;

	static GAPIimageSaver Pic(string name, Color color, int size)
	{
		return Pic(name, color, size, size, false);
	}

	// a plain picture, or with frame only its border (for glows and cursors)
	static GAPIimageSaver Pic(string name, Color color, int width, int height, bool frame)
	{
		string path = Path.Combine(dir, name + ".png");
		// A file that already exists is reused as it is. A later call with the same name but a
		// different colour or size keeps the first pixels, while the returned saver still carries
		// the new width and height.
		if (!File.Exists(path))
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					// With frame set, the picture is transparent except for a 2-pixel outline
					// drawn from (1,1) with size width-2 by height-2.
					g.Clear(frame ? Color.Transparent : color);
					if (frame)
						g.DrawRectangle(new Pen(color, 2), 1, 1, width - 2, height - 2);
				}
				bitmap.Save(path, ImageFormat.Png);
			}
		return new GAPIimageSaver(width, height, path);
	}

	static void Skin(string path, GAPIfontSaver font)
	{
		SkinSaver skin = new SkinSaver();
		// The two arrays run in parallel, entry i giving the size of skin image i. Images 0 to 12
		// are plain dim grey; from 13 on they are outlines whose colour ramps from (25,0,230) at
		// i=13 to (225,0,30) at i=21.
		int[] widths = { 240, 240, 20, 30, 30, 30, 30, 30, 30, 30, 30, 23, 23, 24, 24, 24, 24, 24, 24, 24, 24, 24 };
		int[] heights = { 80, 10, 20, 20, 20, 20, 20, 20, 20, 20, 20, 12, 12, 24, 24, 24, 24, 24, 24, 24, 24, 24 };
		for (int i = 0; i < widths.Length; i++)
			skin.setSkinImage((PoRoBaEditor.enmSkinImage)i, Pic("skin" + i, i < 13 ? Color.DimGray : Color.FromArgb(255, 25 * (i - 12), 0, 255 - 25 * (i - 12)), widths[i], heights[i], i >= 13));
		// All three skin fonts are the same font.
		for (int i = 0; i < 3; i++)
			skin.setSkinFont((PoRoBaEditor.enmSkinFont)i, font);
		skin.exportSkin(path);
	}

	static ActionSaver Strike(string name, ushort damage, bool heals)
	{
		ActionSaver action = new ActionSaver();
		action.name = name;
		action.description = name;
		action.apCost = 3;
		// A healing action reaches 2 fields and targets team mates only; an attack reaches 1 field
		// and targets enemies only.
		action.range = heals ? (byte)2 : (byte)1;
		action.hitZone = new CoordinateSaver[] { new CoordinateSaver(0, 0) };
		action.hitsEnemies = !heals;
		action.hitsTeamMates = heals;
		action.attackPoints = 1000;
		action.attacks = !heals;
		// Damage goes only into slot 1, with min equal to max, so a hit always deals exactly that
		// amount: 20 for strike, 5 for scratch, 10 for blast.
		action.minDamages[1] = damage;
		action.maxDamages[1] = damage;
		action.heals = heals;
		// Healing is set to 10 on every action, but only counts where heals is true.
		action.minHpHealing = action.maxHpHealing = 10;
		action.initiatorEffect = action.targetEffect = action.projectile = Pic("effect", Color.Yellow, 24);
		return action;
	}

	static CharakterSaver Charakter(string name, Color color, ushort maxHP, ActionSaver action1, ActionSaver action2)
	{
		CharakterSaver charakter = new CharakterSaver();
		charakter.name = name;
		charakter.seeRange = 6;
		charakter.speed = 10;
		charakter.maxHP = maxHP;
		charakter.maxAP = 6;
		charakter.resistencies = new Resistency[] { Resistency.normal, Resistency.normal, Resistency.normal, Resistency.normal };
		charakter.action1 = action1;
		charakter.action2 = action2;
		charakter.maxActionRange = 10;
		charakter.egoism = charakter.comradeShip = charakter.fierceness = charakter.objectiveFactor = 10;
		for (int i = 0; i < 4; i++)
			charakter.standPix[i] = charakter.movePix[i] = charakter.gotHurtPix[i] = Pic(name, color, 24);
		// Called with name "Hero", this reuses the same file that Write later asks for as the
		// hero's own detail picture.
		charakter.detailPic = Pic(name + "Detail", color, 30);
		return charakter;
	}

	static GAPIfontSaver Font()
	{
		return new GAPIfontSaver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "defaultFont9.pft"));
	}

	static GAPIrichTextSaver Text(string text)
	{
		GAPIrichTextSaver rich = new GAPIrichTextSaver();
		rich.taggedText = text;
		rich.fonts.Add(Font());
		rich.colors.Add(new GAPIcolorSaver(200, 255, 200));
		return rich;
	}

	// 10x10 grass, smaller than the 11x11 board, with a rock column at x=3 (y 1..4); the player starts at (1,4), the enemy stands next to it at (2,3).
	static MapSaver Map(string name, CharakterSaver enemy, ObjectiveSaver objective)
	{
		MapSaver map = new MapSaver();
		map.name = name;
		map.briefing = Text("briefing of " + name);
		map.debriefing = Text("debriefing of " + name);
		TileTypeSaver grass = new TileTypeSaver("grass", 1, 0, 0, Color.Green.ToArgb(), new ArrayList());
		TileTypeSaver rock = new TileTypeSaver("rock", 3, 0, 0, Color.Gray.ToArgb(), new ArrayList());
		map.tiles = new TileSaver[10, 10];
		for (int x = 0; x < 10; x++)
			for (int y = 0; y < 10; y++)
			{
				map.tiles[x, y] = new TileSaver();
				bool isRock = x == 3 && y > 0 && y < 5;
				map.tiles[x, y].tileType = isRock ? rock : grass;
				map.tiles[x, y].image = isRock ? Pic("rock", Color.Gray, 24) : Pic("grass", Color.Green, 24);
			}
		// The enemy stands for team index 1 with order type 1 and a pivot on its own tile. With no
		// waypoints, the order gives it nowhere to walk to.
		map.tiles[2, 3].charakter = enemy;
		map.tiles[2, 3].charakterHereForTeam = 1;
		map.tiles[2, 3].orderSaver = new OrderSaver();
		map.tiles[2, 3].orderSaver.orderType = 1;
		map.tiles[2, 3].orderSaver.pivotPosition = new CoordinateSaver(2, 3);
		map.tiles[2, 3].orderSaver.wayPoints = new byte[0];
		// Teams 3 and 4 get (-1,-1), the same value given to every waypoint below except the
		// first.
		map.startCoordinates = new CoordinateSaver[] { new CoordinateSaver(1, 4), new CoordinateSaver(4, 1), new CoordinateSaver(-1, -1), new CoordinateSaver(-1, -1) };
		map.wayPoints = new CoordinateSaver[256];
		for (int i = 0; i < 256; i++)
			map.wayPoints[i] = new CoordinateSaver(-1, -1);
		// Waypoint 0 is the goal of the reach objective (goalWayPoint 0) on the second map.
		map.wayPoints[0] = new CoordinateSaver(5, 0);
		map.team1OptionalCharaks = 2;
		// Only team 1 (index 0) gets an objective; the enemy team has none.
		map.team1Objectives.Add(objective);
		return map;
	}

	/// <summary>
	/// Writes name.cam, name.dat and the campaign's skin name.skn into folder (and the pictures they are made of) and returns
	/// the path of the .cam.
	/// </summary>
	public static string Write(string folder, string name)
	{
		// Must come before any Pic call in this method.
		dir = folder;
		Directory.CreateDirectory(dir);
		ActionSaver strike = Strike("strike", 20, false);
		ActionSaver heal = Strike("heal", 0, true);
		// Heal deals no damage; strike and scratch differ only in damage, 20 against 5.
		ActionSaver scratch = Strike("scratch", 5, false);

		HeroSaver hero = new HeroSaver();
		hero.name = "Hero";
		hero.description = "the hero";
		hero.maxAbilityCount = 1;
		hero.basicCharakter = Charakter("Hero", Color.Blue, 60, strike, heal);
		hero.detailPic = Pic("HeroDetail", Color.Blue, 30);
		HeroAbilitySaver blast = new HeroAbilitySaver();
		blast.name = "blast";
		blast.description = "blasts the fields around the hero";
		blast.initiatorEffect = Pic("effect", Color.Yellow, 24);
		blast.recoveryTime = 2;
		blast.range = 1;
		// An unleashing ability with range 1 hits the fields around the hero for 10 damage each.
		blast.unleashing = true;
		blast.action = Strike("blast", 10, false);
		hero.abilities.Add(blast);

		ObjectiveSaver kill = new ObjectiveSaver();
		// Type 1 with morituriTeam 1 asks for team index 1, the orc's team, to be beaten. The
		// reward adds 1 talent point on top of the campaign's startTalentPoints of 1.
		kill.type = 1;
		kill.morituriTeam = 1;
		kill.description = "beat the enemy team";
		kill.finishedMessage = "the enemy team is beaten";
		kill.reward.newTalentPoints = 1;
		ObjectiveSaver reach = new ObjectiveSaver();
		reach.type = 2;
		reach.goalWayPoint = 0;
		reach.description = "reach the upper right corner";
		reach.finishedMessage = "you reached the corner";

		CampaignSaver campaign = new CampaignSaver();
		campaign.name = name;
		campaign.description = "a tiny campaign of two maps";
		campaign.briefing = Text("briefing of the campaign");
		campaign.debriefing = Text("debriefing of the campaign");
		campaign.possibleHeroes.Add(hero);
		campaign.startCharakters.Add(Charakter("Mate", Color.Cyan, 40, strike, heal));
		// The three start-charakter lists are kept the same length, one entry per companion.
		campaign.startCharakterLevels.Add(0);
		campaign.startCharakterPromotions.Add(0);
		campaign.singlePlayerTeam = 0;
		campaign.startTalentPoints = 1;
		campaign.skinName = name;
		Skin(Path.Combine(dir, name + ".skn"), Font());
		campaign.actionTypeNames = new string[] { "blunt", "sharp", "elemental", "magic" };
		// The orc's first action heals only team mates, so against the player it can only use
		// scratch. egoism is set to 0 for the orc alone.
		CharakterSaver enemy = Charakter("Orc", Color.Red, 30, heal, scratch);
		enemy.egoism = 0;
		// The same orc saver and tile types are written into both maps.
		campaign.maps.Add(Map("first map", enemy, kill));
		campaign.maps.Add(Map("second map", enemy, reach));

		// DataHandler is global. It is cleared before the .cam export, and the .dat is written
		// from it only after that export has run.
		DataHandler.clear();
		string camPath = Path.Combine(dir, name + ".cam");
		using (BinaryWriter writer = new BinaryWriter(File.Create(camPath)))
			campaign.export(writer);
		DataHandler.export(Path.Combine(dir, name + ".dat"));
		return camPath;
	}
}

public class GamePlayTests
{
	/// <summary>
	/// Shared by every test in this class; each Load writes tiny.cam into it again.
	/// </summary>
	static readonly string Folder = Path.Combine(Path.GetTempPath(), "GamePlayTests");

	// the campaign as MenuNewGame and MenuLoadMap read it: its data, its skin, then its maps
	static Campaign Load(out BinaryReader reader)
	{
		string cam = TinyCampaign.Write(Folder, "tiny");
		// The data file is selected before loadCampaign reads the .cam.
		DataExtractor.setNewByPath(Path.ChangeExtension(cam, ".dat"));
		reader = new BinaryReader(File.OpenRead(cam));
		Campaign campaign = Loader.loadCampaign(reader);
		SkinLoader.loadSkin(Path.ChangeExtension(cam, ".skn"));
		campaign.FileName = "tiny";
		// The campaign is registered with Saver, and its first hero picked, as the menus would do
		// before a map starts.
		Saver.CampaignToSave = campaign;
		campaign.SelectedHero = campaign.PossibleHeroes[0];
		// Reads the first map from the same reader, leaving it positioned at the second map.
		campaign.ActiveMap = Loader.loadMap(reader);
		return campaign;
	}

	// a campaign's data file that was broken when first loaded is read when the same path is
	// loaded again after a whole file has been put in its place; its fonts are there then
	[Fact]
	public void DataFileLoadedAgainAfterABrokenLoadIsRead()
	{
		string path = Path.Combine(Folder, "rewritten.dat");
		string data = Path.ChangeExtension(TinyCampaign.Write(Folder, "tiny"), ".dat");
		// Three bytes are not a whole data file, so the first load fails.
		File.WriteAllBytes(path, new byte[] { 0, 0, 1 });
		Assert.False(DataExtractor.setNewByPath(path));
		File.Copy(data, path + ".new", true);
		// File.Replace puts the complete copy in place under the same path that failed before.
		File.Replace(path + ".new", path, null);

		Assert.True(DataExtractor.setNewByPath(path));
		Assert.NotNull(DataExtractor.getFont(0));
	}

	// a map cut short in its last bytes is not loaded at all, rather than loaded without its end
	[Fact]
	public void MapCutShortIsNotLoaded()
	{
		BinaryReader reader;
		Load(out reader);
		// The map begins with an Int32 length. The copy keeps that prefix unchanged but puts four
		// bytes fewer after it than it announces.
		int length = reader.ReadInt32();
		byte[] cut = BitConverter.GetBytes(length).Concat(reader.ReadBytes(length - 4)).ToArray();
		reader.Close();

		Assert.Null(Loader.loadMap(new BinaryReader(new MemoryStream(cut))));
	}

	static Map FirstMapBuiltUp(out Campaign campaign)
	{
		BinaryReader reader;
		campaign = Load(out reader);
		// Closing here leaves the second map unread.
		reader.Close();
		campaign.ActiveMap.buildUp(campaign.SelectedHero, campaign.AllCompanions, null, null, null);
		return campaign.ActiveMap;
	}

	static Charakter Enemy(Map map)
	{
		// Returns null once no charakter of team index 1 is left in the map's list; the play test
		// treats that as the enemy being beaten.
		return map.getAllCharakters().FirstOrDefault(c => c.Team == 1);
	}

	// The player's turns are played the way BoardGUI and GameInputPanel drive MasterGUI: strike
	// an enemy in reach (target, then confirm), else walk towards it (target, confirm), else end
	// the turn. Objective dialogs are confirmed.
	[Fact]
	public void FirstMapIsWonByBeatingTheEnemyTeam()
	{
		MapReporter report = null;
		Map map = null;
		bool emptyClickChangedNothing = false;
		Exception failure = null;
		// The game runs its own message loop on this thread, and WinForms needs it to be STA (set
		// before Start below).
		Thread thread = new Thread(() =>
		{
			try
			{
				Constants.SHOW_INTRO = false;
				PoRoBa poroba = new PoRoBa();
				Campaign campaign;
				map = FirstMapBuiltUp(out campaign);
				poroba.setCampaign(campaign);
				poroba.setCurrentMenu(null);
				bool[] teams = new bool[4];
				teams[campaign.PlayerTeam] = true;
				Game game = new Game(map, teams);
				Charakter lastTurn = null;
				int step = 0, turns = 0;
				// A WinForms timer ticks on this thread's message loop while game.start blocks,
				// standing in for the player every 50 ms.
				System.Windows.Forms.Timer player = new System.Windows.Forms.Timer();
				player.Interval = 50;
				player.Tick += (o, e) =>
				{
					foreach (Form dialog in Application.OpenForms.OfType<ConfirmationDialog>().ToArray())
						dialog.DialogResult = DialogResult.OK;
					MasterGUI gui = poroba.Controls.OfType<MasterGUI>().FirstOrDefault();
					Charakter me = MasterGUI.ActiveCharakter;
					// Acts only while the GUI is shown and a living charakter of the player's team
					// is active.
					if (gui == null || me == null || me.Team != campaign.PlayerTeam || !me.isLiving())
						return;
					// A turn is counted each time the active charakter changes; past 40 turns the
					// game is stopped so the test cannot run forever.
					if (me != lastTurn)
					{
						lastTurn = me;
						step = 0;
						if (++turns > 40)
							game.stopGame();
					}
					Charakter enemy = Enemy(map);
					// On the very first tick, a click on the empty tile (9,9) with no input mode
					// must leave position, AP, the tile and the active charakter as they were.
					if (turns == 1 && step == 0)
					{
						Coordinate before = me.getPosition();
						int ap = me.ActionPoints;
						gui.clickedOnTile(new Coordinate(9, 9));
						emptyClickChangedNothing = me.getPosition().equals(before) && me.ActionPoints == ap
							&& map.getCharakterAt(new Coordinate(9, 9)) == null && MasterGUI.ActiveCharakter == me;
					}
					if (enemy == null)
						gui.endTurn();
					else if (step == 0 || step == 2)
					{
						// Step 0 tries to strike, otherwise moves and sets step 2. Step 2 tries to
						// strike again after the move, otherwise gives up with step 3. Step 3 ends
						// the turn.
						if (me.canPerformAction(0) && me.isValidActionTarget(map, enemy.getPosition(), 0))
						{
							gui.switchToActionInput(0);
							// The first click targets the tile and the second confirms it.
							gui.clickedOnTile(enemy.getPosition());
							gui.clickedOnTile(enemy.getPosition());
							step = 3;
						}
						else if (step == 0)
						{
							gui.switchToMoveInput();
							// Picks the reachable field closest to the enemy; ties go to the field
							// with the most AP left, since negating the AP sorts it in descending
							// order.
							Coordinate goal = me.getLegalTargets(map)[0].Cast<Coordinate>()
								.OrderBy(c => c.distanceTo(enemy.getPosition())).ThenBy(c => -me.getRestAPat(c)).First();
							gui.clickedOnTile(goal);
							gui.clickedOnTile(goal);
							gui.switchToNoInput();
							step = 2;
						}
						else
							step = 3;
					}
					else if (step == 3)
						gui.endTurn();
				};
				player.Start();
				// Blocks until the map ends and returns its report.
				report = game.start(poroba);
				player.Stop();
				// endGame's Application.Exit would end the next test's game as well
				poroba.Disposed -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), poroba, "PoRoBa_Disposed");
				Animator.stopAllAnimations();
				poroba.Close();
				// Lets the close and dispose messages run before the thread ends.
				Application.DoEvents();
			}
			catch (Exception e) { failure = e; }
		});
		thread.SetApartmentState(ApartmentState.STA);
		// the won map's own save goes again with the run
		using (new GameRun())
		{
			thread.Start();
			// Allows up to two minutes for the map to end.
			Assert.True(thread.Join(120000), "the map did not end");
		}
		Assert.Null(failure);
		Assert.True(emptyClickChangedNothing);
		Assert.Equal(0, report.winnerTeam);
		Assert.True(map.getAllObjectives(0)[0].Accomplished);
		// The orc has 30 HP, so beating it means at least 30 damage from team index 0.
		Assert.True(report.causedDamage[0] >= 30);
		// DrCox's orc heals only team mates (action 1) and so has to scratch (action 2)
		Assert.True(report.causedDamage[1] > 0);
	}

	// the orc stands at (2,3) with 6 AP, the rock column at x=3 costs 3 per field
	[Fact]
	public void MovingCostsTheTrespassCostOfEachField()
	{
		Campaign campaign;
		Charakter orc = Enemy(FirstMapBuiltUp(out campaign));
		orc.ActionPoints = 6;
		orc.getLegalTargets(campaign.ActiveMap);
		// getLegalTargets above fills what getRestAPat reads. Going from (2,3): the rock at (3,3)
		// costs 3, leaving 3. Adding the grass fields (4,3), (5,3) and (6,3) at 1 each leaves 0 at
		// (6,3), and (7,3) is out of reach, giving -1.
		Assert.Equal(3, orc.getRestAPat(new Coordinate(3, 3)));
		Assert.Equal(0, orc.getRestAPat(new Coordinate(6, 3)));
		Assert.Equal(-1, orc.getRestAPat(new Coordinate(7, 3)));
	}

	/// <summary>
	/// Each map's objective reports once when first met and null on later checks, and then counts
	/// as complete.
	/// </summary>
	[Fact]
	public void ObjectivesFinishOnceWhenMet()
	{
		BinaryReader reader;
		Campaign campaign = Load(out reader);
		Map first = campaign.ActiveMap;
		first.buildUp(campaign.SelectedHero, new Charakter[0], null, null, null);
		Map second = Loader.loadMap(reader);
		reader.Close();
		second.buildUp(campaign.SelectedHero, new Charakter[0], null, null, null);

		Assert.Null(first.checkObjectives(0, first.getAllCharakters(), 1));
		// 100 damage is more than the orc's 30 HP.
		Enemy(first).takeDamage(100);
		Assert.NotNull(first.checkObjectives(0, first.getAllCharakters(), 2));
		Assert.True(first.checkAllObjectivesComplete(0));

		Charakter hero = second.getAllCharakters().First(c => c.Team == 0);
		Assert.Null(second.checkObjectives(0, second.getAllCharakters(), 1));
		// Moving the hero takes three calls: clear the old tile, set the new tile, and tell the
		// hero where it is, so map and charakter agree.
		second.setCharakter(hero.getPosition(), null);
		second.setCharakter(new Coordinate(5, 0), hero);
		hero.place(second, new Coordinate(5, 0));
		Assert.NotNull(second.checkObjectives(0, second.getAllCharakters(), 2));
		// The reach objective, already reported, is not reported a second time.
		Assert.Null(second.checkObjectives(0, second.getAllCharakters(), 3));
		Assert.True(second.checkAllObjectivesComplete(0));
	}

	// an unleashed ability hits every field within its range around the hero
	[Fact]
	public void HeroAbilityHitsTheEnemyNextToTheHero()
	{
		Campaign campaign;
		Map map = FirstMapBuiltUp(out campaign);
		Charakter orc = Enemy(map);
		Hero hero = (Hero)map.getAllCharakters().First(c => c is Hero);
		map.setCharakter(hero.getPosition(), null);
		map.setCharakter(new Coordinate(2, 2), hero);
		// The hero ends up at (2,2), right next to the orc at (2,3) and within blast's range of 1.
		hero.place(map, new Coordinate(2, 2));
		HeroAbility blast = hero.Abilities[0];
		int hp = orc.HP;

		blast.ActionToUnleash.performAction(new Game(map, new bool[4]), hero, blast);

		// The orc's resistances are all normal, so it loses exactly blast's 10 damage.
		Assert.Equal(hp - 10, orc.HP);
	}

	// The hero, carrying an item, goes into both maps: each map gets the same leveled and equipped
	// copy, and the campaign's hero keeps his stats as they were.
	[Fact]
	public void HeroGoesIntoEachMapWithTheStatsHeHas()
	{
		BinaryReader reader;
		Campaign campaign = Load(out reader);
		Hero hero = campaign.SelectedHero;
		HeroItemVirtue virtue = new HeroItemVirtue();
		virtue.itemEffect = JaltaTro.ItemEffect.maxHPChange;
		virtue.amount = 10;
		// The ring raises max HP by 10 while it is carried.
		hero.Items = new HeroItem[] { new HeroItem("ring", "a ring", JaltaTro.HeroItemType.armor, null, new HeroItemVirtue[] { virtue }) };
		campaign.ActiveMap.buildUp(hero, campaign.AllCompanions, null, null, null);
		Map second = Loader.loadMap(reader);
		reader.Close();
		second.buildUp(hero, campaign.AllCompanions, null, null, null);

		// The campaign's hero still has the 60 HP given in Write, while the copies in both maps
		// match each other.
		Assert.Equal(60, hero.OriginalMaxHP);
		Assert.Equal(campaign.ActiveMap.getAllCharakters().OfType<Hero>().Single().MaxHP, second.getAllCharakters().OfType<Hero>().Single().MaxHP);
	}
}
