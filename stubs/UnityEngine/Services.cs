// Stand-in for the Unity engine: the log, saved settings, input, screen, time, scenes and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	//kept for the run
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? keyReleased, keyUp;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 in this stub, unlike Unity, where it is the current screen width in
		/// pixels.
		/// </summary>
		public static int width { get; } = 1280;
		public static bool fullScreen { get; set; }
	}

	public static class Time
	{
		public static float fixedDeltaTime { get; } = 0.02f;
		//the last frame's length: one fixed step here
		public static float deltaTime => fixedDeltaTime;
		//grows by fixedDeltaTime each frame
		public static float time { get; internal set; }
	}

	public static class Application
	{
		//takes effect at the end of the frame
		public static void LoadLevel(string name) => Host.nextScene = name;
		public static void Quit() => Host.quit = true;
	}

	//the files under Resources/ beside the build: a sound is an AudioClip, an image a Sprite, named after the file
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Files(path).Select(Asset).FirstOrDefault(a => a != null);

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var inFolder = Path.Combine(folder, path);
			var files = Directory.Exists(inFolder) ? Directory.GetFiles(inFolder) : Files(path);
			return files.Select(Asset).Where(systemTypeInstance.IsInstanceOfType).ToArray();
		}

		static string[] Files(string path)
		{
			var dir = Path.GetDirectoryName(Path.Combine(folder, path));
			return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
		}

		static Object Asset(string file)
		{
			if (assets.TryGetValue(file, out var asset)) return asset;
			var name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".wav": case ".ogg": case ".mp3": asset = new AudioClip { name = name }; break;
				case ".png": case ".jpg": asset = new Sprite { name = name }; break;
			}
			return assets[file] = asset;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }

		internal Scene(string name) => this.name = name;

		//scene names match without regard to case
		public static bool operator ==(Scene x, Scene y) => string.Equals(x.name, y.name, StringComparison.OrdinalIgnoreCase);
		/// <summary>
		/// Both operators compare names in this stub, unlike Unity, which compares scene handles.
		/// </summary>
		public static bool operator !=(Scene x, Scene y) => !(x == y);
		public override bool Equals(object other) => other is Scene s && this == s;
		public override int GetHashCode() => 0;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene(Host.sceneName);
		public static Scene GetSceneByName(string name) => new Scene(name);
	}
}
