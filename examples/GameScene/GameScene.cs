// The scene "GameScene" and the prefabs, built in code with the names, tags and parts that the scripts look up.
// Art and sound are blank placeholders.
using System;
using UnityEngine;

public static class GameScene
{
	// Loads the scene, as the host does at start, and hands its builder over for Application.LoadLevel.
	public static void Start()
	{
		// The builder is stored under the same name passed to Host.Load on the next line.
		Host.scenes["GameScene"] = Build;
		Host.Load("GameScene");
	}

	public static void Build()
	{
		// Camera.main looks for this tag, and ScreenToWorldPoint takes this position as the
		// screen's centre. So a click at the screen's middle pixel (512, 384) maps to (0, 0, -10)
		// in the world.
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
		// The child is attached while levelHolder still sits at the origin, so its local position
		// stays (0, 0, 0). Moving the parent afterwards carries the child to the world point
		// (-6.2, 4, 0).
		GameObject levelHolder = Make("levelHolder", null, typeof(levelManagerScript));
		Make("currentLevel", levelHolder);
		levelHolder.transform.position = new Vector3(-6.2f, 4, 0);
		Make("currentLevelHolder", null);
		Make("HUD", null, typeof(UIScript));
		Make("audioFX", null, typeof(AudioSource), typeof(audioFXScript));
		Make("music", null, typeof(AudioSource), typeof(audioScript));
		GameObject title = Make("title", null, typeof(TitleScript));
		Make("sinAxis", title);
		// As with levelHolder, sinAxis keeps a zero local offset and so ends at (0.52, 0.5, -10).
		title.transform.position = new Vector3(0.52f, 0.5f, -10);

		GameObject level = Make("level", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(levelScript));
		level.tag = "level";
		// Instantiate copies component fields memberwise, so every level made from this prefab
		// starts hidden, with its collider off and 10 x 10 in size.
		level.GetComponent<SpriteRenderer>().enabled = false;
		level.GetComponent<BoxCollider2D>().enabled = false;
		level.GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
		GameObject player = Make("player", level, typeof(playerScript));
		Make("playerController", player);
		GameObject playerModel = Make("playerModel", player, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource));
		// The tag goes on the model, not on "player". The host output finds "player" by name under
		// the current level.
		playerModel.tag = "player";
		playerModel.GetComponent<CircleCollider2D>().radius = 0.25f;
		Make("Point light", playerModel, typeof(Light));
		Make("gun", playerModel, typeof(SpriteRenderer));
		Make("rim", playerModel, typeof(SpriteRenderer));
		// The scale is set after the children are attached. Their local positions are zero, so
		// they do not move, but TransformPoint scales every point beneath by 0.03.
		level.transform.localScale = new Vector3(0.03f, 0.03f, 1);
		// From here on the level is a prefab under the name "level". Instantiate appends "(Clone)"
		// only to the root's name, so "player" and "playerModel" keep their names in every copy.
		Resources.Add(level);

		GameObject enemy = Make("enemy", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(enemyScript));
		enemy.tag = "enemy";
		enemy.GetComponent<CircleCollider2D>().radius = 0.3f;
		Make("goto", enemy);
		Make("Point light", enemy, typeof(Light));
		Make("gun", enemy, typeof(SpriteRenderer));
		Resources.Add(enemy);

		GameObject powerup = Make("powerup", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(powerupScript));
		powerup.GetComponent<CircleCollider2D>().radius = 0.2f;
		Make("Point light", powerup, typeof(Light));
		Resources.Add(powerup);

		// The two bullets differ only in the script added last.
		foreach ((string name, Type script) in new[] { ("bullet", typeof(playerBulletScript)), ("enemyBullet", typeof(enemyBulletScript)) })
		{
			GameObject bullet = Make(name, null, typeof(SpriteRenderer), typeof(CircleCollider2D), script);
			bullet.GetComponent<CircleCollider2D>().radius = 0.05f;
			Resources.Add(bullet);
		}

		// A length of 1 keeps AudioSource.isPlaying true for one second after Play.
		foreach (string clip in new[] { "LD31_waveOver", "LD31_score", "LD31_hiscore", "LD31_introMusic", "LD31_music" })
			Resources.Add(new AudioClip { name = clip, length = 1 });
		foreach (string texture in new[] { "healthBarTexture", "healthTexture" })
			Resources.Add(new Texture2D { name = texture });
	}

	/// <summary>
	/// Components are added in the given order after the Transform, and GetComponent returns the
	/// first match. Setting the parent keeps the world position, which is the origin for a new
	/// object.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject g = new GameObject(name, components);
		// The implicit bool conversion treats both null and a destroyed parent as false, leaving
		// the object at the root.
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}
}
