using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene for the tests, with the settings kept in a file of their own.
static class Play
{
	static readonly string s_prefs = Path.GetTempFileName();

	// A new run of the game, with the settings ("key=value" lines) saved by the runs before.
	public static void NewRun(string prefs = "")
	{
		PlayerPrefs.path = s_prefs;
		File.WriteAllText(s_prefs, prefs);
		gameManager.Reset();
		foreach ((string field, object value) in new (string, object)[] { ("s_hiScore", PlayerPrefs.GetInt("hiscore")), ("s_bHiScoreBeaten", false) })
			typeof(gameManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		Host.exceptions.Clear();
		Random.seed = 31;
	}

	// A new run with GameScene loaded and its first second played.
	public static void NewGame(string prefs = "")
	{
		NewRun(prefs);
		GameScene.Start();
		Frames(60);
	}

	public static void Frames(int count, params KeyCode[] keys)
	{
		Input.Hold(keys);
		for (; count > 0; count--)
			Host.Frame();
	}

	public static levelManagerScript levels => GameObject.Find("levelHolder").GetComponent<levelManagerScript>();
	public static string[] texts => GUI.drawn.Select(d => d.content).OfType<string>().ToArray();
	public static float healthBar => GUI.drawn.Single(d => d.content is Texture t && t.name == "healthTexture").area.width;
	public static string sound => GameObject.Find("audioFX").audio.clip?.name;
	public static GameObject[] enemies => Host.scene.Where(g => g.name == "enemy(Clone)").ToArray();

	public static Transform Level(int index)
	{
		return GameObject.Find("level" + index).transform;
	}

	// Waits, at most ten seconds, for the wave's next enemy.
	public static GameObject NextEnemy()
	{
		GameObject[] before = enemies;
		GameObject enemy = null;
		for (int i = 0; i < 600 && !enemy; i++)
		{
			Frames(1);
			enemy = enemies.Except(before).FirstOrDefault();
		}
		return enemy;
	}

	// Keeps the enemy, and where it wanders to, at a place while the keys are held, until the frames are run or it is gone.
	public static void Keep(GameObject enemy, Vector3 place, int frames, params KeyCode[] keys)
	{
		Input.Hold(keys);
		for (; frames > 0 && enemy; frames--)
		{
			foreach (GameObject g in Host.scene.Where(g => g == enemy || g.name == "goto"))
				g.transform.position = place;
			Host.Frame();
		}
	}
}
