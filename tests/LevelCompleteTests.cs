/*
 * Tests the level-complete screens and the progress they leave behind. The Play helpers load a
 * scene, advance simulated time, press named buttons, and then read components found by object
 * name. The last test also checks that a cleared stage stays unlocked after the engine is reset
 * while the save file is kept.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelCompleteTests : Play
{
	[Theory]
	[InlineData("Level_Complete_01", "Bus leave")]
	[InlineData("Level_Complete_03_1", "Katana pick")]
	public void Window_PlaysItsSoundsAndEffects(string scene, string lastSound)
	{
		Load(scene);
		// After 3.1 seconds the window's one-shot sound, particles, animator trigger and final
		// clip are all expected to be in place.
		Host.Run(3.1f);
		Assert.Contains("one-shot Level complete 1", Host.news);
		Assert.Contains("particles Window", Host.news);
		Assert.Equal("isLevelComplete", Get<Animator>("Window").lastTrigger);
		Assert.Equal(lastSound, Get<AudioSource>("Window").clip.name);
	}

	[Theory]
	[InlineData("Level_Complete_01", "Level select", "FrontEnd", "World 1 header")]
	[InlineData("Level_Complete_03_1", "Level select", "FrontEnd", "World 3 header")]
	[InlineData("Level_Complete_01_2", "Main menu", "FrontEnd", "Level Mode")]
	[InlineData("Level_Complete_02_2", "Replay", "Level_02_02", "Marker 1")]
	public void Buttons_GoWhereTheySay(string scene, string button, string next, string shown)
	{
		Load(scene);
		Click(button);
		Assert.Equal(next, Host.scene);
		// Waits 0.3 seconds so the destination scene can enable the header or marker being
		// checked.
		Host.Run(0.3f);
		Assert.True(Shown(shown));
	}

	[Fact]
	public void Progress_ClearedStageStaysUnlockedInTheNextRun()
	{
		Load("Level_01_01");
		Host.Run(5.8f);
		for (int i = 1; i <= 3; i++)
			Hit($"Obstacle {i}");
		Host.Run(1.5f);
		Click("Level select");
		Host.Run(0.3f);
		Assert.Equal("Stage 1-2", Get<Image>("Stage 1-2").overrideSprite.name);

		// Unlike the Play constructor, this reset does not delete the save file, so the second
		// half reads the unlock written during the first run.
		Host.Reset();
		Scenes.Register();
		Load("Opening");
		Host.Run(6.6f);
		Click("Play");
		Click("Level Mode");
		Host.Run(0.5f);
		Click("World 1");
		Click("Stage 1-2");
		Host.Run(0.7f);
		Assert.Equal("Level_01_02", Host.scene);
		// Only stage 1-2 is unlocked: its flag is 1, while world 2's first stage stays at 0.
		Assert.Equal(1, Get<LevelStatus>("LevelStatus").unlockLevel_1_2);
		Assert.Equal(0, Get<LevelStatus>("LevelStatus").unlockLevel_2_1);
	}
}
