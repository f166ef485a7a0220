/*
 * Drives the beanstalk stage through the stub host: clicks on ladders, contacts with the clouds,
 * ladders and power-up, and frame counts, then checks the kid's status, the shared mainGame values
 * and which scene is active. Each test begins from Play.Load, which resets the statics and seeds
 * Random with 1, so lane choices and timings repeat from run to run. A frame is 0.02 s, and scene
 * loads asked for during a frame happen at its end, which is why the frame counts below are exact.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BeanstalkTests
{
	/// <summary>
	/// GameObject.Find skips inactive objects and, unlike Play.Find, does not start scripts first.
	/// </summary>
	static GameObject Kid => GameObject.Find("kid");

	/// <summary>
	/// One frame lets every script run Start and a first Update before a test acts.
	/// </summary>
	static void Start()
	{
		Load("beanstalk");
		Frames(1);
	}

	[Fact]
	public void Stage_setup_goes_full_screen_pauses_sets_the_speeds_and_shows_the_help_until_the_first_click()
	{
		// Before any frame only Awake has run, so full screen, the pause and the speeds come from
		// Awake, while the help text stays hidden until Start.
		Load("beanstalk");
		Assert.True(Screen.fullScreen);
		Assert.True(mainGame.gamePause);
		Assert.Equal((-0.013f, -0.013f, -0.02f), (mainGame.beanstalkSpeed, mainGame.roadSpeed, mainGame.gemSpeed));
		Assert.False(Find("helpBeanstalkText").activeSelf);
		Frames(1);
		Assert.True(Find("mainGame").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("helpBeanstalkText").activeSelf && Find("helpBackImage").activeSelf);
		Assert.False(Find("helpRoadText").activeSelf);
		// The first click, on ladder2, lifts the pause and hides both help parts.
		Host.Click(Find("ladder2"), 0, -1);
		Frames(1);
		Assert.False(mainGame.gamePause);
		Assert.False(Find("helpBeanstalkText").activeSelf || Find("helpBackImage").activeSelf);
		// A second load checks that full screen is set again on each entry.
		Load("beanstalk");
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void Speeds_beyond_level_10_take_the_default()
	{
		Load("beanstalk", 11);
		Assert.Equal((-0.023f, -0.023f, -0.022f), (mainGame.beanstalkSpeed, mainGame.roadSpeed, mainGame.gemSpeed));
	}

	[Fact]
	public void A_click_on_a_ladder_climbs_jumps_across_or_is_too_far()
	{
		Start();
		Host.Click(Find("ladder2"), 0, -1);
		Frames(70);
		Assert.Equal("is still", kid.kidStatus);
		Assert.InRange(Kid.transform.position.y, kid._kidDestY - 0.2f, kid._kidDestY + 0.1f);

		Host.Click(Find("ladder3"), 1.75f, -1.5f);
		Frames(60);
		Assert.Equal("is still", kid.kidStatus);
		Assert.Equal(1.75f, Kid.transform.position.x);

		Assert.Contains("Jump too far", Log(() =>
		{
			// From x 1.75 the lane at -1.75 is two lanes away, so the kid logs "Jump too far" and
			// stays put.
			Host.Click(Find("ladder1"), -1.75f, -1.5f);
			Frames(2);
		}));
		Assert.Equal("is still", kid.kidStatus);
		Assert.Equal(1.75f, Kid.transform.position.x);
	}

	[Fact]
	public void A_kid_on_a_ladder_scores_10_once()
	{
		Start();
		Host.Touch(Kid, Find("ladder1"));
		// Two ladders touched together still add 10 only once, and only ladder2 is coloured
		// yellow.
		Host.Touch(Kid, Find("ladder2"));
		Frames(3);
		Assert.Equal(10, mainGame.score);
		Assert.True(Find("ladder2").GetComponent<Renderer>().material.color == Color.yellow);
		Assert.True(Find("ladder1").GetComponent<Renderer>().material.color == Color.white);
	}

	[Fact]
	public void The_beanstalk_and_background_scroll_and_the_shadow_follows_the_kid()
	{
		Start();
		Frames(10);
		Assert.Equal(0, Find("beanstalk").transform.position.y);
		mainGame.gamePause = false;
		// While paused the beanstalk holds at 0; unpaused, 100 frames at 0.013 move it to -1.3 and
		// the background a quarter of that, -0.325.
		Frames(100);
		Assert.Equal(-1.3f, Find("beanstalk").transform.position.y, 3);
		Assert.Equal(-0.325f, Find("background").transform.position.y, 3);
		Assert.Equal(Kid.transform.position.y - 1.2f, Find("kidShadow").transform.position.y);
		// At -68 the beanstalk has reached its end: the speed drops to 0 and the position holds.
		Find("beanstalk").transform.position = new Vector3(0, -68, 0);
		Frames(2);
		Assert.Equal(0, mainGame.beanstalkSpeed);
		Assert.Equal(-68, Find("beanstalk").transform.position.y);
	}

	[Fact]
	public void The_black_cloud_pulses_falls_and_fades_while_the_kid_is_in_the_goal_cloud()
	{
		Start();
		mainGame.gamePause = false;
		var cloud = Find("blackcloud");
		float min = 1, max = 0;
		for (int i = 0; i < 50; i++)
		{
			Frames(1);
			min = System.Math.Min(min, cloud.transform.localScale.y);
			max = System.Math.Max(max, cloud.transform.localScale.y);
		}
		Assert.Equal(0.45f, min, 2);
		Assert.Equal(0.55f, max, 2);
		// Over 50 frames the cloud's scale swings between 0.45 and 0.55 while it falls 0.02 a
		// frame from 6.25 to 5.25.
		Assert.Equal(6.25f - 50 * 0.02f, cloud.transform.position.y, 3);
		kid.kidStatus = "in cloud";
		Frames(10);
		// With the kid in the goal cloud, 10 frames fade the black cloud's alpha from 1 to 0.9.
		Assert.Equal(0.9f, cloud.GetComponent<Renderer>().material.color.a, 3);
	}

	[Fact]
	public void The_black_cloud_comes_back_after_its_delay_in_another_lane()
	{
		Start();
		mainGame.gamePause = false;
		var cloud = Find("blackcloud");
		float lane = 0;
		for (int back = 0; back < 3; back++)
		{
			// Placed just below -6, the cloud stays down for 190 frames, then within 50 more
			// returns to 6.25 in a lane other than its last one, with its sound playing.
			cloud.transform.position = new Vector3(lane, -6.1f, 0);
			Frames(190);
			Assert.True(cloud.transform.position.y < -6);
			for (int i = 0; i < 50 && cloud.transform.position.y < -6; i++) Frames(1);
			Assert.Equal(6.25f, cloud.transform.position.y);
			Assert.Contains(cloud.transform.position.x, new[] { -1.75f, 0, 1.75f });
			Assert.NotEqual(lane, cloud.transform.position.x);
			Assert.True(cloud.GetComponent<AudioSource>().isPlaying);
			lane = cloud.transform.position.x;
		}
	}

	[Fact]
	public void The_black_cloud_kills_and_the_stage_comes_back_100_frames_later()
	{
		Start();
		// The contact alone starts the death, before any frame runs.
		Host.Touch(Kid, Find("blackcloud"));
		Assert.Equal("is dying", kid.kidStatus);
		Frames(10);
		Assert.Equal(0.9f, Kid.GetComponent<Renderer>().material.color.a, 3);
		Frames(89);
		Assert.Equal("beanstalk", Scene);
		// The 100th frame ends by loading stageloader, and 50 frames later the beanstalk is back.
		Frames(1);
		Assert.Equal("stageloader", Scene);
		Frames(50);
		Assert.Equal("beanstalk", Scene);
	}

	[Fact]
	public void A_still_kid_that_slides_below_the_screen_dies()
	{
		Start();
		kid.kidStatus = "is still";
		Kid.transform.position = new Vector3(0, -5.99f, 0);
		// One frame of scrolling at 0.013 takes y from -5.99 to -6.003, below the screen.
		Frames(1);
		Assert.Equal("is dying", kid.kidStatus);
		Assert.Equal("beanstalk", stageLoader.nextStageName);
		Assert.True(mainGame._reloadLevel);
	}

	[Fact]
	public void A_power_up_blinks_the_kid_and_shields_it_from_the_black_cloud_for_5_seconds()
	{
		Start();
		Host.Touch(Kid, Find("powerup"));
		// The power-up is destroyed on contact, so GameObject.Find no longer finds it.
		Assert.Null(GameObject.Find("powerup"));
		Host.Touch(Kid, Find("blackcloud"));
		// The kid blinks by switching its sprite's alpha between 0 and 1 on alternate frames.
		Frames(1);
		Assert.Equal(0, Kid.GetComponent<SpriteRenderer>().color.a);
		Frames(1);
		Assert.Equal(1, Kid.GetComponent<SpriteRenderer>().color.a);
		// The shield lasts 250 frames of 0.02 s, 5 s; once the timer runs out, a new contact has
		// to be made to send a fresh Enter, which kills.
		Frames(248);
		Assert.NotEqual("is dying", kid.kidStatus);
		Frames(1);
		Assert.True(kid.timer <= 0);
		Host.Leave(Kid, Find("blackcloud"));
		Host.Touch(Kid, Find("blackcloud"));
		Assert.Equal("is dying", kid.kidStatus);
	}

	[Fact]
	public void Reaching_the_goal_cloud_stops_the_beanstalk_and_loads_the_road_200_frames_later()
	{
		Start();
		// The kid is placed at 4.03, then the contact is left so no Stay messages follow.
		Kid.transform.position = new Vector3(0, 4.03f, 0);
		Host.Touch(Kid, Find("cloud"));
		Assert.Equal("in cloud", kid.kidStatus);
		Host.Leave(Kid, Find("cloud"));
		Frames(1);
		Assert.NotEqual(0, mainGame.beanstalkSpeed);
		Frames(2);
		Assert.Equal(0, mainGame.beanstalkSpeed);
		Assert.True(Kid.GetComponent<Animator>().GetBool("kidIsCheering"));
		// Three frames stop the scroll; 199 frames after the contact the stage is still beanstalk,
		// the 200th loads stageloader, and one more frame shows the stage 2 title.
		Frames(196);
		Assert.Equal("beanstalk", Scene);
		Frames(1);
		Assert.Equal("stageloader", Scene);
		Frames(1);
		Assert.Equal("Stage 2\n The Land of\nWishful Thinking", Find("levelText").GetComponent<Text>().text);
	}

	[Fact]
	public void Escape_goes_back_to_the_title_screen_on_level_1()
	{
		Load("beanstalk", 4, "road");
		Frames(1);
		// Input.GetKeyUp sees the release only in the next frame.
		Host.ReleaseKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("titlescreen", Scene);
		// Escape resets the speeds, the level, the next stage and the kid's status along with
		// going to the title screen.
		Assert.Equal((0f, 0f, 0f), (mainGame.beanstalkSpeed, mainGame.roadSpeed, mainGame.gemSpeed));
		Assert.Equal((1, "beanstalk", "is on hold"), (mainGame.level, stageLoader.nextStageName, kid.kidStatus));
	}

	[Fact]
	public void Score_and_level_texts_show_the_score_and_level_name()
	{
		Start();
		mainGame.score = 30;
		mainGame.levelName = "Level 7";
		// Both texts are written from mainGame's values in the next frame.
		Frames(1);
		Assert.Equal("Score: 30", Find("scoreText").GetComponent<Text>().text);
		Assert.Equal("Level 7", Find("levelText").GetComponent<Text>().text);
	}
}
