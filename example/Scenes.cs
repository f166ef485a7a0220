using UnityEngine;
using UnityEngine.UI;

//the scenes that Unity loads from the game's scene files: only the objects that the scripts find,
//touch or need on their own object, at plain positions
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("splash", () => Make("QuaroRel").AddComponent<QuaroRel>());
		Host.RegisterScene("titlescreen", () => Make("title").AddComponent<titleMain>());
		Host.RegisterScene("stageloader", () =>
		{
			KidPair();
			Make("stageLoader").AddComponent<stageLoader>();
			Texts();
		});
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static void Texts()
	{
		var level = Make("levelText");
		level.AddComponent<Text>();
		level.AddComponent<levelText>();
		var score = Make("scoreText");
		score.AddComponent<Text>();
		score.AddComponent<scoreText>();
	}

	//one kid a girl: the one that isn't chosen goes in its first frame
	static void KidPair()
	{
		Kid<kidGemma>();
		Kid<kidMillie>();
	}

	static void Kid<T>() where T : Component, new()
	{
		var go = Make("kid", 0, -3, "kid");
		go.AddComponent<T>();
		go.AddComponent<kid>();
		go.AddComponent<ReSkinJava>();
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Girl1" };
		go.AddComponent<Animator>();
		for (int i = 0; i < 3; i++) go.AddComponent<AudioSource>();
		go.AddComponent<Collider2D>();
	}
}
