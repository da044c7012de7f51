using System.IO;
using JaltaTro;
using Xunit;

public class GameConfigTests
{
	[Fact]
	public void OptionsWrittenToConfigAreReadBackAtTheNextStart()
	{
		Constants.DIFFICULTY_LEVEL = 2;
		Constants.SHOW_INTRO = false;
		Constants.MOVEMENT_SPEED = Constants.MOVEMENT_SPEEDS[4];
		Saver.saveConstants();
		Constants.DIFFICULTY_LEVEL = 0;
		Constants.SHOW_INTRO = true;
		Constants.MOVEMENT_SPEED = Constants.MOVEMENT_SPEEDS[0];

		Loader.loadConstants();

		Assert.Equal(2, Constants.DIFFICULTY_LEVEL);
		Assert.False(Constants.SHOW_INTRO);
		Assert.Equal(Constants.MOVEMENT_SPEEDS[4], Constants.MOVEMENT_SPEED);
		File.Delete(Constants.CONSTANTS_FILE_NAME);
		Constants.SHOW_INTRO = true;
	}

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
