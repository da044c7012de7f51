using System.IO;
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

	// an empty save and one cut off after its header lie in the saves folder: the game still
	// starts to the main menu
	[Fact]
	public void GameStartsToMainMenuWithEmptyAndCutOffSaves()
	{
		using (GameRun game = new GameRun())
		{
			Directory.CreateDirectory(GameRun.Saves);
			File.WriteAllBytes(Path.Combine(GameRun.Saves, "empty.pos"), new byte[0]);
			using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(GameRun.Saves, "cut.pos"))))
				writer.Write("PoRoBa-SaveGame");
			game.Start().Menu<MenuMain>();
		}
	}
}
