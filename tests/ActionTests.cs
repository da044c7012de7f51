using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using JaltaTro;
using Xunit;

public class ActionTests
{
	static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;

	// as the game's start does, Constants comes before GAPIcolor, whose initialiser reads
	// Constants; the other way round the team colours stay null for the rest of the test run
	static ActionTests() { RuntimeHelpers.RunClassConstructor(typeof(Constants).TypeHandle); }

	// writes the action with Saver and reads it back with Loader, as a saved game does
	static Action SavedAndLoaded(Action action)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		typeof(Saver).GetMethod("saveAction", Private).Invoke(null, new object[] { action, writer });
		stream.Position = 0;
		return (Action)typeof(Loader).GetMethod("loadAction", Private).Invoke(null, new object[] { new BinaryReader(stream) });
	}

	static Action NewAction(string name, bool hitsEnemies, bool hitsTeamMates)
	{
		Action action = new Action(name, "test", 2, 0, 3, false, false, new Coordinate[] { new Coordinate(0, 0) },
			hitsEnemies, hitsTeamMates, 1000, 0);
		GAPIimage pic = new GAPIimage(1, 1, new ushort[] { 0 });
		action.setInitiatorGEffect(new GraphicEffect(pic, false, false));
		action.setTargetGEffect(new GraphicEffect(pic, false, false));
		action.setProjectile(pic);
		return action;
	}

	static Charakter Place(Map map, Action action, byte team, int x, int y)
	{
		Resistency[] normal = { Resistency.normal, Resistency.normal, Resistency.normal, Resistency.normal };
		GAPIimage[] pix = new GAPIimage[4];
		Charakter charakter = new Charakter("c" + team, 2, false, 100, 10, 10, 10, 0, 4, normal, 0, 0,
			action, action, pix, pix, pix, null, new Ganglyon());
		charakter.setOriginalTeam(team);
		map.setCharakter(x, y, charakter);
		charakter.place(map, new Coordinate(x, y));
		return charakter;
	}

	static Map NewMap()
	{
		Tile[,] tiles = new Tile[5, 5];
		for (int x = 0; x < 5; x++)
			for (int y = 0; y < 5; y++)
				tiles[x, y] = new Tile(0, null, null);
		// the lower right field is a hill, whose effect modifier of 3 takes damage off
		tiles[4, 4] = new Tile(1, null, null);
		TileType[] types = { new TileType("grass", 1, 0, 0, Color.Green, new TileType.Transition[0]),
			new TileType("hill", 1, 3, 0, Color.Brown, new TileType.Transition[0]) };
		return new Map("test", null, null, tiles, types, new Coordinate[4], new Coordinate[0], new byte[4],
			null, enmActionTypes.blunt, null, null, null, null);
	}

	[Fact]
	public void LoadedAttackDamagesTheEnemyByAttackLessArmor()
	{
		Action attack = NewAction("slash", true, false);
		attack.setAttack(new ushort[] { 0, 10, 0, 0 }, new ushort[] { 0, 10, 0, 0 });
		Action loaded = SavedAndLoaded(attack);
		Map map = NewMap();
		Charakter attacker = Place(map, loaded, 0, 2, 3);
		Charakter enemy = Place(map, loaded, 1, 2, 2);
		Charakter onHill = Place(map, loaded, 1, 4, 4);
		Game game = new Game(map, new bool[4]);

		ActionResultReporter report = loaded.performAction(game, attacker, new Coordinate(2, 2));
		loaded.performAction(game, attacker, new Coordinate(4, 4));

		Assert.Equal(HitType.NORMAL_HIT, report.hitType[0]);
		Assert.Equal(100 - (10 - 4), enemy.HP);
		Assert.Equal(100 - (10 - 4 - 3), onHill.HP);
	}

	// A map event's action, exported with a zero hit zone and the event's range, hits every field
	// within that range around the event.
	[Fact]
	public void MapEventActionHitsTheFieldsWithinTheEventsRange()
	{
		Action trap = NewAction("trap", true, false);
		trap.setAttack(new ushort[] { 0, 10, 0, 0 }, new ushort[] { 0, 10, 0, 0 });
		Map map = NewMap();
		Charakter near = Place(map, trap, 0, 1, 0);
		Charakter far = Place(map, trap, 0, 3, 0);
		MapEvent mapEvent = new MapEvent(new Coordinate(0, 0), "trap", null, false, 0, false, false, trap, 2, 0, 0);

		trap.performAction(new Game(map, new bool[4]), mapEvent);

		Assert.Equal(100 - (10 - 4), near.HP);
		Assert.Equal(100, far.HP);
	}

	// A timed spawn event fires while every field around it is taken: nobody is spawned and the
	// charakters on the map stay where they are.
	[Fact]
	public void SpawnEventOnAFullMapPlacesNobody()
	{
		Action attack = NewAction("slash", true, false);
		Map map = NewMap();
		for (int x = 0; x < 5; x++)
			for (int y = 0; y < 5; y++)
				Place(map, attack, 0, x, y);
		Charakter[] before = map.getAllCharakters();
		Charakter orc = Place(NewMap(), attack, 1, 0, 0);
		MapEvent spawn = new MapEvent(new Coordinate(2, 2), "spawn", null, false, 0, 100, 0, false, orc, 10, 1, 0);

		spawn.update(new Game(map, new bool[4]), map, 1);

		Assert.Equal(before, map.getAllCharakters());
	}

	// The hit-zone picture of the editor's largest reach, 5 fields, shows the target field in the
	// middle and the hit field above it.
	[Fact]
	public void HitZoneImageOfReachFiveShowsTargetAndHitField()
	{
		GAPIimage image = new Action("far", "test", 2, 0, 3, false, false, new Coordinate[] { new Coordinate(0, -5) },
			true, false, 1000, 0).getHitZoneImage();

		Assert.Equal(GAPIcolor.Yellow.Color, image.Image[5 * image.Width + 5]);
		Assert.Equal(GAPIcolor.Red.Color, image.Image[5]);
	}

	[Fact]
	public void LoadedHealHealsTeamMatesAndSparesEnemies()
	{
		Action heal = NewAction("heal", false, true);
		heal.setHealing(5, 5, 0, 0, false);
		Action loaded = SavedAndLoaded(heal);
		Map map = NewMap();
		Charakter healer = Place(map, loaded, 0, 2, 3);
		Charakter mate = Place(map, loaded, 0, 2, 2);
		Charakter enemy = Place(map, loaded, 1, 1, 3);
		mate.HP = 50;
		enemy.HP = 50;
		Game game = new Game(map, new bool[4]);

		loaded.performAction(game, healer, new Coordinate(2, 2));
		ActionResultReporter onEnemy = loaded.performAction(game, healer, new Coordinate(1, 3));

		Assert.Equal(55, mate.HP);
		Assert.Equal(HitType.NO_ENEMIES, onEnemy.hitType[0]);
		Assert.Equal(50, enemy.HP);
	}
}
