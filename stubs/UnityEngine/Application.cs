// Stand-in for the Unity engine: scenes, time, assets, saved settings and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The scene is built anew at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.s_loading = name;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1 / 60f;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return s_assets.GetValueOrDefault(path);
		}

		// Host side: an asset known by its name. A game object given here is a prefab and leaves the scene.
		public static void Add(Object asset)
		{
			s_assets[asset.name] = asset;
			if (asset is GameObject prefab)
				Host.Remove(prefab);
		}
	}

	public static class PlayerPrefs
	{
		// Host side: the file the settings are kept in, one "key=value" a line.
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static int GetInt(string key)
		{
			return Read().GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
