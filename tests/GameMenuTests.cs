using System.IO;
using System.Linq;
using JaltaTro;
using JaltaTro.gameMenu;
using JaltaTro.gapiControls;
using Xunit;

// The main menu's jobs, played through the menus as a player clicks them.
public class GameMenuTests
{
	// the credits open from the main menu, and their back button returns to it
	[Fact]
	public void CreditsOpenAndGoBackToTheMainMenu()
	{
		using (GameRun game = new GameRun().Start())
		{
			game.Click(game.Menu<MenuMain>(), "creditsButton");
			game.Click(game.Menu<MenuCredits>(), "backButton");
			game.Menu<MenuMain>();
		}
	}

	// the new game menu lists the campaign; going on shows its briefing, then its heroes
	[Fact]
	public void NewGameLeadsThroughTheBriefingToTheCampaignsHeroes()
	{
		using (GameRun game = new GameRun().WithCampaign("newgame").Start())
		{
			game.Click(game.Menu<MenuMain>(), "nuGameButton");
			MenuNewGame menu = game.Menu<MenuNewGame>(m => GameRun.Get<GapiListBox>(m, "campaignsBox").Items.Contains("newgame"));
			GapiListBox list = GameRun.Get<GapiListBox>(menu, "campaignsBox");
			game.OnForm(() => { list.setSelectedIndex(list.Items.ToList().IndexOf("newgame")); list.OnIndexChanged(); return 0; });
			game.Click(menu, "goOnButton");
			MenuBriefing briefing = game.Menu<MenuBriefing>(m => GameRun.Get<PictureButton>(m, "goOnButton").Enabled);
			Assert.Equal("newgame", game.Form.getCampaign().Name);
			game.Click(briefing, "goOnButton");
			MenuHeroSelect heroes = game.Menu<MenuHeroSelect>();
			Assert.Equal("Hero", game.OnForm(() => GameRun.Get<GapiTextBox>(heroes, "heroName").getText()));
		}
	}

	// the options menu writes its choices to config.cfg when left, and Loader.loadConstants reads them again
	[Fact]
	public void OptionsChosenInTheMenuAreWrittenToConfigAndReadAgain()
	{
		using (GameRun game = new GameRun().Start())
		{
			game.Click(game.Menu<MenuMain>(), "optionsButton");
			MenuOptions options = game.Menu<MenuOptions>();
			game.Click(GameRun.Get<GapiTextBox[]>(options, "difficultyButtons")[2]);
			game.Click(GameRun.Get<GapiTextBox[]>(options, "movementSpeedButtons")[4]);
			game.Click(options, "autoQuitSave");
			game.Click(options, "backButton");
			game.Menu<MenuMain>();
			Constants.DIFFICULTY_LEVEL = 1;
			Constants.MOVEMENT_SPEED = 6;
			Constants.AUTO_QUIT_SAVE = true;

			Loader.loadConstants();

			Assert.Equal(2, Constants.DIFFICULTY_LEVEL);
			Assert.Equal(Constants.MOVEMENT_SPEEDS[4], Constants.MOVEMENT_SPEED);
			Assert.False(Constants.AUTO_QUIT_SAVE);
			Constants.DIFFICULTY_LEVEL = 1;
			Constants.MOVEMENT_SPEED = 6;
			Constants.AUTO_QUIT_SAVE = true;
		}
	}

	// JaltaTro.exe <campaign.cam>,<difficulty> shows the campaign's briefing at that difficulty,
	// with the hero selection after it (its two message boxes are confirmed)
	[Fact]
	public void TestModeStartsAtTheCampaignsBriefingAtTheDifficulty()
	{
		string cam = TinyCampaign.Write(Path.Combine(Path.GetTempPath(), "GameTestMode"), "testmode");
		using (GameRun game = new GameRun().Start(cam + ",2"))
		{
			MenuBriefing briefing = game.Menu<MenuBriefing>();
			Assert.Equal(2, Constants.DIFFICULTY_LEVEL);
			Assert.Equal("testmode", game.Form.getCampaign().Name);
			Assert.IsType<MenuHeroSelect>(GameRun.Get<BackgroundPanel>(briefing, "nextMenu"));
			Constants.DIFFICULTY_LEVEL = 1;
		}
	}
}
