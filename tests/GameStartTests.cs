using JaltaTro.gameMenu;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameStartTests
{
	[Fact]
	public void GameStartsToMainMenuAndQuits()
	{
		using (GameRun game = new GameRun().Start())
		{
			game.Click(game.Menu<MenuMain>(), "quitButton");
			Assert.True(game.Ended(20000), "the game did not end after quit");
		}
	}
}
