/*
 * Loading a config with DIFFICULTY=3 must clamp the level to the last index of the ally level
 * deltas.
 */
using System.IO;
using JaltaTro;
using Xunit;

public class GameConfigTests
{
	[Fact]
	public void DifficultyAboveTheHighestIsClampedToTheHighest()
	{
		File.WriteAllText(Constants.CONSTANTS_FILE_NAME, "PoRoBa-Config FILE\nDIFFICULTY=3\n");
		Loader.loadConstants();
		File.Delete(Constants.CONSTANTS_FILE_NAME);

		Assert.Equal(Constants.DIFFICULTY_ALLY_LEVEL_DELTAS.Length - 1, Constants.DIFFICULTY_LEVEL);
		Constants.DIFFICULTY_LEVEL = 1;
	}
}
