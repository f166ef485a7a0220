/*
 * Checks when the game calls the two ad services by capturing the stubs' log lines while frames
 * run: Unity Ads start-up timing within a stage, which deaths show which ad, and a new game
 * clearing both death counters.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class AdsTests
{
	[Fact]
	public void Unity_Ads_initialize_10_seconds_into_a_stage_and_every_60_after()
	{
		Load("road", 1, "road");
		// At 0.02 s a frame, 495 frames reach about 9.9 s and the next 10 pass 10 s; 3000 frames
		// then span 60 s, so exactly one more start-up fits.
		Assert.DoesNotContain("Unity Ads initialized", Log(() => Frames(495)));
		Assert.Contains("Unity Ads initialized", Log(() => Frames(10)));
		Assert.Single(Regex.Matches(Log(() => Frames(3000)), "Unity Ads initialized"));
	}

	[Fact]
	public void Every_third_death_shows_an_interstitial_and_every_fifth_a_Unity_ad()
	{
		// PlayerPrefs keep their values for the whole run, so the counters are zeroed to make
		// deaths 3 and 5 land on the expected rounds.
		PlayerPrefs.SetInt("deathCount", 0);
		PlayerPrefs.SetInt("UnityDeathCount", 0);
		Load("beanstalk");
		for (int death = 1; death <= 6; death++)
		{
			var log = Log(() =>
			{
				Host.Touch(GameObject.Find("kid"), Find("blackcloud"));
				// A death reloads the stage after 100 frames, through stageloader for 50 more, so
				// 150 frames bring the round back to a fresh beanstalk.
				Frames(150);
			});
			Assert.Equal("beanstalk", Scene);
			Assert.Equal(death % 3 == 0, log.Contains("Interstitial ad shown"));
			Assert.Equal(death % 5 == 0, log.Contains("Unity Ads: ad shown"));
		}
	}

	[Fact]
	public void A_new_game_resets_both_death_counts()
	{
		PlayerPrefs.SetInt("deathCount", 1);
		PlayerPrefs.SetInt("UnityDeathCount", 1);
		Load("titlescreen");
		Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("deathCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnityDeathCount"));
	}
}
