using System.Linq;
using UnityEngine;
using Xunit;

public class UIScriptTests
{
	[Fact]
	public void APowerupTouchedIsTakenShownAndRunsOut()
	{
		Play.NewGame();
		Play.Frames(1, KeyCode.Alpha1);
		Play.Frames(90);
		Transform level = Play.Level(0);
		GameObject powerup = (GameObject)Object.Instantiate(Resources.Load("powerup"), level.Find("player").Find("playerModel").position, Quaternion.identity);
		powerup.transform.parent = level;

		Play.Frames(2);
		string message = Play.texts.Single(t => t.StartsWith("Health +"));
		int healing = int.Parse(message.Split(',')[0].Substring("Health +".Length));
		Assert.Equal(100 + healing, gameManager.GetHealth());
		Assert.Matches(@"^Health \+\d+, Damage \+[1-9], Fire-rate -0\.\d+$", message);
		Assert.False(powerup);

		Play.Frames(6 * 60);
		Assert.DoesNotContain(message, Play.texts);
		Play.Frames(4 * 60);
		Assert.Contains("Powerup depleted", Play.texts);
	}

	[Fact]
	public void TheHealthBarNarrowsWhenThePlayerIsHit()
	{
		Play.NewGame();
		Play.Frames(1, KeyCode.Alpha1);
		GameObject enemy = Play.NextEnemy();

		for (int i = 0; i < 120 && gameManager.GetHealth() == 100; i++)
			Play.Keep(enemy, new Vector3(0, 1.5f, -0.25f), 1);
		Assert.Equal(99, gameManager.GetHealth());
		Assert.Equal(198, Play.healthBar, 3);
	}
}
