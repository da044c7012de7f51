using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JaltaTro;
using JaltaTro.gameMenu;
using JaltaTro.gapiControls;
using JaltaTro.gui;
using Xunit;

// The main menu's jobs, played through the menus as a player clicks them.
public class GameMenuTests
{
	// the credits open from the main menu and tell once that all their text is shown, and their
	// back button returns to the main menu
	[Fact]
	public void CreditsOpenAndGoBackToTheMainMenu()
	{
		using (GameRun game = new GameRun().Start())
		{
			game.Click(game.Menu<MenuMain>(), "creditsButton");
			MenuCredits credits = game.Menu<MenuCredits>();
			ScrollTextBox box = GameRun.Get<ScrollTextBox>(credits, "creditsBox");
			int shown = 0, allShown = GameRun.Get<int>(box, "allShownScroll");
			box.AllTextShown += () => shown++;
			// the text is moved on to just before its end shows, as the scroll bar would move it
			typeof(ScrollTextBox).GetField("textScroll", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box, allShown + 2);
			game.Until(() => GameRun.Get<int>(box, "textScroll") < allShown - 10);
			Assert.Equal(1, shown);
			game.Click(credits, "backButton");
			game.Menu<MenuMain>();
		}
	}

	// the new game menu lists the campaign; going on shows its briefing, then its heroes
	[Fact]
	public void NewGameLeadsThroughTheBriefingToTheCampaignsHeroes()
	{
		using (GameRun game = new GameRun().WithCampaign("newgame").Start())
		{
			string text;
			MenuBriefing briefing = game.NewCampaign("newgame", out text);
			Assert.Equal("briefing of the campaign", text);
			game.Click(briefing, "goOnButton");
			MenuHeroSelect heroes = game.Menu<MenuHeroSelect>();
			Assert.Equal("Hero", game.OnForm(() => GameRun.Get<GapiTextBox>(heroes, "heroName").getText()));
		}
	}

	// the preparation menus as MenuNewGame links them lead to each other; a companion taken and a
	// talent point spent there reach the team and the hero when MenuStartMap starts the map, and
	// the spent point is gone from the campaign's rest
	[Fact]
	public void CompanionAndTalentChosenBeforeTheMapReachTheMap()
	{
		using (GameRun game = new GameRun().WithCampaign("prepare").Start())
		{
			MenuCharakterSelect charakters = game.NewGame("prepare");
			game.Click(charakters, "takeThis");
			game.Click(charakters, "goToActionSelect");
			game.Click(game.Menu<MenuActionSelect>(), "goToItemSelect");
			game.Click(game.Menu<MenuItemSelect>(), "goToAbilitySelect");
			game.Click(game.Menu<MenuAbilitySelect>(), "goToTalentSelect");
			MenuTalentSelect talents = game.Menu<MenuTalentSelect>();
			int power = game.Form.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.power);
			game.Press(GameRun.Get<StarsBox>(talents, "powerStars"), 62, 5);
			game.Click(talents, "goOnButton");
			game.Click(game.Menu<MenuStartMap>(), "goOnButton");
			game.PlayersTurn();

			Charakter[] team = game.OnForm(() => game.Form.getCampaign().ActiveMap.getAllCharakters().Where(c => c.Team == 0).ToArray());
			Assert.Contains(team, c => c.Name == "Mate");
			Assert.Equal(power + 1, game.Form.getCampaign().SelectedHero.getTalentLevels(Hero.HeroTalent.power));
			Assert.Equal(0, game.Form.getCampaign().RestTalentPoints);
		}
	}

	// a won map's MenuAfterMap goes on to the next map's briefing, with the objective's talent point given
	[Fact]
	public void WonMapGoesOnToTheNextMapsBriefingWithTheReward()
	{
		using (GameRun game = new GameRun().WithCampaign("aftermap").Start())
		{
			game.Click(game.NewGame("aftermap"), "goOnButton");
			game.Click(game.Menu<MenuStartMap>(), "goOnButton");
			Campaign campaign = game.Form.getCampaign();
			int points = campaign.RestTalentPoints;
			MasterGUI gui = game.PlayersTurn();
			// the player's strike takes the enemy team's last hit points
			game.OnForm(() => { campaign.ActiveMap.getAllCharakters().Single(c => c.Team == 1).takeDamage(100); gui.endTurn(); return 0; });
			string text;
			game.Click(game.Briefing(out text), "goOnButton");
			Assert.Equal("debriefing of first map", text);
			game.Click(game.Menu<MenuAfterMap>(), "goOnButton");
			game.Briefing(out text);

			Assert.Equal("briefing of second map", text);
			Assert.Equal(points + 1, campaign.RestTalentPoints);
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

	// the game's font wraps a word of W's one W per line when a line is just one W wide, and
	// measures, wraps and draws a char beyond its 256 glyphs (the euro sign) as a gap
	[Fact]
	public unsafe void GameFontWrapsAtOneLettersWidthAndTakesCharsBeyondItsGlyphs()
	{
		GAPIFont font = new GAPIFont(typeof(PoRoBa).Assembly.GetManifestResourceStream("JaltaTro.ressources.defaultFont9.pft"));
		int oneW = font.measureString("W").Width;
		Task<string> wrap = Task.Run(() => font.restructText("WW", oneW, true));
		Assert.True(wrap.Wait(5000), "wrapping did not end");
		Assert.Equal("W\nW", wrap.Result);

		Assert.True(font.measureString("W\u20ACW").Width > font.measureString("WW").Width);
		Assert.Equal("a \u20AC", font.restructText("a \u20AC", 100, true));
		Assert.Equal("a \u20AC", font.getFullWordsInLine("a \u20AC", 100));
		fixed (ushort* screen = new ushort[240 * 320])
			font.drawString("a \u20AC", 0xFFFF, BlendFunctions.solid, 0, 0, new Rectangle(0, 0, 240, 320), screen);
	}
}
