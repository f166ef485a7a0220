using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//the game keeps its state in statics: each test loads a scene through the example's builders
//after setting the statics that a new game starts with
static class Play
{
	/// <summary>
	/// the static constructor registers the scenes before the first Load, so every test can load a
	/// scene by name
	/// </summary>
	static Play() => Scenes.Register();

	public static void Load(string scene, int level = 1, string next = "beanstalk")
	{
		mainGame.level = level;
		mainGame.kidName = "gemma";
		mainGame.removeMenus = false;
		mainGame._reloadLevel = false;
		mainGame._reloadLevelCount = 0;
		stageLoader.nextStageName = next;
		kid.kidStatus = "is on hold";
		kid.timer = 0;
		kid._onCloudDelay = kid._onRoadEndDelay = kid._onTreeEndDelay = kid._onDyingDelay = kid._onCatchDelay = 0;
		// a fixed seed makes random placement the same on every run; a test that needs another
		// layout reseeds after Load
		UnityEngine.Random.InitState(1);
		Host.LoadScene(scene);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame();
	}

	/// <summary>
	/// n counts from 1, so Find(name, 2) is the second object of that name; ElementAt throws when
	/// there are fewer
	/// </summary>
	public static GameObject Find(string name, int n = 1) => Host.Objects.Where(o => o.name == name).ElementAt(n - 1);

	public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	//what the game logs while act runs
	public static string Log(Action act)
	{
		var output = new StringWriter();
		var console = Console.Out;
		// Console.Out is put back even when act throws, so a failing test does not swallow the
		// output of later tests
		Console.SetOut(output);
		try { act(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
