/*
 * Drives the front-end scene through Host and checks what a player would see. Each test loads a
 * scene, clicks buttons by object name and runs whole frames for a number of seconds. It then
 * asserts which objects are enabled, which scene is loaded, the last animator trigger and the
 * state of a sound. State that should carry into a scene, the save file text and the LMD
 * PlayerPrefs key, is written before the load that reads it. Load, Click, Get, Shown and SaveFile
 * come from the Play base class.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests : Play
{
	[Fact]
	public void Boot_ShowsOpeningThenTitleWithItsSound()
	{
		Load("Opening");
		// 6.4 s is 384 frames, and the scene is still Opening; 1.7 s more, 8.1 s in all, and
		// FrontEnd has loaded.
		Host.Run(6.4f);
		Assert.Equal("Opening", Host.scene);
		Host.Run(1.7f);
		Assert.Equal("FrontEnd", Host.scene);
		Assert.True(Get<SpriteRenderer>("Studio logo").enabled && Get<SpriteRenderer>("Title").enabled && Shown("Play"));
		Assert.False(Shown("Level Mode"));
		var sound = Get<AudioSource>("Title");
		Assert.True(sound.isPlaying);
		Assert.Equal(0.5f, sound.volume);
	}

	[Fact]
	public void Play_RemovesTitleAndShowsMainMenu()
	{
		Load("FrontEnd");
		Click("Play");
		Host.Run(0.5f);
		Assert.Null(Get<SpriteRenderer>("Title"));
		Assert.Null(Get<SpriteRenderer>("Studio logo"));
		Assert.False(Shown("Play"));
		Assert.True(Shown("Level Mode") && Shown("Endless") && Shown("Info"));
		Assert.Equal("isPlayPressed", Get<Animator>("Title").lastTrigger);
	}

	[Fact]
	public void LevelMode_ShowsWorldsAfterDelay_AndBackReturns()
	{
		Load("FrontEnd");
		Click("Play");
		Click("Level Mode");
		// 0.3 s after Level Mode the worlds are still hidden; by 0.5 s they show.
		Host.Run(0.3f);
		Assert.False(Shown("World 1"));
		Host.Run(0.2f);
		Assert.True(Shown("World 1") && Shown("World 4") && Shown("Back to main menu"));
		Assert.False(Shown("Level Mode"));
		Click("Back to main menu");
		Host.Run(0.3f);
		Assert.False(Shown("World 1") || Shown("Back to main menu"));
		Assert.True(Shown("Level Mode"));
	}

	[Fact]
	public void WorldPanel_LocksAndUnlocksStages_AndBackHidesIt()
	{
		Load("FrontEnd");
		Click("Play");
		Click("Level Mode");
		Host.Run(0.5f);
		Click("World 1");
		Assert.True(Shown("World 1 header") && Get<Text>("World 1 description").enabled && Shown("Stage 1-1") && Shown("Stage 1-2"));
		// Host.Click itself returns false when the Button or its Image is disabled, so the refusal
		// is checked without running a frame.
		Assert.False(Host.Click("Stage 1-2"));
		Assert.Equal("Stage 1-2 locked", Get<Image>("Stage 1-2").sprite.name);
		Click("Back to worlds");
		Host.Run(0.5f);
		Assert.False(Shown("World 1 header") || Shown("Stage 1-1"));
		Assert.True(Shown("World 2"));

		// The save text and LMD are set before the reload so that the new scene's scripts read
		// them when they start.
		File.WriteAllText(SaveFile, "unlockLevel_1_2\n");
		PlayerPrefs.SetInt("LMD", 1);
		Load("FrontEnd");
		Host.Run(0.3f);
		Assert.Equal("Stage 1-2", Get<Image>("Stage 1-2").overrideSprite.name);
		Click("Stage 1-2");
	}

	[Fact]
	public void Stage_LoadsAfterBackgroundSlides()
	{
		PlayerPrefs.SetInt("LMD", 1);
		Load("FrontEnd");
		Host.Run(0.3f);
		Click("Stage 1-1");
		Assert.Equal("isPlayPressed", Get<Animator>("Main Background").lastTrigger);
		Host.Run(0.5f);
		Assert.Equal("FrontEnd", Host.scene);
		Host.Run(0.2f);
		Assert.Equal("Level_01_01", Host.scene);
	}

	[Fact]
	public void Endless_LockedDoesNothing_UnlockedStarts()
	{
		Load("FrontEnd");
		Click("Play");
		Click("Endless");
		Host.Run(1);
		Assert.Equal("FrontEnd", Host.scene);
		Assert.True(Get<Text>("Endless locked").enabled);

		File.WriteAllText(SaveFile, "unlockLevel_2_1\n");
		Load("FrontEnd");
		Assert.False(Get<Text>("Endless locked").enabled);
		Click("Play");
		Click("Endless");
		Host.Run(0.9f);
		Assert.Equal("Level_Endless", Host.scene);
	}

	[Fact]
	public void Info_ShowsCardAfterDelay_AndBackHidesIt()
	{
		Load("FrontEnd");
		Click("Play");
		Click("Info");
		Host.Run(0.4f);
		Assert.False(Shown("Info card"));
		Host.Run(0.2f);
		Assert.True(Shown("Info card") && Shown("Help"));
		Click("Back to main menu");
		Host.Run(0.3f);
		Assert.False(Shown("Info card") || Shown("Help"));
		Assert.True(Shown("Info"));
	}

	[Fact]
	public void Store_OpensStorePage()
	{
		Load("FrontEnd");
		var output = new StringWriter();
		Console.SetOut(output);
		Click("Store");
		// Standard output is restored at once so that later output is not captured.
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.CalreLio.HoodieNinja_Prod", output.ToString());
	}

	[Theory]
	[InlineData(999, "Level Mode")]
	[InlineData(1, "World 1 header")]
	[InlineData(2, "World 2 header")]
	[InlineData(3, "World 3 header")]
	[InlineData(4, "World 4 header")]
	public void ReturnFromStage_SkipsTitleOnce(int lmd, string shown)
	{
		PlayerPrefs.SetInt("LMD", lmd);
		Load("FrontEnd");
		Host.Run(0.3f);
		Assert.True(Shown(shown));
		Assert.False(Shown("Play") || Get<SpriteRenderer>("Title").enabled);
		// The key is reset to 0 after one use, so the second load shows the title again.
		Assert.Equal(0, PlayerPrefs.GetInt("LMD"));
		Load("FrontEnd");
		Assert.True(Shown("Play") && Get<SpriteRenderer>("Title").enabled);
	}

	[Theory]
	[InlineData(0, 0.5f, true)]
	[InlineData(1, 0f, false)]
	public void TitleSound_PlaysOnlyWhenTheTitleShows(int lmd, float volume, bool playing)
	{
		PlayerPrefs.SetInt("LMD", lmd);
		Load("FrontEnd");
		// 1.2 s is past the 1 s start-clip event that plays the title sound.
		Host.Run(1.2f);
		var sound = Get<AudioSource>("Title");
		Assert.Equal(volume, sound.volume);
		Assert.Equal(playing, sound.isPlaying);
	}
}
