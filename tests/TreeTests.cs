/*
 * Drives the crystal-catching tree stage: crystals are spawned, the kid walks and catches them
 * through simulated clicks and touches, and the tests check score, help text and the hand-off to
 * the stage loader. The helper properties query the scene on each access, so they reflect objects
 * spawned or moved since the last call. Tests also read and set shared static state such as
 * mainGame, kid and treeMain directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class TreeTests
{
	static GameObject Kid => GameObject.Find("kid");
	/// <summary>
	/// Instantiated crystals carry Unity's "(Clone)" suffix, which is how they are picked out.
	/// </summary>
	static GameObject[] Crystals => Host.Objects.Where(o => o.name == "crystal(Clone)").ToArray();
	static string HelpText => Find("helpTreeText").GetComponent<Text>().text;

	static void Start(int level = 1)
	{
		Load("tree", level, "tree");
		// Waits 3 + 3 × level + 1 frames before the tests act on the crystals, for example 7 at
		// level 1 and 10 at level 2.
		Frames(3 + 3 * level + 1);
	}

	static void CatchAll()
	{
		// The kid touches every crystal, then one crystal reaching the catcher ends the round.
		foreach (var crystal in Crystals) Host.Touch(Kid, crystal);
		Host.Touch(Crystals[0], Find("crystalcatcher"));
	}

	[Fact]
	public void The_tree_puts_3_and_3_a_level_crystals_that_fall_fade_in_turn_and_the_pink_ones_faster()
	{
		Start(2);
		var crystals = Crystals;
		// At level 2 the count is 3 + 3 × 2 = 9.
		Assert.Equal(9, crystals.Length);
		// Scene order matches ascending height.
		Assert.Equal(crystals.Select(c => c.transform.position.y).OrderBy(y => y), crystals.Select(c => c.transform.position.y));
		// A crystal counts as pink when its green channel is zero.
		bool Pink(GameObject c) => c.GetComponent<Renderer>().material.color.g == 0;
		Assert.InRange(crystals.Count(Pink), 1, 4);
		// All crystals start at the same height and the game is unpaused, so the 50-frame fall
		// compares speeds alone.
		foreach (var c in crystals) c.transform.position = new Vector3(0, 4, 0);
		mainGame.gamePause = false;
		Frames(50);
		// Every pink crystal ends below every other one.
		Assert.True(crystals.Where(Pink).Max(c => c.transform.position.y) < crystals.Where(c => !Pink(c)).Min(c => c.transform.position.y));
		// Alpha is compared to two decimal places.
		Assert.All(crystals, c => Assert.Equal(0.25f, c.GetComponent<Renderer>().material.color.a, 2));
		Assert.All(crystals, c => Assert.NotEqual(0, c.transform.localEulerAngles.z));
	}

	[Fact]
	public void A_click_under_the_tree_walks_the_kid_there_but_not_while_catching_or_once_all_are_down()
	{
		Start();
		Host.Click(Find("groundArea"), 1, -4);
		Assert.False(mainGame.gamePause);
		Assert.Equal("is walking under tree", kid.kidStatus);
		Frames(40);
		Assert.Equal("is standing under tree", kid.kidStatus);
		Assert.Equal(1, Kid.transform.position.x);

		// The catch sets the status to "is catching", so the next click must not start a walk.
		Host.Touch(Kid, Crystals[0]);
		Frames(1);
		Host.Click(Find("groundArea"), -1, -4);
		Assert.Equal("is catching", kid.kidStatus);

		// Status is forced directly; the marker still holds -1 from the click made while catching,
		// so a click at x 2 leaves it unchanged.
		kid.kidStatus = "caught all the gems";
		Host.Click(Find("groundArea"), 2, -4);
		Assert.Equal(-1, Find("mouseXY").transform.position.x);
	}

	[Fact]
	public void A_caught_crystal_scores_10_and_drops_out_of_sight_10_frames_later()
	{
		Start();
		var crystal = Crystals[0];
		crystal.transform.position = new Vector3(0, 0, 0);
		mainGame.gamePause = false;
		Host.Touch(Kid, crystal);
		Assert.Equal("is catching", kid.kidStatus);
		Assert.Equal(1, treeMain._gemKidCaughtCount);
		// Nothing is scored after 9 frames; the tenth adds 10 and drops the crystal to y -7.
		Frames(9);
		Assert.Equal(0, mainGame.score);
		Frames(1);
		Assert.Equal(10, mainGame.score);
		Assert.Equal(-7, crystal.transform.position.y);
		// 10 + 28 = 38 frames in, the kid is still catching; the 39th sends it walking again.
		Frames(28);
		Assert.Equal("is catching", kid.kidStatus);
		Frames(1);
		Assert.Equal("is walking under tree", kid.kidStatus);
	}

	[Fact]
	public void Catching_all_the_crystals_cheers_and_the_next_level_follows_200_frames_later()
	{
		Start();
		CatchAll();
		Assert.Equal("caught all the gems", kid.kidStatus);
		Frames(1);
		Assert.True(Find("helpTreeText").activeSelf);
		Assert.Equal("You caught all the crystals!", HelpText);
		Assert.True(Kid.GetComponent<Animator>().GetBool("kidIsCheering"));
		// 1 + 199 = 200 frames after the last catch, level 2 starts in the stage loader.
		Frames(199);
		Assert.Equal((2, "stageloader"), (mainGame.level, Scene));
		Frames(25);
		Assert.Equal("Level 2", Find("levelText").GetComponent<Text>().text);
		Frames(25);
		Assert.Equal("beanstalk", Scene);

		// Loads the tree directly at level 2; the 10 frames match Start(2), and 3 + 3 × 2 = 9
		// crystals are asked for.
		stageLoader.nextStageName = "tree";
		Host.LoadScene("tree");
		Frames(10);
		Assert.Equal("Collect 9 crystals!", HelpText);
		CatchAll();
		// At 199 frames the tree is still shown; the next frame moves to level 3.
		Frames(199);
		Assert.Equal("tree", Scene);
		Frames(1);
		Assert.Equal((3, "stageloader"), (mainGame.level, Scene));
	}

	[Theory]
	[InlineData(1, "You collected 1 crystal!")]
	[InlineData(0, "You collected 0 crystals!")]
	public void When_all_have_passed_and_not_all_were_caught_the_tree_says_how_many(int caught, string said)
	{
		Start();
		// Only the first caught crystals are touched by the kid before all of them reach the
		// catcher.
		foreach (var crystal in Crystals.Take(caught)) Host.Touch(Kid, crystal);
		foreach (var crystal in Crystals) Host.Touch(crystal, Find("crystalcatcher"));
		Assert.Equal("didn't catch all the gems", kid.kidStatus);
		Frames(1);
		// One crystal takes the singular word; zero takes the plural.
		Assert.Equal(said, HelpText);
		Frames(199);
		Assert.Equal((2, "stageloader"), (mainGame.level, Scene));
	}

	[Fact]
	public void The_bird_kills_the_kid_and_the_tree_comes_back()
	{
		Start();
		Host.Touch(Kid, Find("bird"));
		Assert.Equal("is dying", kid.kidStatus);
		// 100 frames after the bird's touch the loader is up, and 50 more bring the tree back.
		Frames(100);
		Assert.Equal("stageloader", Scene);
		Frames(50);
		Assert.Equal("tree", Scene);
	}
}
