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
}
