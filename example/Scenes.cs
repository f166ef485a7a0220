/*
 * Gives each scene name a builder that Host.LoadScene runs after clearing the previous scene and
 * before it sends Awake to the new components, so fields set here, such as the tree's _newGem, are
 * already in place for every Awake. Objects are made in the order written, which is the order
 * Host.Objects lists them and Look prints them. Part adds a Collider2D whose trigger flag decides
 * whether contacts reach the OnTrigger or the OnCollision messages.
 */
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
			// The loader scene has the kids and the texts but none of the mainGame, help or ad
			// objects that Stage adds.
			KidPair();
			Make("stageLoader").AddComponent<stageLoader>();
			Texts();
		});
		Host.RegisterScene("beanstalk", () =>
		{
			Stage();
			Make("beanstalk").AddComponent<beanstalkMain>();
			Make("background").AddComponent<background>();
			Make("kidShadow", 0, -4.2f).AddComponent<kidShadow>();
			for (int i = 1; i <= 3; i++)
			{
				// The ladders are spaced 1.75 apart: i = 1, 2 and 3 put them at x = -1.75, 0 and
				// 1.75.
				var ladder = Part(Make("ladder" + i, 1.75f * (i - 2), 0, "ladder"), true);
				ladder.AddComponent<ladder>();
				ladder.AddComponent<Renderer>();
			}
			var cloud = Part(Make("blackcloud", 0, 6.25f, "blackcloud"), true);
			cloud.AddComponent<blackcloud>().cloudFloatSpeed = 0.02f;
			cloud.AddComponent<AudioSource>();
			cloud.AddComponent<Renderer>();
			Part(Make("cloud", 0, 5, "cloud"), true);
			Part(Make("powerup", 0, 2, "powerups"), true);
		});
		Host.RegisterScene("road", () =>
		{
			Stage();
			var road = Part(Make("road"), false);
			road.AddComponent<roadMain>();
			road.AddComponent<Renderer>();
			foreach (var (name, x) in new[] { ("smiley", -1f), ("frowny", 1f) })
			{
				// The two faces mirror each other at x = -1 and 1, each tagged with its own name.
				var face = Part(Make(name, x, 2, name), false);
				face.AddComponent<smileys>();
				face.AddComponent<AudioSource>();
				face.AddComponent<Renderer>();
			}
			Part(Make("border", -2.6f, 0, "border"), false);
			Part(Make("roadend", 0, 60, "roadend"), true);
			Part(Make("powerup", 0, 4, "powerups"), true);
		});
		Host.RegisterScene("tree", () =>
		{
			Stage();
			var tree = Make("tree", 0, 3).AddComponent<treeMain>();
			var crystal = Part(Make("crystal", 0, 30, "crystal"), true);
			crystal.AddComponent<crystal>();
			crystal.AddComponent<AudioSource>();
			crystal.AddComponent<AudioSource>();
			crystal.AddComponent<Renderer>();
			tree._newGem = crystal.transform;
			// The ground is solid, so its contacts get collision messages unless the other side is
			// a trigger.
			Part(Make("groundArea", 0, -3), false).AddComponent<groundArea>();
			Part(Make("crystalcatcher", 0, -6, "crystalcatcher"), true);
			Part(Make("bird", 2, 3, "Bird"), true);
		});
	}

	//what every stage has: the kid pair first, the game's state, texts and menus, and the ads
	static void Stage()
	{
		KidPair();
		var main = Make("mainGame");
		main.AddComponent<mainGame>();
		main.AddComponent<AudioSource>();
		Texts();
		Make("helpBeanstalkText");
		Make("helpRoadText");
		var help = Make("helpTreeText");
		help.AddComponent<Text>();
		help.AddComponent<helpTreeText>();
		Make("helpBackImage");
		Make("mouseXY");
		var ads = Make("Ads");
		ads.AddComponent<UnityAdsShow>();
		ads.AddComponent<InterstitialAds>();
	}

	//a Collider2D: a trigger, or solid
	static GameObject Part(GameObject go, bool trigger)
	{
		// With isTrigger false on both sides, Host sends collision messages carrying a
		// Collision2D; a trigger on either side turns the contact into trigger messages carrying
		// the other collider.
		go.AddComponent<Collider2D>().isTrigger = trigger;
		return go;
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = null)
	{
		var go = new GameObject(name);
		// An object made without a tag keeps its default tag.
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
		// Both kids share the name and tag kid, so while both live, commands tell them apart as
		// kid and kid:2.
		var go = Make("kid", 0, -3, "kid");
		go.AddComponent<T>();
		go.AddComponent<kid>();
		go.AddComponent<ReSkinJava>();
		// Both kids get a sprite named Girl1, which Look prints as the sprite name.
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Girl1" };
		go.AddComponent<Animator>();
		for (int i = 0; i < 3; i++) go.AddComponent<AudioSource>();
		Part(go, false);
	}
}
