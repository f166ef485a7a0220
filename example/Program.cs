/*
 * Drives the game from standard input: it registers the scene builders, loads the splash scene,
 * then turns each line into Host calls that run frames, click, send a message, release Escape,
 * start or end a contact, or print the scene, until input ends or the game quits. Object names are
 * looked up through Host.Objects, which first starts any scripts still waiting to start.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//the start: does the host's part that Unity's player does, from commands read one a line
public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Host.LoadScene("splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int count = 0;
		float x = 0, y = 0;
		GameObject a = null, b = null;
		// Checks only the shape of a command, since object names are resolved below; a count that
		// doesn't parse, or a key other than escape, makes the line invalid.
		bool valid = words.Length switch
		{
			0 => false,
			1 => words[0] == "look",
			2 => words[0] == "frames" ? int.TryParse(words[1], out count) : words[0] == "key" && words[1] == "escape",
			3 => words[0] == "press" || words[0] == "touch" || words[0] == "leave",
			4 => words[0] == "click" && Number(words[2], out x) && Number(words[3], out y),
			_ => false
		};
		if (!valid)
		{
			// Blank lines are ignored silently, and anything else that doesn't fit prints the
			// usage.
			if (words.Length > 0) Console.WriteLine("commands: frames N | click NAME X Y | press NAME METHOD | key escape | touch A B | leave A B | look");
			return;
		}
		// Every command of three or more words names an object second; a name that isn't found was
		// already reported by Find, so the command is dropped.
		if (words.Length > 2 && (a = Find(words[1])) == null) return;
		if ((words[0] == "touch" || words[0] == "leave") && (b = Find(words[2])) == null) return;
		switch (words[0])
		{
			// A count of zero or less runs no frame.
			case "frames": for (int i = 0; i < count && !Host.quit; i++) Host.Frame(); break;
			case "click": Host.Click(a, x, y); break;
			case "press": a.SendMessage(words[2]); break;
			// Only queues the release, so a following frames command is needed before the scripts
			// see it.
			case "key": Host.ReleaseKey(KeyCode.Escape); break;
			case "touch": Host.Touch(a, b); break;
			case "leave": Host.Leave(a, b); break;
			case "look": Look(); break;
		}
	}

	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	//NAME, or NAME:N for the Nth live object of that name
	static GameObject Find(string name)
	{
		var parts = name.Split(':');
		int n = 1;
		// For example kid:2 skips the first live object named kid and returns the second, while
		// a:b:c or a non-number after the colon finds nothing.
		var found = parts.Length > 2 || (parts.Length == 2 && !int.TryParse(parts[1], out n)) ? null
			: Host.Objects.Where(o => o.name == parts[0]).Skip(n - 1).FirstOrDefault();
		if (found == null) Console.WriteLine("no live object named " + name);
		return found;
	}

	//the screen as text: the scene, then each live active object
	static void Look()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
		foreach (var o in Host.Objects.Where(o => o.activeSelf))
		{
			var p = o.transform.position;
			var line = o.name + " [" + o.tag + "] at " + F(p.x) + ", " + F(p.y);
			var r = o.GetComponent<Renderer>();
			if (r != null) line += " colour " + Colour(r.material.color);
			if (r is SpriteRenderer s) line += " sprite " + s.sprite?.name + " colour " + Colour(s.color);
			var sound = o.GetComponent<AudioSource>();
			if (sound != null && sound.isPlaying && sound.clip != null) line += " playing \"" + sound.clip.name + "\"";
			// Newlines are escaped so each object stays on one output line.
			if (o.GetComponent<Text>() is Text t) line += " text \"" + t.text.Replace("\n", "\\n") + "\"";
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// The format keeps up to two decimals: 1.75 prints as 1.75, 0.333 as 0.33, and 2 as 2.
	/// </summary>
	static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
	static string Colour(Color c) => "(" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ", " + F(c.a) + ")";
}
