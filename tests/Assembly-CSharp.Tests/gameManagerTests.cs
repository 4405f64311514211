using UnityEngine;
using Xunit;

public class gameManagerTests
{
	[Fact]
	public void IncreaseScoreKeepsTheHiScoreOnceItIsPassed()
	{
		Play.NewRun("hiscore=5");

		gameManager.IncreaseScore(3);
		Assert.Equal(3, gameManager.GetScore());
		Assert.Equal(5, gameManager.GetHiScore());
		Assert.False(gameManager.GetIfHighScoreWasBeaten());

		gameManager.IncreaseScore(3);
		Assert.Equal(6, gameManager.GetScore());
		Assert.Equal(6, gameManager.GetHiScore());
		Assert.True(gameManager.GetIfHighScoreWasBeaten());
		Assert.Equal(6, PlayerPrefs.GetInt("hiscore"));
	}
}
