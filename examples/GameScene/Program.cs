// The start: loads GameScene, plays it from the lines read on standard input, and prints what the player sees.
//   N KEY...   holds the named keys for N frames of 1/60 s (N alone: just wait)
//   click X Y  clicks the screen pixel (X, Y), counted from the bottom left of the 1024 x 768 screen
using System;
using System.Linq;
using UnityEngine;

GameScene.Start();
for (string line; (line = Console.ReadLine()) != null;)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	if (words[0] == "click")
	{
		Input.Click(float.Parse(words[1]), float.Parse(words[2]));
		Host.Frame();
	}
	else
	{
		Input.Hold(words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
		for (int i = int.Parse(words[0]); i > 0; i--)
			Host.Frame();
	}
	Print();
}

static void Print()
{
	levelManagerScript levels = GameObject.Find("levelHolder").GetComponent<levelManagerScript>();
	GameObject current = levels.GetCurrentLevel();
	Console.WriteLine("time " + Time.time.ToString("0.00") + " | title " + GameObject.Find("title").transform.position
	                  + " bob " + GameObject.Find("sinAxis").transform.position.y.ToString("0.000"));
	Console.WriteLine("levels " + string.Join(" ", Host.scene.Where(g => g.tag == "level" && g.renderer.enabled).Select(g => g.name))
	                  + " | current " + (current ? current.name + (levels.GetReadiness() ? " ready" : " not ready") : "none"));
	if (current)
	{
		Transform player = current.transform.Find("player");
		Console.WriteLine("player " + (player ? player.Find("playerModel").position.ToString() : "gone")
		                  + " | enemies " + string.Join(" ", Host.scene.Where(g => g.name == "enemy(Clone)").Select(g => g.transform.position))
		                  + " | powerups " + string.Join(" ", Host.scene.Where(g => g.name == "powerup(Clone)" && g.transform.parent == current.transform).Select(g => g.transform.position)));
	}
	Console.WriteLine("music " + GameObject.Find("music").audio.clip?.name + " | sound " + (GameObject.Find("audioFX").audio.clip?.name ?? "none"));
	Console.WriteLine("HUD " + string.Join(" ", GUI.drawn.Select(d => d.content is Texture t ? "[" + t.name + " " + d.area.width.ToString("0") + "]" : "\"" + d.content + "\"")));
	Console.WriteLine();
}
