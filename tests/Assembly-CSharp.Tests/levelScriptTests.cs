using UnityEngine;
using Xunit;

public class levelScriptTests
{
	[Fact]
	public void ThePlayerMovesAndStopsAtTheBounds()
	{
		Play.NewGame();
		Play.Frames(1, KeyCode.Alpha1);
		Play.Frames(90);
		Transform controller = Play.Level(0).Find("player").Find("playerController");

		Play.Frames(60, KeyCode.W, KeyCode.D);
		Assert.InRange(controller.position.x, 5, 5 + 10 / 60f);
		Assert.InRange(controller.position.y, 4.6f, 4.6f + 10 / 60f);
		Play.Frames(70, KeyCode.S, KeyCode.A);
		Assert.InRange(controller.position.x, -4.2f - 10 / 60f, -4.2f);
		Assert.InRange(controller.position.y, -4.6f - 10 / 60f, -4.6f);
		Play.Frames(60);
		Assert.True(Play.Level(0).Find("player").Find("playerModel").position == controller.position);
	}

	[Fact]
	public void EnemiesShotDeadScoreAndEndTheWave()
	{
		Play.NewGame();
		Play.Frames(1, KeyCode.Alpha1);

		GameObject enemy = Play.NextEnemy();
		Play.Keep(enemy, new Vector3(0, 2, -0.25f), 60, KeyCode.UpArrow);
		Assert.False(enemy);
		Assert.Equal(1, gameManager.GetScore());
		Assert.Equal("LD31_hiscore", Play.sound);
		Assert.Equal(1, PlayerPrefs.GetInt("hiscore"));

		enemy = Play.NextEnemy();
		Play.Keep(enemy, new Vector3(0, -2, -0.25f), 60, KeyCode.DownArrow);
		Assert.False(enemy);
		Assert.Equal(2, gameManager.GetScore());
		Assert.Equal("LD31_score", Play.sound);

		Play.Frames(2);
		Assert.Contains("Wave over", Play.texts);
		Assert.Contains("Score: 2", Play.texts);
		Assert.Equal("LD31_waveOver", Play.sound);
		Assert.Equal(1, PlayerPrefs.GetInt("latestLevel"));
		Assert.True(Play.Level(1).GetComponent<SpriteRenderer>().enabled);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void LeavingALevelRemovesItsEnemiesAndPowerupsAndResetsTheWave()
	{
		Play.NewGame();
		Play.Frames(1, KeyCode.Alpha1);
		Play.NextEnemy();
		Play.NextEnemy();
		GameObject powerup = (GameObject)Object.Instantiate(Resources.Load("powerup"), new Vector3(3, 3, -0.25f), Quaternion.identity);
		powerup.transform.parent = Play.Level(0);

		Play.Frames(1, KeyCode.Alpha1);
		Play.Frames(1);
		Assert.Empty(Play.enemies);
		Assert.False(powerup);

		Play.Frames(1, KeyCode.Alpha1);
		Assert.True(Play.NextEnemy());
	}
}
