using UnityEngine;
using Xunit;

public class gameOverTests
{
	[Fact]
	public void NoHealthEndsTheGameAndAKeyStartsItAgain()
	{
		Play.NewGame("hiscore=7\nlatestLevel=1");
		Play.Frames(1, KeyCode.Alpha1);
		GameObject enemy = Play.NextEnemy();
		gameManager.TakeDamage(gameManager.GetHealth() - 1);

		for (int i = 0; i < 120 && gameManager.GetHealth() > 0; i++)
			Play.Keep(enemy, new Vector3(0, 1.5f, -0.25f), 1);
		Play.Frames(2);
		Assert.Contains("GAME OVER", Play.texts);
		Assert.Equal(0, Play.healthBar);
		Assert.False(Play.levels.GetCurrentLevel());
		GameObject levelHolder = GameObject.Find("levelHolder");
		Play.Frames(1, KeyCode.W);
		Play.Frames(60);
		Assert.True(GameObject.Find("title").transform.position == new Vector3(6, -7, -10));
		Assert.Contains("Press any key to continue...", Play.texts);
		Assert.True(levelHolder);

		Play.Frames(1, KeyCode.W);
		Play.Frames(1);
		Assert.False(levelHolder);
		Assert.Single(Host.scene, g => g.name == "levelHolder");
		Assert.Equal(100, gameManager.GetHealth());
		Assert.Equal(new[] { "Hi-Score: 7", "Score: 0" }, Play.texts);
		Assert.True(Play.Level(1).GetComponent<SpriteRenderer>().enabled);
		Assert.Empty(Host.exceptions);
	}
}
