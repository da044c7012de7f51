using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaltaTro;
using JaltaTro.gameMenu;
using JaltaTro.gapiControls;
using JaltaTro.gui;
using Xunit;

// Saves written by the game's save menus and resumed through the load menu and the main menu's
// continue, as a player clicks them.
public class GameSaveLoadTests
{
	// from the briefing of a game resumed between maps, through the companions to the talents
	static void ToTalents(GameRun game)
	{
		string text;
		game.Click(game.Briefing(out text), "goOnButton");
		Assert.Equal("briefing of first map", text);
		game.Click(game.Menu<MenuCharakterSelect>(), "goToTalentSelect");
		game.Menu<MenuTalentSelect>();
	}

	// A game saved by the save menu between maps comes back through the load menu and through
	// continue, each time with the preparation menus linked up to the talent menu.
	[Fact]
	public void GameSavedBetweenMapsIsResumedByLoadAndByContinue()
	{
		using (GameRun game = new GameRun().WithCampaign("between").Start())
		{
			game.Click(game.NewGame("between"), "toMainMenu");
			game.Click(game.Menu<MenuRunningMain>(), "saveButton");
			MenuSave save = game.Menu<MenuSave>();
			game.Save(save, "between");
			game.Click(save, "backButton");
			game.Click(game.Menu<MenuRunningMain>(), "toMainButton");
			game.Load("between");
			ToTalents(game);
			game.Click(game.Menu<MenuTalentSelect>(), "toMainMenu");
			game.Click(game.Menu<MenuRunningMain>(), "toMainButton");
			game.Click(game.Menu<MenuMain>(), "continueButton");
			ToTalents(game);

			// with its campaign file of another version, continue says so and the main menu stays
			game.Click(game.Menu<MenuTalentSelect>(), "toMainMenu");
			game.Click(game.Menu<MenuRunningMain>(), "toMainButton");
			string cam = Path.Combine(GameRun.Campaigns, "between.cam");
			byte[] bytes = File.ReadAllBytes(cam);
			bytes[0]++;
			File.WriteAllBytes(cam, bytes);
			MenuMain main = game.Menu<MenuMain>();
			game.Click(main, "continueButton");
			game.Until(() => game.OnForm(() => GameRun.Get<GapiTextBox>(main, "descriptor").getText()).StartsWith("Sorry"));
			Assert.Same(main, game.OnForm(() => game.Form.Controls.OfType<MenuMain>().Single()));
		}
	}

	// the map quit through the game's own menu, back to the main menu; the quit's own save goes,
	// so that continue takes the save under test
	static void QuitMap(GameRun game, MasterGUI gui)
	{
		game.Do(gui, gui.showMenu);
		game.Click(game.Dialog<GameDialog>(), "btnQuit");
		MenuAfterMap after = game.Menu<MenuAfterMap>();
		File.Delete(Path.Combine(GameRun.Saves, Constants.AUTO_SAVE_FILE_NAME + ".pos"));
		game.Click(after, "backButton");
		game.Click(game.Menu<MenuRunningMain>(), "toMainButton");
	}

	// A game saved inside a running map by the game's own save dialog comes back through the load
	// menu and through continue straight into the map, the hurt enemy as it was.
	[Fact]
	public void GameSavedInsideARunningMapIsResumedByLoadAndByContinue()
	{
		using (GameRun game = new GameRun().WithCampaign("running").Start())
		{
			game.Click(game.NewGame("running"), "goOnButton");
			game.Click(game.Menu<MenuStartMap>(), "goOnButton");
			MasterGUI gui = game.PlayersTurn();
			int hp = game.OnForm(() => { Charakter orc = game.Form.getCampaign().ActiveMap.getAllCharakters().Single(c => c.Team == 1); orc.takeDamage(7); return orc.HP; });
			game.Do(gui, gui.showMenu);
			GameDialog menu = game.Dialog<GameDialog>();
			game.Click(menu, "btnSave");
			Form frame = game.Dialog<Form>("SaveFrame");
			frame.Invoke((MethodInvoker)(() => GameRun.Get<TextBox>(frame, "saveNameBox").Text = "running"));
			game.Click(frame, "saveButton");
			game.Until(() => File.Exists(Path.Combine(GameRun.Saves, "running.pos")) && !menu.Modal);
			QuitMap(game, gui);

			game.Load("running");
			gui = game.PlayersTurn();
			Assert.Equal(hp, game.OnForm(() => game.Form.getCampaign().ActiveMap.getAllCharakters().Single(c => c.Team == 1).HP));
			QuitMap(game, gui);
			game.Click(game.Menu<MenuMain>(), "continueButton");
			game.PlayersTurn();
			Assert.Equal(hp, game.OnForm(() => game.Form.getCampaign().ActiveMap.getAllCharakters().Single(c => c.Team == 1).HP));
		}
	}
}
