using System.IO;
using System.Linq;
using System.Reflection;
using JaltaTro;
using Xunit;

public class GameSaveLoadTests
{
	// A running game on the campaign's first map is saved with Saver and loaded with Loader, as
	// MenuSave and MenuLoad do; the charakters come back where they stood, with their values.
	[Fact]
	public void SavedRunningGameLoadsWithCharakterPositionsAndValues()
	{
		string campaigns = Path.Combine(Path.GetDirectoryName(typeof(Loader).Assembly.Location), Constants.DIRECTORY_CAMPAIGN);
		string cam = TinyCampaign.Write(campaigns, "saveload");
		DataExtractor.setNewByPath(Path.ChangeExtension(cam, ".dat"));
		Campaign campaign;
		using (BinaryReader reader = new BinaryReader(File.OpenRead(cam)))
		{
			campaign = Loader.loadCampaign(reader);
			campaign.ActiveMap = Loader.loadMap(reader);
		}
		campaign.FileName = "saveload";
		campaign.SelectedHero = campaign.PossibleHeroes[0];
		Map map = campaign.ActiveMap;
		map.buildUp(campaign.SelectedHero, campaign.AllCompanions, null, null, null);
		Game game = new Game(map, new bool[] { true, false, false, false });
		game.setMapReporter(new MapReporter());
		campaign.RunningGame = game;
		Charakter hero = map.getAllCharakters().First(c => c is Hero);
		map.setCharakter(hero.getPosition(), null);
		map.setCharakter(new Coordinate(6, 6), hero);
		hero.place(map, new Coordinate(6, 6));
		Charakter orc = map.getAllCharakters().First(c => c.Team == 1);
		orc.takeDamage(7);
		// the charakter whose turn it is, as Game.start sets it
		typeof(Game).GetField("currentCharakter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, hero);
		Saver.CampaignToSave = campaign;

		string save = Path.Combine(Path.GetDirectoryName(campaigns), Constants.DIRECTORY_SAVES, "saveloadtest.pos");
		// the save menus make the folder before they save
		Directory.CreateDirectory(Path.GetDirectoryName(save));
		Assert.True(Saver.saveGame("saveloadtest"));
		// the save has counted the time played so far; saving again counts only the time since
		int played = game.getMapReporter().playedTime;
		Assert.True(Saver.saveGame("saveloadtest"));
		Assert.True(game.getMapReporter().playedTime - played < 1000);
		Campaign loaded;
		using (BinaryReader reader = new BinaryReader(File.OpenRead(save)))
			loaded = Loader.loadSaveGame(reader);
		using (BinaryReader reader = new BinaryReader(File.OpenRead(save)))
		{
			reader.ReadString();
			reader.ReadByte();
			SaveTeaser teaser = Loader.loadSaveGameTeaser(reader);
			Assert.Equal("Hero", teaser.heroName);
			Assert.Equal(0, teaser.mapNumber);
		}
		File.Delete(save);

		Charakter[] before = map.getAllCharakters(), after = loaded.ActiveMap.getAllCharakters();
		Assert.Equal(before.Length, after.Length);
		foreach (Charakter c in before)
		{
			Charakter back = loaded.ActiveMap.getCharakterAt(c.getPosition());
			Assert.Equal(c.Name, back.Name);
			Assert.Equal(c.Team, back.Team);
			Assert.Equal(c.HP, back.HP);
			Assert.Equal(c.MaxHP, back.MaxHP);
			Assert.Equal(c.ActionPoints, back.ActionPoints);
		}
		Assert.True(loaded.ActiveMap.getCharakterAt(new Coordinate(6, 6)) is Hero);
	}
}
