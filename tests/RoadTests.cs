/*
 * Drives the road stage through the stub host: clicks walk the kid, contacts with smileys,
 * frownies, the border, the power-up and the road end change the score and the kid's status, and
 * frame counts set the timing. Each test starts from Play.Load, which resets the shared statics
 * and seeds Random with 1, and runs one frame so that every script has started.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RoadTests
{
	static GameObject Kid => GameObject.Find("kid");

	static void Start()
	{
		Load("road", 1, "road");
		Frames(1);
	}

	[Fact]
	public void A_click_on_the_road_walks_the_kid_there_then_it_slides_down_and_dies_below_the_screen()
	{
		Start();
		// A click at (1, -2) turns the road green and puts the mouseXY marker at x 1, 1.2 above
		// the click at -0.8.
		Host.Click(Find("road"), 1, -2);
		Assert.True(Find("road").GetComponent<Renderer>().material.color == Color.green);
		Assert.Equal(1, Find("mouseXY").transform.position.x);
		Assert.Equal(-0.8f, Find("mouseXY").transform.position.y, 3);
		Assert.Equal("is walking on road", kid.kidStatus);
		Frames(85);
		Assert.Equal("is standing on road", kid.kidStatus);
		var y = Kid.transform.position.y;
		Frames(10);
		Assert.Equal(y - 10 * 0.013f, Kid.transform.position.y, 3);
		// The first click lifts the pause, so the road has scrolled 85 + 10 frames at 0.013 and
		// the standing kid slides down with it.
		Assert.Equal(-95 * 0.013f, Find("road").transform.position.y, 3);
		Kid.transform.position = new Vector3(1, -5.99f, 0);
		Frames(1);
		Assert.Equal("is dying", kid.kidStatus);
		// Below -6 the kid dies; 100 frames later stageloader loads, and 50 more bring the road
		// back.
		Frames(100);
		Assert.Equal("stageloader", Scene);
		Frames(50);
		Assert.Equal("road", Scene);
	}

	[Fact]
	public void The_road_stops_at_its_end()
	{
		Start();
		mainGame.gamePause = false;
		// At -71 the road has reached its end, so it stops there.
		Find("road").transform.position = new Vector3(0, -71, 0);
		Frames(2);
		Assert.Equal(0, mainGame.roadSpeed);
		Assert.Equal(-71, Find("road").transform.position.y);
	}

	[Fact]
	public void A_click_while_the_kid_is_dying_is_ignored()
	{
		Start();
		kid.kidStatus = "is dying";
		Host.Click(Find("road"), 1, -2);
		Assert.Equal("is dying", kid.kidStatus);
		Assert.True(Find("road").GetComponent<Renderer>().material.color == Color.white);
		// The ignored click leaves the road white and the marker at its starting y of -3.
		Assert.Equal(-3, Find("mouseXY").transform.position.y);
	}

	[Fact]
	public void Smileys_drift_either_way_pulse_and_turn_back_at_the_border()
	{
		Load("road", 1, "road");
		// Seeded with 3 before the first frame, the smiley drifts left past -1 within two frames;
		// Start then reloads with seed 1.
		UnityEngine.Random.InitState(3);
		Frames(2);
		Assert.True(Find("smiley").transform.position.x < -1);
		Start();
		var smiley = Find("smiley");
		var scale = smiley.transform.localScale.y;
		Frames(5);
		Assert.NotEqual(-1, smiley.transform.position.x);
		Assert.NotEqual(scale, smiley.transform.localScale.y);
		Assert.NotEqual(1, smiley.GetComponent<Renderer>().material.color.a);
		smiley.transform.position = new Vector3(-2.5f, 2, 0);
		// At the border at -2.5 the smiley turns back, moving right within 20 frames.
		Host.Touch(smiley, Find("border"));
		Frames(20);
		Assert.True(smiley.transform.position.x > -2.5f);
	}

	[Fact]
	public void A_smiley_touched_for_10_frames_pops_and_scores_10()
	{
		Start();
		Host.Touch(Kid, Find("smiley"));
		Frames(9);
		Assert.Equal(0, mainGame.score);
		Frames(1);
		// Nine frames of contact score nothing; the 10th adds 10, and the smiley is gone within 11
		// more.
		Assert.Equal(10, mainGame.score);
		Frames(11);
		Assert.Null(GameObject.Find("smiley"));
	}

	[Fact]
	public void Leaving_a_smiley_resets_its_count()
	{
		Start();
		Host.Touch(Kid, Find("smiley"));
		Frames(9);
		Host.Leave(Kid, Find("smiley"));
		// Leaving resets the count, so 9 + 9 frames in two contacts still score nothing.
		Host.Touch(Kid, Find("smiley"));
		Frames(9);
		Assert.Equal(0, mainGame.score);
	}

	[Fact]
	public void A_frowny_touched_for_10_frames_kills_the_kid_and_the_road_comes_back()
	{
		Start();
		Host.Touch(Kid, Find("frowny"));
		// After 10 frames the kid is about to die; the actual death comes 29 frames later, and the
		// road reloads within 150 more.
		Frames(10);
		Assert.Equal("is about to die", kid.kidStatus);
		Frames(28);
		Assert.Equal("is about to die", kid.kidStatus);
		Frames(1);
		Assert.Equal("is dying", kid.kidStatus);
		Frames(150);
		Assert.Equal("road", Scene);
	}

	[Fact]
	public void A_frowny_does_no_harm_while_a_power_up_runs()
	{
		Start();
		Host.Touch(Kid, Find("powerup"));
		Host.Touch(Kid, Find("frowny"));
		// With the power-up running, 12 frames on a frowny leave the kid on hold.
		Frames(12);
		Assert.Equal("is on hold", kid.kidStatus);
	}

	[Fact]
	public void The_road_end_stops_the_road_and_loads_the_tree_200_frames_later()
	{
		Start();
		Kid.transform.position = new Vector3(0, 3.02f, 0);
		Host.Touch(Kid, Find("roadend"));
		Assert.Equal("is on road end", kid.kidStatus);
		// A click while the kid stands on the road end changes nothing.
		Host.Click(Find("road"), 1, -2);
		Assert.Equal("is on road end", kid.kidStatus);
		Frames(1);
		Assert.NotEqual(0, mainGame.roadSpeed);
		Frames(1);
		Assert.Equal(0, mainGame.roadSpeed);
		Assert.True(Kid.GetComponent<Animator>().GetBool("kidIsCheering"));
		// The road stops within 2 frames; 199 frames after the contact the stage is still road,
		// the 200th loads stageloader, and one more shows the stage 3 title.
		Frames(197);
		Assert.Equal("road", Scene);
		Frames(1);
		Assert.Equal("stageloader", Scene);
		Frames(1);
		Assert.Equal("Stage 3\nThe Chiming\nCrystal Tree", Find("levelText").GetComponent<Text>().text);
	}

	[Fact]
	public void On_level_1_the_road_help_shows_until_the_first_click()
	{
		Start();
		// On level 1 the road help shows from the first frame while the beanstalk help stays
		// hidden.
		Assert.True(Find("helpRoadText").activeSelf && Find("helpBackImage").activeSelf);
		Assert.False(Find("helpBeanstalkText").activeSelf);
		Host.Click(Find("road"), 1, -2);
		Frames(1);
		Assert.False(Find("helpRoadText").activeSelf || Find("helpBackImage").activeSelf);
	}
}
