/*
 * Checks that scripts pick their sounds and sprites through Resources by file name: each stage's
 * music clip, and the kid's sprite swapped for the matching one of its sprite sheet.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ResourcesTests
{
	[Theory]
	[InlineData("beanstalk", "L1-The Beanstalk")]
	[InlineData("road", "L2-The Land Of Wishful Thinking")]
	[InlineData("tree", "L3-The Magical Crystal Tree")]
	public void Each_stage_plays_its_music(string stage, string music)
	{
		Load(stage, 1, stage);
		Frames(1);
		var sound = Find("mainGame").GetComponent<AudioSource>();
		// The clip's name is its file's name under Resources, without the extension.
		Assert.Equal(music, sound.clip.name);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void The_kid_wears_its_sheets_sprite_of_the_same_name_and_keeps_one_the_sheet_lacks()
	{
		Load("beanstalk");
		var sprites = GameObject.Find("kid").GetComponent<SpriteRenderer>();
		var sheet = Resources.LoadAll("kid/Girl1", typeof(Sprite));
		// Resources keeps one asset per file, so Same can compare the sheet's sprite with the one
		// the kid wears after its first frame.
		Assert.NotSame(sheet[0], sprites.sprite);
		Frames(1);
		Assert.Same(sheet[0], sprites.sprite);
		var other = new Sprite { name = "Girl2" };
		// A sprite whose name the sheet lacks is kept as it is.
		sprites.sprite = other;
		Frames(1);
		Assert.Same(other, sprites.sprite);
		sprites.sprite = new Sprite { name = "Girl1" };
		// Once the sheet is Girl2, a sprite named Girl1 is no longer swapped for the Girl1 sheet's
		// sprite.
		GameObject.Find("kid").GetComponent<ReSkinJava>().spriteSheetName = "Girl2";
		Frames(1);
		Assert.NotSame(sheet[0], sprites.sprite);
	}
}
