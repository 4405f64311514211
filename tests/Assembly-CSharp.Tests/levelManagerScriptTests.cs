using System.Linq;
using UnityEngine;
using Xunit;

public class levelManagerScriptTests
{
	[Fact]
	public void TheSceneStartsWithTheTitleTheMusicAndTheHud()
	{
		Play.NewGame();

		Assert.Empty(Host.exceptions);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => "level" + i), Host.scene.Where(g => g.tag == "level").Select(g => g.name));
		Assert.True(Play.Level(0).Find("player").Find("gun"));
		Assert.Equal(new[] { "Hi-Score: 0", "Score: 0" }, Play.texts);
		Assert.Equal(200, Play.healthBar, 3);
		Assert.Equal("LD31_introMusic", GameObject.Find("music").audio.clip.name);
		Transform title = GameObject.Find("title").transform;
		Assert.True(title.position == new Vector3(0.52f, 0.5f, -10));
		float bob = title.Find("sinAxis").position.y;
		Play.Frames(10);
		Assert.NotEqual(bob, title.Find("sinAxis").position.y);
	}

	[Fact]
	public void NumberKeysPickAnUnlockedLevelAndGoBack()
	{
		Play.NewGame();
		Transform title = GameObject.Find("title").transform;
		Vector3 slot = Play.Level(0).position;

		Play.Frames(1, KeyCode.Alpha1);
		Play.Frames(90);
		Assert.Equal("level0", Play.levels.GetCurrentLevel().name);
		Assert.True(Play.levels.GetReadiness());
		Assert.True(Play.Level(0).position == GameObject.Find("currentLevelHolder").transform.position);
		Assert.Equal(1, Play.Level(0).localScale.x);
		Assert.True(Play.levels.transform.Find("currentLevel").position == slot);
		Assert.True(title.position == new Vector3(6, -7, -10));
		Assert.Equal("LD31_music", GameObject.Find("music").audio.clip.name);

		Play.Frames(1, KeyCode.Alpha2);
		Assert.Equal("level0", Play.levels.GetCurrentLevel().name);

		Play.Frames(1, KeyCode.Alpha1);
		Play.Frames(90);
		Assert.False(Play.levels.GetCurrentLevel());
		Assert.False(Play.levels.GetReadiness());
		Assert.True(Play.Level(0).position == slot);
		Assert.Equal(0.03f, Play.Level(0).localScale.x);
		Assert.True(title.position == new Vector3(0.52f, 0.5f, -10));
		Assert.Equal("LD31_introMusic", GameObject.Find("music").audio.clip.name);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void AnUnlockedLevelIsShownAndPickedByItsKey()
	{
		Play.NewGame("latestLevel=1");

		Assert.True(Play.Level(1).GetComponent<SpriteRenderer>().enabled);
		Assert.False(Play.Level(2).GetComponent<SpriteRenderer>().enabled);
		Play.Frames(1, KeyCode.Alpha2);
		Assert.Equal("level1", Play.levels.GetCurrentLevel().name);
	}

	[Fact]
	public void AClickPicksAShownLevelOnly()
	{
		Play.NewGame();

		Play.Frames(1);
		Input.Click(500, 100);
		Play.Frames(1);
		Input.Click(36, 660);
		Play.Frames(1);
		Assert.False(Play.levels.GetCurrentLevel());

		Input.Click(36, 691);
		Play.Frames(1);
		Assert.Equal("level0", Play.levels.GetCurrentLevel().name);
	}
}
