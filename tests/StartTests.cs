/*
 * Exercises the opening scenes through the Play harness: each test loads a scene, advances a
 * counted number of frames, then checks the current scene name, shared game state or UI text.
 * Together the tests follow the chain from splash to title screen, title to stage loader, and
 * stage loader to the first stage. Most timing checks look one frame before and at the switch, so
 * they pin the exact frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StartTests
{
	[Fact]
	public void Splash_loads_the_title_screen_after_100_frames()
	{
		Load("splash");
		// Checking at 99 and then at 100 frames fixes the switch on the hundredth frame.
		Frames(99);
		Assert.Equal("splash", Scene);
		Frames(1);
		Assert.Equal("titlescreen", Scene);
	}

	[Fact]
	public void Title_resets_the_death_counts_starts_the_chosen_girl_and_quits_on_escape()
	{
		// Seeded with a nonzero count so the reset to 0 after one frame can be seen.
		PlayerPrefs.SetInt("deathCount", 2);
		Load("titlescreen");
		Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("deathCount"));
		Find("title").SendMessage("StartGameMillie");
		Frames(1);
		Assert.Equal("millie", mainGame.kidName);
		Assert.Equal("stageloader", Scene);

		// Reloaded because the previous step left the game in the stage loader.
		Load("titlescreen");
		Host.ReleaseKey(KeyCode.Escape);
		Frames(1);
		Assert.True(Host.quit);
	}

	[Theory]
	[InlineData("beanstalk", "Stage 1\n The Beanstalk")]
	[InlineData("road", "Stage 2\n The Land of\nWishful Thinking")]
	[InlineData("tree", "Stage 3\nThe Chiming\nCrystal Tree")]
	public void Stage_loader_names_the_next_stage_then_the_level(string next, string stageName)
	{
		// Passes level 3 and the next stage name, so the later level text reads "Level 3".
		Load("stageloader", 3, next);
		Frames(1);
		Assert.False(Find("scoreText").activeSelf);
		Assert.Equal(stageName, Find("levelText").GetComponent<Text>().text);
		// After 1 + 24 = 25 frames the level text has replaced the stage name.
		Frames(24);
		Assert.Equal("Level 3", Find("levelText").GetComponent<Text>().text);
	}

	[Fact]
	public void Stage_loader_loads_the_next_stage_at_frame_50()
	{
		Load("stageloader");
		Frames(49);
		Assert.Equal("stageloader", Scene);
		Frames(1);
		Assert.Equal("beanstalk", Scene);
	}

	[Fact]
	public void Only_the_chosen_girls_kid_stays()
	{
		Load("stageloader");
		// Set before the first frame so the loader sees the choice when it runs.
		mainGame.kidName = "millie";
		Frames(1);
		var kids = Host.Objects.Where(o => o.name == "kid").ToList();
		Assert.Single(kids);
		Assert.NotNull(kids[0].GetComponent<kidMillie>());
	}

	[Fact]
	public void Look_shows_the_scene_and_the_level_text()
	{
		Load("stageloader");
		Frames(1);
		var screen = Log(() => Program.Run("look"));
		Assert.StartsWith("scene stageloader", screen);
		// The expected text holds a backslash and an n, not a newline, so look prints the text
		// escaped.
		Assert.Contains("levelText [Untagged] at 0, 0 text \"Stage 1\\n The Beanstalk\"", screen);
	}
}
